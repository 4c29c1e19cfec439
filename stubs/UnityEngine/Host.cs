// Not part of Unity: the host's side of the engine stand-in. Unity loads the scenes, runs the
// frames and reads the devices itself; here the example registers the scenes, loads them, runs
// the frames and feeds the input through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// The loaded objects, in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> keysHeld = new HashSet<string>();
		// What the last frame drew with GUI, and the label of the button pressed in this one.
		public static readonly List<string> drawn = new List<string>();
		public static string pressed;
		public static bool quit;
		public const float frameTime = 0.02f;

		internal static bool building;
		internal static int pending = -1;
		internal static double realtime;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static int frame;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();

		// Scenes are registered in build order: the index is the position.
		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		// Keeps an object built with a scene out of it, as a prefab is.
		public static GameObject Prefab(GameObject original)
		{
			original.Unload();
			return original;
		}

		// Destroys everything, the kept objects too, and forgets the scenes, as a new start of the game.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.parent)
					go.Kill();
			scenes.Clear();
			routines.Clear();
			doomed.Clear();
			keysDown.Clear();
			keysHeld.Clear();
			pending = -1;
			quit = false;
			Time.timeScale = 1;
			PlayerPrefs.Load();
			GoogleMobileAds.Api.RewardBasedVideoAd.instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
		}

		// Destroys the roots not kept by DontDestroyOnLoad, builds the scene, then wakes what it made.
		public static void Load(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.parent && !go.keep)
					go.Kill();
			int first = objects.Count;
			building = true;
			scenes[index].build();
			building = false;
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (!go.transform.parent && go.active)
					go.Wake();
			Console.WriteLine("scene " + index + " " + scenes[index].name + " loaded");
		}

		// One frame, in Unity's order; events (a click, a trigger) come after Start, before Update.
		public static void Frame(Action events = null)
		{
			frame++;
			realtime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Each("Start");
			if (events != null)
				Try(events);
			Each("Update");
			foreach (var routine in routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (frame > routine.frame && Time.now + 1e-6 >= routine.until)
				{
					routines.Remove(routine);
					StartCoroutine(routine.owner, routine.routine);
				}
			}
			Each("LateUpdate");
			drawn.Clear();
			Each("OnGUI");
			foreach (GameObject go in doomed)
				go.Kill();
			doomed.Clear();
			if (pending >= 0)
			{
				int index = pending;
				pending = -1;
				Load(index);
			}
			keysDown.Clear();
			pressed = null;
		}

		// Start goes once to each script that has not started; the rest go to the started ones.
		// Each call starts with a white GUI colour, as each OnGUI does in Unity.
		static void Each(string message)
		{
			foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
				if (behaviour.Alive && behaviour.awake && behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started == (message != "Start"))
				{
					behaviour.started = true;
					GUI.color = Color.white;
					behaviour.Send(message);
				}
		}

		// Runs the routine to its next yield, and keeps it until its wait is over.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Try(() => more = routine.MoveNext());
			if (more)
				routines.Add((owner, routine, Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), frame));
		}

		// A script's exception is printed, as Unity logs it, and the game goes on.
		public static void Try(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException invocation)
					e = invocation.InnerException;
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
