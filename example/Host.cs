// The host's part, Unity's player: registers the scenes, runs the frames and plays typed input as a
// player's presses, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Host
{
	public static void Start()
	{
		Engine.AddScene("game", GameScene.Build);
		Engine.AddScene("menu", () => { });
		Time.timeScale = 1;
		Engine.LoadScene("game");
		Engine.Frame();
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// "Parent/Child" names a child of an active object.
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		GameObject go = GameObject.Find(parts[0]);
		foreach (string part in parts.Skip(1)) go = go == null ? null : go.transform.Find(part)?.gameObject;
		return go;
	}

	public static void Execute(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "wait": Engine.Run(F(w[1])); return;
			case "axis": CrossPlatformInputManager.SetAxis(w[1], F(w[2])); break;
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
			case "move": if (Need(w[1])) Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
			case "show": if (Need(w[1])) Show(w.Length > 2 ? Held(Find(w[1]), w[2]) : Find(w[1])); break;
			default: Press(w[0], w[1], w.Length > 2 ? w[2] : null); break;
		}
		Engine.Frame();
	}

	// A button press: the named public method of a component of the object, or of the object itself,
	// as Unity's Button calls it.
	static void Press(string target, string method, string argument)
	{
		if (!Need(target)) return;
		GameObject go = Find(target);
		foreach (object c in go.GetComponents<Component>().Append<object>(go))
			foreach (var m in c.GetType().GetMethods().Where(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1)))
			{
				object[] args = argument == null ? null : new[] { Convert(argument, m.GetParameters()[0].ParameterType) };
				if (args != null && args[0] == null) continue;
				try { m.Invoke(c, args); }
				catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
				return;
			}
		Console.WriteLine("no method " + method + " on " + target);
	}

	// A value for the parameter, or null where the argument can't be one.
	static object Convert(string s, Type t)
	{
		try
		{
			if (typeof(Component).IsAssignableFrom(t)) return Find(s)?.GetComponent(t);
			if (t.IsEnum) return Enum.Parse(t, s);
			if (t == typeof(int) && !int.TryParse(s, out _)) return (int)Enum.Parse(typeof(ItemType), s);
			return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}
		catch (Exception) { return null; }
	}

	static bool Need(string name)
	{
		if (Find(name) != null) return true;
		Console.WriteLine("no active object " + name);
		return false;
	}

	// The object that a component's field of that name holds.
	static GameObject Held(GameObject go, string field)
	{
		return go.GetComponents<Component>().Select(c => c.GetType().GetField(field)?.GetValue(c)).OfType<Component>().First().gameObject;
	}

	static void Show(GameObject go)
	{
		foreach (var c in go.GetComponents<Component>())
			Console.WriteLine(c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string))
				.Select(f => f.Name + "=" + f.GetValue(c))));
	}
}
