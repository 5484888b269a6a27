// Stand-in for the Unity engine: input, time, logging, the application, cursor, assets, sound,
// animation, rendering and UI, with only the members that the scripts call. What Unity would
// show or play is written as one line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { None, Space, A, D, S, W }

	public enum CursorMode { Auto, ForceSoftware }

	public static class Input {
		public static Vector3 mousePosition {
			get { return Host.MousePosition; }
		}

		public static bool GetKey(KeyCode key) {
			return Host.Keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return Host.keysDown.Contains(key);
		}

		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right (1) and middle (2)
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) {
			return button == 0 && Host.Mouse;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Host.mouseDown;
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Application {
		public static void Quit() {
			Console.WriteLine("Application quit");
			Host.Quit = true;
		}

		public static void LoadLevel(string name) {
			Host.level = name;
		}
	}

	public static class Cursor {
		/// <summary>
		/// The hotspot and cursor mode are ignored; only the texture is kept.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) {
			Host.cursor = texture;
		}
	}

	public class Texture2D : Object {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Console.WriteLine("Sound: " + clip.name + " at volume " + volumeScale);
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public float speed = 1f;

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}

		/// <summary>
		/// A name that was never set throws KeyNotFoundException here, unlike Unity, which logs a
		/// warning and returns 0.
		/// </summary>
		public float GetFloat(string name) {
			return floats[name];
		}
	}

	public class Material {
		public Color color = Color.white;

		public override string ToString() {
			return color.ToString();
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Canvas : Behaviour {
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject {
			return Activator.CreateInstance<T>();
		}
	}

	public static class Resources {
		// The project's assets by path, as AssetDatabase creates them.
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static T[] LoadAll<T>(string path) where T : Object {
			return assets.Where(a => a.Key.StartsWith("Assets/Resources/" + path + "/")).Select(a => a.Value).OfType<T>().ToArray();
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite, overrideSprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}
}

// The scripts name these namespaces without calling anything in them.
namespace UnityEngine.Audio {
	class AudioMixer {
	}
}

namespace UnityEngine.Events {
	class UnityEvent {
	}
}
