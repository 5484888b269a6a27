// The example host: does Unity's part. It loads the "Menu" scene and plays it from typed commands,
// one a line, in frames of 0.02 s, until the input ends or the game quits.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEditor;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
	public static void Main()
	{
		Scenes.Register();
		Host.Start("Menu");
		string line;
		// Stops once a script sets Host.Quit or the input ends; a failing command only prints its
		// error.
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				// Scripts are reached by reflection, which wraps their exceptions, so the inner
				// message is the one printed.
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>Runs one command; a name with spaces goes in quotes.</summary>
	public static void Do(string line)
	{
		// A word is a quoted run, spaces kept, or a run of non-spaces, with the quotes trimmed:
		// call "Masa 1" Foo 3 gives call, Masa 1, Foo and 3.
		string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (words.Length == 0)
			return;
		// The words after the second, rejoined: set 2 hello world gives rest "hello world".
		string rest = string.Join(" ", words.Skip(2));
		GameObject go = words.Length > 1 ? Host.Find(words[1]) : null;
		// Only the commands that use go stop when the name is not found.
		if (!go && new[] { "click", "hover", "call", "show", "inspect", "select" }.Contains(words[0]))
		{
			Console.WriteLine("No object named " + string.Join(" ", words.Skip(1)));
			return;
		}
		switch (words[0])
		{
			case "click":
				Point(go);
				// The down edge lets this one frame send OnMouseDown; clearing Mouse afterwards
				// releases the held button.
				Host.PressMouse();
				Host.Frame();
				Host.Mouse = false;
				break;
			case "hover":
				Point(go);
				Host.Frame();
				break;
			case "key":
				Hold((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), Time.deltaTime);
				break;
			case "hold":
				Hold((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), float.Parse(words[2]));
				break;
			case "wait":
				Run(float.Parse(words[1]));
				break;
			case "call":
				Call(go, words[2], words.Length > 3 ? words[3] : null);
				break;
			case "show":
				Show(go);
				break;
			case "inspect":
				foreach (Component c in go.GetComponents<Component>())
					foreach (string control in Host.Inspect(c))
						Console.WriteLine(control);
				break;
			case "set":
				Host.Give(int.Parse(words[1]), rest);
				break;
			case "press":
				Host.Give(int.Parse(words[1]), "");
				break;
			case "select":
				Selection.activeTransform = go.transform;
				break;
			case "menu":
				if (!EditorApplication.ExecuteMenuItem(string.Join(" ", words.Skip(1))))
					Console.WriteLine("No menu item " + string.Join(" ", words.Skip(1)));
				break;
			default:
				Console.WriteLine("Unknown command " + words[0]);
				break;
		}
	}

	static void Run(float seconds)
	{
		// The frame count is seconds over the frame time, rounded: wait 1 runs 50 frames of 0.02
		// s.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			Host.Frame();
	}

	static void Hold(KeyCode key, float seconds)
	{
		// Press keeps the key in Keys and also marks it down, which only the next frame sees; the
		// Remove after the run releases it.
		Host.Press(key);
		Run(seconds);
		Host.Keys.Remove(key);
	}

	// The screen point whose ray from the main camera passes through the object.
	static void Point(GameObject go)
	{
		Vector3 camera = Camera.main.transform.position;
		Host.MousePosition = new Vector3(go.transform.position.x - camera.x, go.transform.position.y - camera.y, 0);
	}

	// What a UI button's On Click does: the public method on a component of the object.
	static void Call(GameObject go, string method, string arg)
	{
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			// The first component with a public method of that name runs it; later components are
			// not tried.
			MethodInfo m = b.GetType().GetMethod(method);
			if (m == null)
				continue;
			// Only the first parameter is filled: a GameObject is found by name, anything else is
			// converted from text, so "3" becomes 3 for an int.
			Type type = arg == null ? null : m.GetParameters()[0].ParameterType;
			m.Invoke(b, arg == null ? null : new[] { type == typeof(GameObject) ? Host.Find(arg) : Convert.ChangeType(arg, type) });
			return;
		}
		Console.WriteLine("No method " + method + " on " + go.name);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " (active)" : " (inactive)"));
		foreach (Component c in go.GetComponents<Component>())
		{
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
			// Members declared on Component and Object, such as gameObject, transform and name,
			// are left out, as are indexers, which need an index to read.
			var fields = c.GetType().GetFields(flags).Where(f => f.DeclaringType != typeof(Component)).Select(f => f.Name + " = " + Text(f.GetValue(c)));
			var properties = c.GetType().GetProperties(flags).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(Object) && p.GetIndexParameters().Length == 0).Select(p => p.Name + " = " + Text(p.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Concat(properties)));
		}
	}

	static string Text(object value)
	{
		// A Unity object shows its name, or null once destroyed; strings skip the collection case,
		// which would split them into characters.
		if (value is Object)
			return (Object)value ? ((Object)value).name : "null";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
