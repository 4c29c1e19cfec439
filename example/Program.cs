// The game's start: does the host's part that Unity plays. It builds the scenes as the editor laid
// them out, loads the first one, then runs frames and feeds input from typed commands.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Program
{
	/// <summary>
	/// Each input line is one command; Host.quit is tested before each read, so once a command
	/// leads to Application.Quit no further line is read.
	/// </summary>
	public static void Main()
	{
		Boot();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Reset clears what an earlier boot left behind; the order of AddScene calls gives the build
	/// indices that "load n" and Application.LoadLevel use: MainMenu 0, Mode1 1, Loading 2,
	/// LevelComplete 3, LevelFailed 4, Demo 5.
	/// </summary>
	public static void Boot()
	{
		Host.Reset();
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("Mode1", () => { });
		Host.AddScene("Loading", Level);
		Host.AddScene("LevelComplete", () => { });
		Host.AddScene("LevelFailed", () => { });
		Host.AddScene("Demo", Demo);
		Host.Load(0);
	}

	public static void Run(string line)
	{
		// Text after '#' is dropped and runs of spaces collapse, so "wait 0.5  # settle" gives
		// ["wait", "0.5"]; a blank or comment-only line does nothing.
		string[] word = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		// Any exception, such as one from a missing argument, is printed by Host.Try, and the next
		// line is still read.
		Host.Try(() =>
		{
			switch (word[0])
			{
			case "load":
				// A number is taken as a build index and anything else as a scene name; an unknown
				// name gives -1, which throws inside Load after the current scene's roots have
				// already been destroyed.
				Host.Load(int.TryParse(word[1], out int index) ? index : Host.SceneIndex(word[1]));
				break;
			case "wait":
				// "wait 1" runs 1 / 0.02 = 50 frames; "wait 0.01" gives 0.5, which Math.Round
				// rounds to the even 0, so no frame runs; with no argument one frame runs.
				for (int n = word.Length > 1 ? (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / Host.frameTime) : 1; n > 0 && !Host.quit; n--)
					Host.Frame();
				break;
			case "key":
				// Frame clears keysDown at its end, so Input.GetKeyDown sees the key in this one
				// frame only.
				Host.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
				Host.Frame();
				break;
			case "hold":
				// No frame runs here; Input.GetKey stays true every frame until release, and since
				// keysHeld is a set, one release undoes any number of holds.
				Host.keysHeld.Add(word[1]);
				break;
			case "release":
				Host.keysHeld.Remove(word[1]);
				break;
			case "click":
				Host.Frame(() => Click(Find(word[1]), word[2], word.Length > 3 ? word[3] : null));
				break;
			// The label is the rest of the line rejoined with single spaces; GUI.Button with
			// exactly that text returns true only during this frame's OnGUI.
			case "gui" when word.Length > 1:
				Host.pressed = string.Join(' ', word.Skip(1));
				Host.Frame();
				break;
			case "gui":
				Host.drawn.ForEach(Console.WriteLine);
				break;
			case "enter":
			case "exit":
				// Each MonoBehaviour on the first object gets the message, with the second
				// object's first Collider as its argument, or null if that object has none.
				Host.Frame(() => Find(word[1]).SendMessage(word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(word[2]).GetComponent<Collider>()));
				break;
			case "show":
				// The rest of the line is rejoined, so names with spaces, such as "Main Camera",
				// work.
				Show(Find(string.Join(' ', word.Skip(1))).transform, "");
				break;
			default:
				Console.WriteLine("unknown command " + word[0]);
				break;
			}
		});
	}

	// A loaded object by name, active or not.
	static GameObject Find(string name) =>
		Host.objects.Find(o => o.name == name) ?? throw new ArgumentException("no object " + name);

	// A UI button: the public method on the object or one of its components, with its argument.
	static void Click(GameObject go, string method, string argument)
	{
		// The GameObject itself is tried before its components, which come in the order they were
		// added, Transform first.
		foreach (object target in go.GetComponents<Component>().Prepend<object>(go))
		{
			// Only public methods are searched, matched by name and by arity (none without an
			// argument, one with it); the first match wins.
			MethodInfo info = target.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1));
			if (info != null)
			{
				// The text is converted in invariant culture, for example "0.5" to float; a failed
				// conversion throws, and Run's Host.Try prints the exception.
				info.Invoke(target, argument == null ? null : new[] { Convert.ChangeType(argument, info.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
				return;
			}
		}
		Console.WriteLine("no method " + method + " on " + go.name);
	}

	static void Show(Transform t, string indent)
	{
		Console.WriteLine(indent + t.name + " active=" + t.gameObject.activeSelf + " position=" + t.position + " euler=" + t.rotation.eulerAngles);
		foreach (Component c in t.gameObject.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Members declared on Component or Object (gameObject, transform, name) are skipped;
			// only value types, strings, Unity objects and dictionaries are kept, so arrays such
			// as vehicles are not shown.
			var members = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, type: f.FieldType, value: f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
					.Select(p => (p.Name, type: p.PropertyType, value: p.GetValue(c))))
				.Where(m => m.type.IsValueType || m.type == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(m.type) || m.value is IDictionary);
			Console.WriteLine(indent + "  " + c.GetType().Name + ":" + string.Concat(members.Select(m => " " + m.Name + "=" + Value(m.value))));
		}
		foreach (Transform child in t)
			Show(child, indent + "  ");
	}

	/// <summary>
	/// A missing or destroyed object prints "null"; dictionaries print as {key=value} with each
	/// value formatted the same way; other values use invariant culture, so 0.5 prints the same in
	/// every locale.
	/// </summary>
	static string Value(object value) => value switch
	{
		UnityEngine.Object o => o ? o.name : "null",
		IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + Value(d[k]))) + "}",
		_ => Convert.ToString(value, CultureInfo.InvariantCulture),
	};

	/// <summary>
	/// During a scene build SetActive only records the flag; Host.Load afterwards wakes each active
	/// root together with its active children.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

	static void MainMenu()
	{
		GameObject mainMenu = Make("MainMenu"), selectMode = Make("SelectMode", null, false), selectLevel = Make("SelectLevel", null, false);
		Image[] levels = new Image[10];
		for (int n = 0; n < 10; n++)
		{
			levels[n] = Add<Image>("Level" + (n + 1), selectLevel.transform);
			Add<Text>("Text", levels[n].transform).text = "" + (n + 1);
		}
		GameObject selectVehicle = Make("SelectVehicle", null, false);
		GameObject cars = Make("Cars");
		cars.AddComponent<Rotator>();
		GameObject popUpCanvas = Make("PopUpCanvas", null, false);

		GameObject manager = Make("MenuManager");
		MainMenuUIManager menu = manager.AddComponent<MainMenuUIManager>();
		menu.mainMenu = mainMenu;
		menu.selectMode = selectMode;
		menu.selectLevel = selectLevel;
		menu.levelContainers = levels;
		SelectVehicleManager vehicles = manager.AddComponent<SelectVehicleManager>();
		vehicles.selectVehicle = selectVehicle;
		vehicles.mainMenu = mainMenu;
		vehicles.selectMode = selectMode;
		vehicles.vehicles = Enumerable.Range(1, 3).Select(n => Make("Car" + n, cars.transform, n == 1)).ToArray();
		vehicles.totalNumberOfCars = 3;
		vehicles.nextArrow = Add<Image>("NextArrow", selectVehicle.transform);
		vehicles.previousArrow = Add<Image>("PreviousArrow", selectVehicle.transform);
		vehicles.lockedText = Make("LockedText", selectVehicle.transform, false);
		vehicles.selectButton = Make("SelectButton", selectVehicle.transform);
		manager.AddComponent<Store>().myBucksIndicator = Add<Text>("Bucks");

		PopUpManager popUp = Add<PopUpManager>("PopupManager");
		popUp.popUpCanvas = popUpCanvas;
		popUp.popUpHeadingText = Add<Text>("Heading", popUpCanvas.transform);
		popUp.popUpMessageText = Add<Text>("Message", popUpCanvas.transform);
		// These buttons stay hidden even after PopUpCanvas is activated, until each one is set
		// active itself.
		popUp.okButton = Add<Image>("OK", popUpCanvas.transform, false);
		popUp.appQuitYesButton = Add<Image>("Yes", popUpCanvas.transform, false);
		popUp.appQuitNoButton = Add<Image>("No", popUpCanvas.transform, false);

		Add<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>().soundToPlay = new AudioClip("click", 0.2f);
		Add<AudioSource>("MusicManager").gameObject.AddComponent<MusicManager>().songs = new[] { new AudioClip("song1", 5), new AudioClip("song2", 5) };
		AdsInAppManager ads = Add<AdsInAppManager>("AdsManager");
		typeof(AdsInAppManager).GetField("Cyderex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ads, true);
		Add<Camera>("Main Camera");
	}

	static void Level()
	{
		GameObject bike = Make("Bike");
		bike.AddComponent<BikeControl>();
		bike.AddComponent<Collider>();
		Add<LookAtTargetController>("arrow_pointer", bike.transform).transform.position = new Vector3(0, 2, 0);
		// Every parent here sits at the origin with no rotation, so local and world positions are
		// equal.
		Make("Player", Make("Main", bike.transform).transform).transform.position = new Vector3(0, 1, 0);
		Add<Collider>("Body", bike.transform);
		// Prefab takes the bike and all its children out of Host.objects, so the bike is neither
		// woken nor found, while bikePrefabs still holds it.
		Host.Prefab(bike);

		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<BikeCamera>();
		GameObject scripts = Make("ScriptManager");
		scripts.AddComponent<AudioSource>();
		GameLogic logic = scripts.AddComponent<GameLogic>();
		logic.bikePrefabs = new[] { bike };
		logic.text_timer = Add<Text>("Timer");
		logic.mainCamera = camera;
		MainGameUIManager ui = scripts.AddComponent<MainGameUIManager>();
		ui.pauseCanvas = Make("PauseCanvas", null, false);
		ui.checkpointClip = new AudioClip("checkpoint", 1);
		ui.clickClip = new AudioClip("click", 0.2f);

		GameObject levels = Make("Levels");
		for (int n = 1; n <= 3; n++)
		{
			// Level_n spawns at z = 100n, and its Checkpoint c sits 50c further along x; for
			// example, Level_2's Checkpoint3 is at (150, 0, 200).
			GameObject level = Make("Level_" + n, levels.transform, false);
			Vector3 spawn = new Vector3(0, 0, 100 * n);
			Make("SpawnPoint", level.transform).transform.position = spawn;
			GameObject checkpoints = Make("Checkpoints", level.transform);
			for (int c = 1; c <= 3; c++)
			{
				Collider checkpoint = Add<Collider>("Checkpoint" + c, checkpoints.transform);
				checkpoint.gameObject.AddComponent<Checkpoint>();
				checkpoint.transform.position = spawn + new Vector3(50 * c, 0, 0);
			}
		}

		GameObject sun = Make("Sun");
		sun.transform.rotation = Quaternion.Euler(50, 330, 0);
		// WaterBase and the Renderer share this one material, so a value set through either is
		// seen through both.
		Material material = new Material { name = "Water" };
		material.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
		material.SetFloat("_WaveScale", 0.063f);
		GameObject water = Make("Water");
		water.transform.position = new Vector3(0, -5, 0);
		water.AddComponent<Collider>();
		water.AddComponent<WaterLogic>();
		water.AddComponent<WaterBase>().sharedMaterial = material;
		water.AddComponent<GerstnerDisplace>();
		water.AddComponent<SpecularLighting>().specularLight = sun.transform;
		water.AddComponent<WaterBasic>();
		water.AddComponent<Renderer>().sharedMaterial = material;
		Add<Collider>("Stop").gameObject.AddComponent<StopController>();
	}

	static void Demo()
	{
		Add<DemoScript>("Demo").scene = "MainMenu";
		GameObject camera = Make("PathCamera");
		// A 10 by 10 square at height 5: at the stub's speed of 5, each side takes 2 s, with a
		// halt at each waypoint until Resume.
		camera.AddComponent<splineMove>().points = new[] { new Vector3(0, 5, 0), new Vector3(10, 5, 0), new Vector3(10, 5, 10), new Vector3(0, 5, 10) };
		camera.AddComponent<CameraInputDemo>();
		GameObject walker = Make("Walker");
		walker.AddComponent<splineMove>().points = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 10), new Vector3(10, 0, 10) };
		walker.AddComponent<Animator>();
		walker.AddComponent<PathInputDemo>();
	}
}
