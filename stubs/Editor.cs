// Stand-in for the Unity editor: custom inspectors drawn in immediate mode, menu items, assets kept
// in memory and the selection, with only the members that the scripts call. Each control drawn is
// numbered and recorded; it returns what the user gave its number since the last draw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEditor;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEngine {
	public static partial class Host {
		static List<string> drawn = new List<string>();
		static Dictionary<int, string> given = new Dictionary<int, string>();

		/// <summary>The user's input to control number n at the next draw; a Button takes any value as a press.</summary>
		public static void Give(int n, string value) {
			given[n] = value;
		}

		/// <summary>Draws the custom inspector of the object, if it has one; returns its numbered controls.</summary>
		public static List<string> Inspect(Object target) {
			drawn = new List<string>();
			Editor editor = Editor.CreateEditor(target);
			if (editor != null) {
				editor.OnInspectorGUI();
				given.Clear();
			}
			return drawn;
		}

		internal static T Control<T>(string label, T value, Func<string, T> parse) {
			string input;
			if (given.TryGetValue(drawn.Count + 1, out input))
				value = parse(input);
			Object o = value as Object;
			object shown = value is Object ? (o ? o.name : null) : (object)value;
			drawn.Add((drawn.Count + 1) + " " + label + " " + (shown ?? "null"));
			return value;
		}

		internal static IEnumerable<Type> EditorTypes() {
			return Assembly.Load("Assembly-CSharp-Editor").GetTypes();
		}
	}

	public static class GUILayout {
		public static void BeginVertical() {
		}

		public static void EndVertical() {
		}

		public static void Space(float pixels) {
		}

		public static void Box(string text) {
			Host.Control("Box", text, s => s);
		}

		public static void Label(string text) {
			Host.Control("Label", text, s => s);
		}

		public static string TextArea(string text) {
			return Host.Control("TextArea", text, s => s);
		}

		public static bool Button(string text) {
			return Host.Control("Button " + text, false, s => true);
		}
	}
}

namespace UnityEditor {
	public class Editor : ScriptableObject {
		public Object target;

		public virtual void OnInspectorGUI() {
		}

		// The editor whose [CustomEditor] names the object's own type.
		public static Editor CreateEditor(Object targetObject) {
			Type type = Host.EditorTypes().FirstOrDefault(t => t.GetCustomAttributes<CustomEditor>(false).Any(a => a.type == targetObject.GetType()));
			if (type == null)
				return null;
			Editor editor = (Editor)Activator.CreateInstance(type);
			editor.target = targetObject;
			return editor;
		}
	}

	public class CustomEditor : Attribute {
		internal Type type;

		public CustomEditor(Type inspectedType) {
			type = inspectedType;
		}
	}

	public class MenuItem : Attribute {
		internal string path;

		public MenuItem(string itemName) {
			path = itemName;
		}
	}

	public static class EditorApplication {
		// The path, with or without its shortcut ("%1" is Ctrl+1), or the shortcut alone.
		public static bool ExecuteMenuItem(string menuItemPath) {
			MethodInfo method = Host.EditorTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.FirstOrDefault(m => m.GetCustomAttributes<MenuItem>().Any(a => a.path == menuItemPath || a.path.Split(" %")[0] == menuItemPath || a.path.EndsWith(" " + menuItemPath)));
			if (method != null)
				Host.Safe(() => method.Invoke(null, null));
			return method != null;
		}
	}

	public static class EditorGUILayout {
		public static void BeginHorizontal() {
		}

		public static void EndHorizontal() {
		}

		public static void LabelField(string label) {
			Host.Control("Label", label, s => s);
		}

		public static string TextArea(string text) {
			return Host.Control("TextArea", text, s => s);
		}

		public static string TextField(string label, string text) {
			return Host.Control(label, text, s => s);
		}

		public static int IntField(string label, int value) {
			return Host.Control(label, value, int.Parse);
		}

		public static float FloatField(string label, float value) {
			return Host.Control(label, value, float.Parse);
		}

		public static bool Toggle(string label, bool value) {
			return Host.Control(label, value, bool.Parse);
		}

		// The user gives an object by its name in the scene.
		public static Object ObjectField(string label, Object obj, Type objType, bool allowSceneObjects) {
			return Host.Control(label, obj, s => {
				GameObject go = Host.Find(s);
				return objType == typeof(GameObject) ? go : go ? (Object)go.components.FirstOrDefault(objType.IsInstanceOfType) : null;
			});
		}
	}

	public static class EditorUtility {
		public static void SetDirty(Object target) {
		}
	}

	public static class AssetDatabase {
		public static void CreateAsset(Object asset, string path) {
			path = path.Replace('\\', '/');
			asset.name = Path.GetFileNameWithoutExtension(path);
			Resources.assets[path] = asset;
			Console.WriteLine("Created asset " + path);
		}

		public static void SaveAssets() {
		}
	}

	public static class Selection {
		public static Transform activeTransform;
	}
}
