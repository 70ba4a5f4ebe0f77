// Stand-in for the Unity engine's static services (Time, Input, Application, SceneManager, Debug,
// PlayerPrefs, Resources, Screen, GUI, RenderSettings, Physics): plain, driven by Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time => (float)Host.time;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		/// <summary>True in the frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		internal static void Press(KeyCode key) => pressed.Add(key);
		internal static void NextFrame() { down.Clear(); down.UnionWith(pressed); pressed.Clear(); }
		internal static void Reset() { down.Clear(); pressed.Clear(); }
	}

	public static class Application
	{
		public static string productName = "Game";
		public static int loadedLevel => Host.loadedLevel;
		public static void LoadLevel(string name) => Host.RequestLoad(name, -1, false);
		public static void LoadLevel(int index) => Host.RequestLoad(null, index, false);
		public static void Quit() => Host.QuitRequested = true;
		/// <summary>
		/// The URL is only printed here; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Warnings and errors print just as Log does, with no level attached, unlike Unity, which
		/// marks each entry's type.
		/// </summary>
		public static void LogWarning(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		/// <summary>
		/// Nothing is unloaded; the operation returned is already done, where Unity's finishes in a
		/// later frame.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable values here; in Unity these are read-only and follow the real window.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum EventType { Layout, Repaint }

	/// <summary>OnGUI runs once a frame, for the repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		/// <summary>
		/// Draws nothing in this stub.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Physics
	{
		/// <summary>The pairs given to IgnoreCollision.</summary>
		public static readonly List<(Collider, Collider)> ignored = new List<(Collider, Collider)>();
		/// <summary>
		/// Only records the pair here; in Unity the physics engine then stops the two colliders
		/// from touching.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b) => ignored.Add((a, b));
		/// <summary>
		/// Tests each object's position against the radius and returns its first Collider, ignoring
		/// the collider's shape and size, unlike Unity, which tests the colliders' volumes.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Host.Objects().Where(g => g.activeInHierarchy && Vector3.Distance(g.transform.position, position) <= radius)
				.Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();
	}

	/// <summary>Kept in a file, so a later start sees the values: PLAYERPREFS_FILE, or PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var p = line.Split('\t', 3);
						if (p.Length < 3) continue;
						var v = p[2].Replace("\\n", "\n");
						values[p[0]] = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
							: p[1] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// The whole file is rewritten on every set, so values persist without a save, unlike
			// Unity, which writes them on PlayerPrefs.Save or when the application quits.
			File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t"
				+ Convert.ToString(kv.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n")));
		}

		internal static void Reload() => values = null;

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() { Values.Clear(); File.Delete(FilePath); }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>Loads at the end of a later frame; the operation's progress rises until then.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Host.RequestLoad(sceneName, -1, true);
	}
}
