// The player: does the Unity engine's part for this project, which Unity itself cannot do here. It
// registers the five scenes in build order, builds each scene's objects in code with the game's real
// scripts on them and their fields set, runs the frames at 60 a second and reads a player's commands
// from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Every frame here lasts exactly a sixtieth of a second, whereas a Unity player's frame time
	/// varies with the machine.
	/// </summary>
	const float FrameTime = 1f / 60;

	// The checkpoint count of each level, as MainScript.InitializeLevel sets StaticVariables.Target.
	static readonly int[] Targets = { 2, 4, 5, 6, 6, 8, 8, 1, 11, 11 };

	static readonly string[] LevelHandlers =
	{
		"LevelOne", "LevelTwo", "LevelThree", "LevelFour", "LevelFive",
		"LevelSix", "LevelSeven", "LevelEight", "LevelNine", "LevelTen"
	};

	/// <summary>
	/// Unlike a Unity build, play advances only when a command arrives: no frames run between
	/// lines, and the end of standard input ends the program.
	/// </summary>
	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Registers the scenes and opens the first one.</summary>
	public static void Boot()
	{
		EngineLoop.sceneNames = new[] { "Loading", "MainMenuScene", "CarSelection", "LevelSelection", "Levels" };
		// The scenes are built by code each time they load, whereas Unity loads them from scene
		// files.
		EngineLoop.buildScene = Build;
		EngineLoop.Load(0);
		Step();
	}

	/// <summary>One frame; when it loads a scene, one more, so that the new scene has started.</summary>
	static void Step()
	{
		// Because frames run only on commands, a frame that ends by loading a scene is followed at
		// once by another, so that the new scene's Start, FixedUpdate and Update have run before
		// the next command is read.
		if (EngineLoop.Frame(FrameTime))
			EngineLoop.Frame(FrameTime);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string name = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		switch (words[0])
		{
			case "click": Click(name); break;
			case "press": Touch(name, true); break;
			case "release": Touch(name, false); break;
			case "drive": Drive(name); break;
			case "hit": Hit(name); break;
			case "show": Show(); break;
			case "wait":
				if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
				{
					Console.WriteLine("wait takes a number of seconds, as in: wait 3");
					break;
				}
				for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
					Step();
				break;
			default:
				Console.WriteLine("Unknown command '" + words[0] + "': use click, press, release, wait, drive, hit or show");
				break;
		}
	}

	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		Button button = target ? target.GetComponent<Button>() : null;
		if (button == null)
			Console.WriteLine("There is no button " + name + " on screen");
		else if (!button.enabled)
			Console.WriteLine("The button " + name + " is disabled");
		else
		{
			// The click calls the button's listeners directly, with no pointer and no EventSystem
			// raycast to find the button under it, as Unity would use.
			button.onClick.Invoke();
			Step();
		}
	}

	/// <summary>Presses or lets go of an on-screen control by its tag, or holds or lets go of a key.</summary>
	static void Touch(string name, bool down)
	{
		if (Enum.GetNames(typeof(KeyCode)).Contains(name))
		{
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), name);
			if (!down)
				Input.held.Remove(key);
			else if (Input.held.Add(key))
				Input.down.Add(key);
		}
		else
		{
			GameObject control = GameObject.FindWithTag(name);
			object handler = control ? control.GetComponent<IPointerDownHandler>() : null;
			if (handler == null)
			{
				Console.WriteLine("There is no control " + name + " on screen, nor a key " + name + " (Space, Q, E)");
				return;
			}
			// The control's handler is called directly, rather than found by Unity's EventSystem
			// under a touch.
			EngineLoop.Send(handler, down ? "OnPointerDown" : "OnPointerUp", new PointerEventData());
		}
		Step();
	}

	static void Drive(string name)
	{
		GameObject car = GameObject.FindWithTag("Vehicle");
		GameObject place = GameObject.Find(name);
		if (car == null || place == null || place.GetComponent<Collider>() == null)
		{
			Console.WriteLine(car == null ? "There is no car to drive here" : "There is nothing called " + name + " to drive onto");
			return;
		}
		Collider carCollider = car.GetComponent<Collider>();
		if (EngineLoop.stayOther && EngineLoop.stayOther.gameObject.activeInHierarchy)
			EngineLoop.Touch(carCollider, EngineLoop.stayOther, "OnTriggerExit");
		// The car jumps onto the place, and the trigger messages are sent by hand, whereas Unity
		// raises OnTriggerEnter and OnTriggerExit from the physics overlap of moving colliders.
		car.transform.position = place.transform.position;
		EngineLoop.stayCar = carCollider;
		EngineLoop.stayOther = place.GetComponent<Collider>();
		EngineLoop.Touch(carCollider, EngineLoop.stayOther, "OnTriggerEnter");
		Step();
	}

	static void Hit(string name)
	{
		GameObject car = GameObject.FindWithTag("Vehicle");
		GameObject thing = GameObject.Find(name);
		if (car == null || thing == null)
		{
			Console.WriteLine(car == null ? "There is no car to drive here" : "There is nothing called " + name + " to run into");
			return;
		}
		// OnCollisionEnter goes to both objects whether or not they touch, with a Collision that
		// holds only the other object, whereas Unity raises it from a physics contact and fills in
		// the contact details.
		EngineLoop.SendAll(car, "OnCollisionEnter", new Collision { gameObject = thing });
		EngineLoop.SendAll(thing, "OnCollisionEnter", new Collision { gameObject = car });
		Step();
	}

	static void Show()
	{
		Console.WriteLine("Scene " + EngineLoop.sceneNames[Application.loadedLevel] + ", skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none"));
		foreach (GameObject g in EngineLoop.objects.Where(o => o.activeInHierarchy))
		{
			if (g.tag == "Vehicle" || g.tag == "MainCamera")
				Console.WriteLine("  " + g.name + " at " + g.transform.position);
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Button button = g.GetComponent<Button>();
			if (text)
				Console.WriteLine("  " + g.name + ": \"" + text.text + "\"");
			if (image)
				Console.WriteLine("  " + g.name + ": fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			if (button)
				Console.WriteLine("  " + g.name + ": button " + (button.enabled ? "enabled" : "disabled"));
		}
	}

	static void Build(string scene)
	{
		switch (scene)
		{
			case "Loading": Make("Loading").AddComponent<Loading>(); break;
			case "MainMenuScene": BuildMainMenu(); break;
			case "CarSelection": BuildCarSelection(); break;
			case "LevelSelection": BuildLevelSelection(); break;
			case "Levels": BuildLevels(); break;
		}
	}

	static void BuildMainMenu()
	{
		GameObject menu = Make("MainMenuButtons");
		MainMenuButtons buttons = menu.AddComponent<MainMenuButtons>();
		menu.AddComponent<AudioSource>();
		buttons.LoadigScreen = Hidden(Ui<Image>("LoadigScreen").gameObject);
		buttons.ButtonClickSound = Clip("ButtonClickSound");
		buttons.Cloudy = Sky("Cloudy");
		MakeButton(buttons, "PlayButton");
		MakeButton(buttons, "RateUs");
		MakeButton(buttons, "MoreApps");
		Make("Main Camera", null, "MainCamera", 0, 3, -10).AddComponent<CameraRotation>().target = Make("target").transform;
	}

	static void BuildCarSelection()
	{
		AnimalSelection selection = Make("AnimalSelection").AddComponent<AnimalSelection>();
		selection.Cloudy = Sky("Cloudy");
		selection.speed = 5;
		// The four resting points, all in the middle of the screen, and the two off-screen points.
		foreach (string marker in new[] { "one", "two", "three", "four" })
			typeof(AnimalSelection).GetField(marker).SetValue(selection, Make(marker));
		selection.cubeoutside = Make("cubeoutside", null, "Untagged", 10, 0, 0);
		selection.cubeoutsideleft = Make("cubeoutsideleft", null, "Untagged", -10, 0, 0);
		Make("carone", null, "one", 10, 0, 0);
		Make("secondcar", null, "two", 10, 0, 0);
		Make("carthree", null, "three", 10, 0, 0);
		Make("carfour", null, "four", 10, 0, 0);
		selection.FarwardBtn = MakeButton(selection, "FarwardPressed", null, "FarwardBtn");
		selection.BackwardBtn = MakeButton(selection, "BackwardPressed", null, "BackwardBtn");
		selection.SelectionButton = MakeButton(selection, "Nextbutton", null, "SelectionButton");
		selection.previousbtn = MakeButton(selection, "previousScene", null, "previousbtn");
	}

	static void BuildLevelSelection()
	{
		GameObject menu = Make("LevelSelection");
		LevelSelection levels = menu.AddComponent<LevelSelection>();
		menu.AddComponent<AudioSource>();
		levels.ButtonClickSound = Clip("ButtonClickSound");
		levels.loadingIMG = Hidden(Ui<Image>("loadingIMG").gameObject);
		levels.LevelButtons = LevelHandlers.Select(handler => MakeButton(levels, handler)).ToArray();
		levels.Locks = LevelHandlers.Select((handler, i) => Ui<Image>("Lock" + (i + 1)).gameObject).ToArray();
		MakeButton(levels, "backbtnfun");
	}

	static void BuildLevels()
	{
		MainScript main = Make("MainScript").AddComponent<MainScript>();
		main.Positions = new Transform[10];
		main.Objectives = new GameObject[10];
		for (int n = 0; n < 10; n++)
		{
			// Level n+1 starts at its spawn point, with its checkpoints in a row ahead of it and the
			// parking at the end.
			main.Positions[n] = Make("Position" + (n + 1), null, "Untagged", 40 * n, 0, 0).transform;
			GameObject objective = main.Objectives[n] = Make("Objectives" + (n + 1));
			objective.AddComponent<ParkingActivation>().Parkings = new GameObject[Targets[n] + 1];
			for (int k = 1; k <= Targets[n] + 1; k++)
			{
				bool parking = k > Targets[n];
				GameObject spot = Make(parking ? "Parking" : "Checkpoint" + k, objective.transform, parking ? "Parking" : "Park", 40 * n, 0, 15 * k);
				spot.AddComponent<Renderer>();
				spot.AddComponent<ParkingRotation>();
				spot.AddComponent<Collider>().size = new Vector3(6, 4, 6);
				// A thin slot on the ground, which the car's sensor sees from above.
				if (parking)
					Make("Slot", spot.transform, "one").AddComponent<Collider>().size = new Vector3(3, 0.2f, 5);
				spot.SetActive(k == 1);
			}
		}

		GameObject camera = Make("Main Camera", null, "MainCamera", 0, 5, -10);
		AudioScript audio = camera.AddComponent<AudioScript>();
		foreach (FieldInfo field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(audio, Clip(field.Name));
		SmoothFollowCS follow = camera.AddComponent<SmoothFollowCS>();

		GameObject canvas = main.CanvasButtons = Make("CanvasButtons");
		MakeButton(main, "PauseButton", canvas.transform);
		MakeButton(main, "camviewone", canvas.transform);
		MakeButton(follow, "cameraview", canvas.transform);
		Image health = Ui<Image>("healthfilling", canvas.transform);
		Text count = Ui<Text>("counttext", canvas.transform);
		main.TimeText = Ui<Text>("TimeText", canvas.transform);

		main.Objective = Make("Objective");
		main.ObjText = Ui<Text>("ObjText", main.Objective.transform);
		MakeButton(main, "OkButton", main.Objective.transform);
		main.PauseScreen = Panel(main, "PauseScreen", "resume", "HomeButton", "Restart");
		main.ObjSuccess = Panel(main, "ObjSuccess", "nextlevel", "HomeButton", "Restart");
		main.ObjFail = Panel(main, "ObjFail", "Restart", "HomeButton");
		main.controls = Make("controls");
		foreach (string control in new[] { "Speed", "Back", "Left", "Right" })
			Make(control, main.controls.transform, control).AddComponent<ControlsScript>();

		GameObject parkingCamera = Hidden(Make("parkingcarcam"));
		main.Vechicle = new GameObject[4];
		for (int c = 0; c < 4; c++)
		{
			GameObject car = main.Vechicle[c] = Make("Car" + (c + 1), null, "Vehicle");
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>().size = new Vector3(2, 3, 4);
			car.AddComponent<AudioSource>().clip = Clip("EngineSound");
			car.AddComponent<CarController>();
			Gameplay gameplay = car.AddComponent<Gameplay>();
			gameplay.objec = "one";
			gameplay.timeLeft = 3;
			gameplay._mainscript = main;
			gameplay.parkingcarcam = parkingCamera;
			gameplay.healthfilling = health;
			gameplay.counttext = count;
			// Behind, in front of and beside the car: the three camera views.
			Make("Pivot", car.transform, "Pivot", 0, 1, 0);
			Make("Pivot1", car.transform, "Pivot1", 0, 1, 0).transform.rotation = Quaternion.Euler(0, 180, 0);
			Make("Pivot2", car.transform, "Pivot2", 0, 1, 0).transform.rotation = Quaternion.Euler(0, 90, 0);
			// Inside the car's own box, which the ray therefore passes through.
			rayCatCheck sensor = Make("Sensor", car.transform, "Untagged", 0, 1, 0).AddComponent<rayCatCheck>();
			sensor.TagDetect = "one";
			sensor.timeLeft1 = sensor.timeLeft2 = sensor.timeLeft3 = sensor.timeLeft4 = 3;
			car.SetActive(false);
		}

		ChangingSkyBox sky = Make("ChangingSkyBox").AddComponent<ChangingSkyBox>();
		sky.Cloudy = new[] { Sky("Cloudy"), Sky("Sunny") };
		sky.Rain = new[] { Hidden(Make("Rain")) };
		Make("Arrow", null, "Arrow", 0, 2, 0).AddComponent<Renderer>();
		WaterScript water = Make("Water", null, "Untagged", -30, 0, 0).AddComponent<WaterScript>();
		water.gameObject.AddComponent<Collider>().size = new Vector3(20, 2, 20);
		water.ObjFail = main.ObjFail;
		water.controls = main.controls;
		water.buttons = canvas;
		for (int i = 1; i <= 3; i++)
			Make("Cone" + i, null, "Cones", 3, 0, 10 * i).AddComponent<Collider>();
	}

	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.position = (parent ? parent.position : new Vector3(0, 0, 0)) + new Vector3(x, y, z);
		return g;
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static T Ui<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>A button named after the handler it calls, unless a script's field holds it.</summary>
	static GameObject MakeButton(Component handler, string method, Transform parent = null, string name = null)
	{
		GameObject g = Make(name ?? method, parent);
		g.AddComponent<Button>().onClick.AddListener(() => EngineLoop.Send(handler, method));
		return g;
	}

	static GameObject Panel(Component handler, string name, params string[] methods)
	{
		GameObject panel = Make(name);
		foreach (string method in methods)
			MakeButton(handler, method, panel.transform);
		return Hidden(panel);
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static Material Sky(string name)
	{
		return new Material { name = name };
	}
}
