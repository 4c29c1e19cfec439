// Stands in for the rest of Unity that the game's scripts call: time, input, stored prefs, the
// application, the log, IMGUI, shaders and materials, the camera, colliders, the animator, audio
// and the attributes. Plain and headless: what Unity would show or play is printed or recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode { Escape, UpArrow }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
		public static bool GetKey(string name) => Host.keysHeld.Contains(name);
	}

	// Kept in the file named by PLAYERPREFS, one key=value a line; in memory when it is unset.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
		static string File => Environment.GetEnvironmentVariable("PLAYERPREFS");

		internal static void Load()
		{
			prefs.Clear();
			if (File != null && System.IO.File.Exists(File))
				foreach (string[] pair in System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
					prefs[pair[0]] = pair[1];
		}

		public static int GetInt(string key) => int.TryParse(prefs.GetValueOrDefault(key), out int value) ? value : 0;
		public static float GetFloat(string key) =>
			float.TryParse(prefs.GetValueOrDefault(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
		public static void SetInt(string key, int value) => prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => prefs[key] = value.ToString(CultureInfo.InvariantCulture);

		public static void Save()
		{
			if (File != null)
				System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static string identifier => "com.example.bikegame";

		public static void LoadLevel(int index) => Host.pending = index;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Host.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 480;
	}

	// Records what the frame drew; a button answers true in the frame the host presses its label.
	public static class GUI
	{
		public static Color color = Color.white;

		public static void Box(Rect position, string text) => Host.drawn.Add("Box '" + text + "' " + color);
		public static void Label(Rect position, string text) => Host.drawn.Add("Label '" + text + "'");

		public static bool Button(Rect position, string text)
		{
			Host.drawn.Add("Button '" + text + "'");
			return text == Host.pressed;
		}
	}

	public static class Shader
	{
		static readonly HashSet<string> keywords = new HashSet<string>();

		public static void EnableKeyword(string keyword) => keywords.Add(keyword);
		public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
		public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetVector(string name, Vector4 value) => vectors[name] = value;
		public Vector4 GetVector(string name) => vectors.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		public static Camera main => Object.FindObjectOfType<Camera>();
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => parameters[name] = value;
	}

	// A blank placeholder for the sound: a name and a length.
	public class AudioClip : Object
	{
		public float length { get; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// Prints the clip it plays; it is playing until the clip's length has passed in real time.
	public class AudioSource : Behaviour
	{
		bool playing;
		double startedAt;

		public AudioClip clip;
		public bool isPlaying => playing && enabled && Host.realtime - startedAt < clip.length;

		public void Play()
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return;
			playing = true;
			startedAt = Host.realtime;
			Console.WriteLine("play " + clip.name);
		}

		public void Stop() => playing = false;
	}

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
