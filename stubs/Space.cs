// Stand-in for the Unity engine: vectors, colours, the camera and ray casts against box colliders,
// with only the members that the scripts call.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] {
			// Any index other than 0 or 1 gives z here, unlike Unity, which throws
			// IndexOutOfRangeException.
			get { return i == 0 ? x : i == 1 ? y : z; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	// Keeps the Euler angles that made it; nothing here rotates.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity = new Quaternion();

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}

		public override string ToString() {
			return eulerAngles.ToString();
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red = new Color(1, 0, 0, 1);
		public static Color white = new Color(1, 1, 1, 1);

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:0.##}, y:{1:0.##}, width:{2:0.##}, height:{3:0.##})", x, y, width, height);
		}
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			// The direction is kept as given, unlike Unity's Ray, which normalizes it, so hit
			// distances here are in units of the direction's length.
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
		internal float distance;
	}

	/// <summary>An axis-aligned box of the given size around its object's position.</summary>
	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		// A plain projection: the ray runs along z through the camera's position offset by the
		// screen point.
		public Ray ScreenPointToRay(Vector3 pos) {
			return new Ray(transform.position + new Vector3(pos.x, pos.y, 0), new Vector3(0, 0, 1));
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			// The mask -1 casts against every layer, unlike Unity's default mask, which leaves out
			// the Ignore Raycast layer.
			return Cast(ray, float.PositiveInfinity, -1, out hitInfo);
		}

		public static bool Raycast(Ray ray, float maxDistance, int layerMask) {
			RaycastHit hit;
			return Cast(ray, maxDistance, layerMask, out hit);
		}

		// The nearest box within maxDistance on the mask's layers, by the slab test.
		static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0)) {
				// A ray that starts inside a box hits it at distance 0 here, unlike Unity, which
				// does not report colliders the ray starts inside.
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++) {
					float low = box.transform.position[i] - box.size[i] / 2, high = box.transform.position[i] + box.size[i] / 2;
					if (ray.direction[i] == 0) {
						if (ray.origin[i] < low || ray.origin[i] > high)
							far = -1;
						continue;
					}
					float t1 = (low - ray.origin[i]) / ray.direction[i], t2 = (high - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { transform = box.transform, distance = near };
			}
			return hitInfo.transform != null;
		}
	}
}
