// Stand-ins for the rest of UnityEngine that the game calls: PlayerPrefs (kept in a file, named by the
// PLAYERPREFS_FILE environment variable, so a save outlives the run), Input, Application.LoadLevel,
// Resources.Load, Debug, sound, animation, cameras, materials and art placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;
		static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "game.prefs"; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == File) return values;
				values = new Dictionary<string, object>();
				loadedFrom = File;
				if (System.IO.File.Exists(loadedFrom))
					foreach (var line in System.IO.File.ReadAllLines(loadedFrom))
					{
						var p = line.Split('\t');
						if (p.Length < 3) continue;
						values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(p[2]);
					}
				return values;
			}
		}
		static void Set(string key, object v) { Values[key] = v; Write(); }
		static void Write()
		{
			System.IO.File.WriteAllLines(loadedFrom, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i\t" + kv.Value : kv.Value is float f ? "f\t" + f.ToString("R", CultureInfo.InvariantCulture) : "s\t" + Uri.EscapeDataString((string)kv.Value))));
		}
		static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
		public static void DeleteAll() { Values.Clear(); Write(); }
	}

	public enum KeyCode { A = 97, P = 112 }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), releasing = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		// A press is down for one frame and up the next.
		internal static void Press(KeyCode key) { down.Add(key); }
		internal static void NextFrame()
		{
			up.Clear(); up.UnionWith(releasing); releasing.Clear();
			releasing.UnionWith(down); down.Clear();
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
	}

	public static class Resources
	{
		// A text file from a Resources folder beside the program, or a blank placeholder for missing art.
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(root) ? Directory.GetFiles(root, "*", SearchOption.AllDirectories)
				.FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/') == path) : null;
			string name = Path.GetFileName(path);
			if (file != null && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset { name = name, text = System.IO.File.ReadAllText(file) };
			if (type.IsAssignableFrom(typeof(GameObject))) return Engine.CreateAsset(name);
			var o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public class TextAsset : Object { public string text; }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float vol = 1f;
		public float volume { get { return vol; } set { vol = Mathf.Clamp(value, 0f, 1f); } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; if (isPlaying) Console.WriteLine(name + " plays " + clip.name); }
		public void Play(ulong delay) { Play(); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string trigger) { }
		public void SetFloat(string param, float value) { }
	}

	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class MeshRenderer : Component { public Material material; }
	public class SkinnedMeshRenderer : Component { public Material material; }
}
