/*
 * Plays the game end to end by passing command strings to Player.Run, then checks the loaded
 * scene, the shown objects, UI texts, statics and saved values. Launch clears the in-memory
 * PlayerPrefs table and the shared statics before Player.Boot, so each test starts with Launch or
 * with Level, which calls it. Output points Console.Out at a StringWriter so a test can read what
 * the game printed, such as opened links, ad messages and played sounds. Level walks a fresh
 * install through splash, main menu, car selection and level selection into the chosen level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game through the player's commands, as a user's taps would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Indexed by level minus one, so Level(3) clicks "LevelThree".
	/// </summary>
	static readonly string[] LevelButtons =
	{
		"LevelOne", "LevelTwo", "LevelThree", "LevelFour", "LevelFive",
		"LevelSix", "LevelSeven", "LevelEight", "LevelNine", "LevelTen"
	};

	/// <summary>
	/// Maps the loaded index back to a name through the same EngineLoop.sceneNames table that
	/// Application.LoadLevel(string) searches.
	/// </summary>
	static string Scene { get { return EngineLoop.sceneNames[Application.loadedLevel]; } }

	/// <summary>
	/// Restoring the console in finally keeps it from staying redirected when the action throws.
	/// </summary>
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static string Play(params string[] commands)
	{
		// Runs the commands in order and returns everything they printed as one string.
		return Output(() => Array.ForEach(commands, Player.Run));
	}

	/// <summary>Starts the game as a fresh install: nothing saved, the first car.</summary>
	static string Launch()
	{
		((Dictionary<string, int>)typeof(PlayerPrefs).GetField("ints", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		// Statics outlive a test, so these are reset here; CarId 1 is the first car.
		StaticVariables.CarId = 1;
		StaticVariables.soundsEnabled = true;
		// A previous test may end frozen, since levels open and pause with timeScale 0.
		Time.timeScale = 1;
		return Output(Player.Boot);
	}

	/// <summary>From a fresh install with this many levels unlocked, through the menus into a level.</summary>
	static MainScript Level(int level, int unlocked = 10)
	{
		Launch();
		// The unlock count is written after the first three seconds, once the main menu has stored
		// its own value, so this write is the one the level buttons read.
		Play("wait 3");
		PlayerPrefs.SetInt("UnlockedLevels", unlocked);
		Play("click PlayButton", "wait 2", "click SelectionButton", "click " + LevelButtons[level - 1]);
		return Get<MainScript>("MainScript");
	}

	/// <summary>
	/// Assumes the object is shown; Shown reads a null from GameObject.Find as hidden.
	/// </summary>
	static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Euclidean length of a minus b; for (3,4,0) and the origin it gives 5.
	/// </summary>
	static float Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	[Fact]
	public void Splash_loads_the_ads_and_opens_the_menu_after_three_seconds()
	{
		Assert.Contains("Ad: ad network loaded", Launch());
		// Brackets the three-second splash: still Loading at 2.9 s, the menu by 3.1 s.
		Play("wait 2.9");
		Assert.Equal("Loading", Scene);
		Play("wait 0.2");
		Assert.Equal("MainMenuScene", Scene);
	}

	[Fact]
	public void Main_menu_unlocks_level_one_opens_the_links_and_then_car_selection()
	{
		Launch();
		Play("wait 3");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Contains("Opens " + AdNetwork.rateUsLink(), Play("click RateUs"));
		Assert.Contains("Opens " + AdNetwork.moreAppsLink(), Play("click MoreApps"));

		Transform camera = GameObject.Find("Main Camera").transform;
		Vector3 target = GameObject.Find("target").transform.position, start = camera.position;
		Play("wait 1");
		// In one second the camera moves about one unit while its distance to the target changes
		// by under 0.1, so it circles the target instead of closing in.
		Assert.InRange(Distance(start, camera.position), 0.9f, 1.1f);
		Assert.InRange(Distance(camera.position, target) - Distance(start, target), -0.1f, 0.1f);

		Play("click PlayButton", "wait 1.9");
		// The loading screen shows before the two-second change to CarSelection; the object name
		// is used as it stands.
		Assert.True(Shown("LoadigScreen"));
		Play("wait 0.2");
		Assert.Equal("CarSelection", Scene);
	}

	[Fact]
	public void Car_selection_steps_through_the_four_cars_and_slides_the_chosen_one_in()
	{
		Launch();
		Play("wait 3", "click PlayButton", "wait 2");
		// The first car has no back button.
		Assert.False(Shown("BackwardBtn"));
		// Three forward steps from car 1 reach car 4, the last, so the forward button hides; the
		// chosen car slides to the origin and car one waits at x -10.
		Play("click FarwardBtn", "click FarwardBtn", "click FarwardBtn", "wait 2");
		Assert.Equal(4, StaticVariables.CarId);
		Assert.False(Shown("FarwardBtn"));
		Assert.True(Distance(GameObject.FindWithTag("four").transform.position, new Vector3(0, 0, 0)) < 0.1f);
		Assert.True(Distance(GameObject.FindWithTag("one").transform.position, new Vector3(-10, 0, 0)) < 0.1f);

		Play("click previousbtn");
		Assert.Equal("MainMenuScene", Scene);
		Play("click PlayButton", "wait 2", "click SelectionButton");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void Level_selection_opens_only_unlocked_levels()
	{
		Launch();
		Play("wait 3");
		PlayerPrefs.SetInt("UnlockedLevels", 2);
		Play("click PlayButton", "wait 2", "click SelectionButton");
		Assert.False(Shown("Lock2"));
		Assert.True(Shown("Lock3"));
		// With 2 unlocked, Lock3 stays shown and clicking LevelThree prints a "disabled" message
		// instead of loading.
		Assert.Contains("disabled", Play("click LevelThree"));
		Play("click backbtnfun");
		Assert.Equal("CarSelection", Scene);

		Play("click SelectionButton", "click LevelTwo");
		Assert.Equal("Levels", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(2, StaticVariables.LevelCounter);
	}

	[Fact]
	public void A_locked_level_refuses_even_when_its_handler_is_called()
	{
		Launch();
		Play("wait 3", "click PlayButton", "wait 2", "click SelectionButton");
		// Calling the handler directly skips the button's disabled state; the 0.1 s wait lets a
		// deferred scene load happen at frame end if one had been queued.
		Get<LevelSelection>("LevelSelection").LevelFive();
		Play("wait 0.1");
		Assert.Equal("LevelSelection", Scene);
		Assert.False(PlayerPrefs.HasKey("SelectedLevel"));
	}

	[Fact]
	public void A_level_starts_frozen_with_the_chosen_car_on_its_spawn_point()
	{
		Launch();
		Play("wait 3");
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		// One forward click selects car 2, which spawns as "Car2" at Position3 for level three.
		Play("click PlayButton", "wait 2", "click FarwardBtn", "click SelectionButton", "click LevelThree", "wait 1");
		GameObject car = GameObject.FindWithTag("Vehicle");
		Assert.Equal("Car2", car.name);
		Assert.True(Distance(GameObject.Find("Position3").transform.position, car.transform.position) < 0.01f);
		Assert.Equal("Collect 5 CheckPoints and park the car", Get<Text>("ObjText").text);
		// The level opens frozen with its controls hidden until OkButton.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("controls"));

		Play("click OkButton", "wait 1.5");
		// The three-minute timer after 1.5 s holds 178.5 s, shown as 02:58 because seconds are
		// truncated.
		Assert.Equal("02:58", Get<Text>("TimeText").text);
	}

	[Theory]
	[InlineData(1, 2, "02:00", "Collect 2 CheckPoints and park the car")]
	[InlineData(2, 4, "03:20", "Collect 4 CheckPoints and park the car")]
	[InlineData(3, 5, "03:00", "Collect 5 CheckPoints and park the car")]
	[InlineData(4, 6, "04:10", "Collect 6 CheckPoints and park the car")]
	[InlineData(5, 6, "06:20", "Collect 6 CheckPoints and park the car")]
	[InlineData(6, 8, "05:00", "Collect 8 CheckPoints")]
	[InlineData(7, 8, "05:00", "Collect 8 CheckPoints")]
	[InlineData(8, 1, "01:40", "Collect 1 CheckPoints and park the car")]
	[InlineData(9, 11, "02:00", "Collect 11 CheckPoints and park the car")]
	[InlineData(10, 11, "02:30", "Collect 13 CheckPoints and park the car")]
	public void Each_level_has_its_spawn_target_time_and_objective(int level, int target, string time, string text)
	{
		MainScript main = Level(level);
		// Spawn points are indexed by level minus one.
		Assert.Equal(main.Positions[level - 1].position, GameObject.FindWithTag("Vehicle").transform.position);
		Assert.Equal(target, StaticVariables.Target);
		Assert.Equal(time, main.TimeText.text);
		Assert.Equal(text, main.ObjText.text);
	}

	[Fact]
	public void The_countdown_shows_minutes_and_seconds_and_fails_the_level_at_zero()
	{
		Level(8);
		Play("click OkButton", "wait 1.5");
		// Level eight starts at 100 s, so 98.5 s is left after 1.5 s and shows as 01:38.
		Assert.Equal("01:38", Get<Text>("TimeText").text);
		Play("wait 98.6");
		// The fail panel is still hidden after 100.1 s of waiting and shown by 101.6 s.
		Assert.False(Shown("ObjFail"));
		Play("wait 1.5");
		Assert.True(Shown("ObjFail"));
	}

	[Theory]
	[InlineData(125.7f, "02:05")]
	[InlineData(6000f, "100:00")]
	public void The_timer_truncates_seconds_and_does_not_cap_minutes(float seconds, string text)
	{
		// ToTimerText is non-public, so it is reached by reflection on a MainScript made with new;
		// 125.7 s gives 02:05 and 6000 s gives 100:00.
		MethodInfo format = typeof(MainScript).GetMethod("ToTimerText", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(text, format.Invoke(new MainScript(), new object[] { seconds }));
	}

	[Fact]
	public void Checkpoints_count_reveal_the_next_one_and_guide_the_arrow()
	{
		Level(1);
		Play("click OkButton", "drive Checkpoint1", "wait 0.1");
		Assert.Equal("1/2", Get<Text>("counttext").text);
		Assert.False(Shown("Checkpoint1"));
		GameObject next = GameObject.Find("Checkpoint2");
		Transform arrow = GameObject.FindWithTag("Arrow").transform;
		// The arrow takes the next checkpoint's material color.
		Assert.Equal(next.GetComponent<Renderer>().material.color, arrow.GetComponent<Renderer>().material.color);
		Vector3 way = next.transform.position - arrow.position;
		// The arrow's forward must match the unit vector from the arrow to the next checkpoint.
		Assert.True(Distance(arrow.forward, way * (1 / Distance(way, new Vector3(0, 0, 0)))) < 0.01f);
		float spin = next.transform.eulerAngles.z;
		Play("wait 0.5");
		// The checkpoint turns about 20 degrees around z in 0.5 s.
		Assert.InRange(next.transform.eulerAngles.z - spin, 19, 21);

		Assert.False(Shown("parkingcarcam"));
		Play("drive Checkpoint2", "drive Parking");
		Assert.Equal("2/2", Get<Text>("counttext").text);
		// The parking camera appears only after the last checkpoint and the Parking trigger.
		Assert.True(Shown("parkingcarcam"));
	}

	[Fact]
	public void Parking_over_the_slot_for_three_seconds_wins_and_unlocks_the_next_level()
	{
		Level(1, 1);
		Play("click OkButton", "drive Checkpoint1", "drive Checkpoint2", "drive Parking", "drive Slot", "wait 2.8");
		// Standing on the slot for 2.8 s is not yet a win; by 3.1 s all four flags are set and the
		// car's rigidbody turns kinematic.
		Assert.False(StaticVariables.one || StaticVariables.four);
		Play("wait 0.3");
		Assert.True(StaticVariables.one && StaticVariables.two && StaticVariables.three && StaticVariables.four);
		Assert.True(GameObject.FindWithTag("Vehicle").GetComponent<Rigidbody>().isKinematic);
		Play("wait 1.1");
		Assert.True(Shown("ObjSuccess"));
		// Winning level one with one level unlocked stores 2.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));

		Play("click nextlevel");
		// After nextlevel, the LevelTwo button is enabled.
		Assert.True(Get<Button>("LevelTwo").enabled);
	}

	[Theory]
	[InlineData(3, 3, 4)]
	[InlineData(1, 5, 5)]
	[InlineData(10, 10, 10)]
	public void Winning_only_raises_the_unlock_count_and_never_past_ten(int selected, int unlocked, int after)
	{
		MainScript main = Level(1);
		PlayerPrefs.SetInt("SelectedLevel", selected);
		PlayerPrefs.SetInt("UnlockedLevels", unlocked);
		// The count becomes SelectedLevel plus one only when that is higher, capped at ten: (3,3)
		// gives 4, (1,5) keeps 5, (10,10) keeps 10.
		main.WinAnimPlay();
		Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void Level_six_is_won_by_its_checkpoints_alone()
	{
		// Level six has no parking step, so its eight checkpoints alone win and raise the count
		// from 6 to 7.
		Level(6, 6);
		Play("click OkButton");
		for (int k = 1; k <= 8; k++)
			Play("drive Checkpoint" + k);
		Play("wait 1.3");
		Assert.True(Shown("ObjSuccess"));
		Assert.Equal(7, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void Cones_cost_health_until_the_level_fails()
	{
		Level(1);
		Play("click OkButton", "hit Cone1");
		Image health = Get<Image>("healthfilling");
		// One cone on level one costs 0.1 health.
		Assert.Equal(0.9f, health.fillAmount, 4);
		for (int i = 0; i < 10; i++)
			Play("hit Cone1");
		// Eleven hits would go below zero, but fillAmount clamps at 0; the fail panel follows
		// within 0.6 s.
		Assert.Equal(0f, health.fillAmount);
		Play("wait 0.6");
		Assert.True(Shown("ObjFail"));
	}

	[Theory]
	[InlineData(5, 0.75f)]
	[InlineData(9, 0.92f)]
	public void A_cone_costs_more_on_level_five_and_less_on_level_nine(int level, float left)
	{
		Level(level);
		Play("click OkButton", "hit Cone1");
		// A cone costs 0.25 on level five and 0.08 on level nine.
		Assert.Equal(left, Get<Image>("healthfilling").fillAmount, 4);
	}

	[Fact]
	public void Water_stops_the_camera_and_fails_the_level_after_three_seconds()
	{
		Level(1);
		Play("click OkButton", "drive Water");
		// Entering water turns off the camera's follow script; the level fails between 2.9 s and
		// 3.1 s later.
		Assert.False(Get<SmoothFollowCS>("Main Camera").enabled);
		Play("wait 2.9");
		Assert.False(Shown("ObjFail"));
		Play("wait 0.2");
		Assert.True(Shown("ObjFail"));
	}

	[Fact]
	public void Panels_freeze_play_and_pause_resume_restart_and_go_home()
	{
		Text time = Level(1).TimeText;
		// Pausing prints an ad message.
		Assert.Contains("Chartboost", Play("click OkButton", "wait 1", "click PauseButton"));
		string paused = time.text;
		Play("wait 5");
		Assert.Equal(0, Time.timeScale);
		// While paused, timeScale stays 0 and the timer text does not change.
		Assert.Equal(paused, time.text);
		Play("click resume");
		Assert.Equal(1, Time.timeScale);

		Play("click PauseButton", "click Restart");
		// Restart reloads the Levels scene with the objective panel shown again.
		Assert.Equal("Levels", Scene);
		Assert.True(Shown("Objective"));
		Play("click OkButton", "click PauseButton", "click HomeButton");
		Assert.Equal("MainMenuScene", Scene);
	}

	[Fact]
	public void The_camera_follows_the_pivot_and_changes_views()
	{
		Level(1);
		Play("click OkButton", "wait 2");
		Transform camera = GameObject.Find("Main Camera").transform;
		Vector3 car = GameObject.FindWithTag("Vehicle").transform.position;
		// The default view sits more than 9 units behind the car in z.
		Assert.True(camera.position.z < car.z - 9);
		Play("click camviewone", "wait 3");
		// camviewone moves the camera more than 9 units ahead in z, cameraview more than 9 units
		// to the side in x.
		Assert.True(camera.position.z > car.z + 9);
		Play("click cameraview", "wait 3");
		Assert.True(camera.position.x > car.x + 9);
		Play("click camviewone", "click camviewone");
		// Two more camviewone clicks bring camviewcount back to 0.
		Assert.Equal(0, StaticVariables.camviewcount);
	}

	[Fact]
	public void On_screen_controls_drive_and_steer_and_space_brakes()
	{
		Level(1);
		Transform car = GameObject.FindWithTag("Vehicle").transform;
		CarController controller = car.GetComponent<CarController>();
		Play("click OkButton", "press Left", "wait 0.5", "release Left");
		// Steering alone from a standstill leaves the heading at 0.
		Assert.Equal(0, car.eulerAngles.y, 3);

		Play("press Speed", "wait 2");
		Assert.True(car.position.z > 10);
		Assert.True(controller.engine.currentRpm > 4000);
		// Two seconds of throttle move the car past z 10, lift the engine over 4000 rpm and raise
		// the engine sound's pitch and volume.
		Assert.True(car.GetComponent<AudioSource>().pitch > 1.5f && car.GetComponent<AudioSource>().volume > 1.1f);
		Play("press Right", "wait 1", "release Right");
		// Steering while moving turns the car between 20 and 90 degrees in one second.
		Assert.InRange(car.eulerAngles.y, 20, 90);

		float speed = StaticVariables.Speed;
		Play("release Speed", "press Space", "wait 0.5", "release Space");
		// Holding Space for 0.5 s cuts speed below a third.
		Assert.True(StaticVariables.Speed < speed / 3);
		Play("press Q", "release Q", "press E", "release E");
		// Q and E switch awd and abs on.
		Assert.True(controller.awd && controller.abs);
	}

	[Fact]
	public void Levels_pick_a_sky_at_random_with_rain_only_under_the_first()
	{
		Level(1);
		HashSet<string> skies = new HashSet<string>();
		for (int i = 0; i < 20; i++)
		{
			Play("click OkButton", "click PauseButton", "click Restart");
			skies.Add(RenderSettings.skybox.name);
			// Rain is shown exactly when the sky is "Cloudy"; twenty restarts must show two
			// different skies.
			Assert.Equal(RenderSettings.skybox.name == "Cloudy", Shown("Rain"));
		}
		Assert.Equal(2, skies.Count);
	}

	[Fact]
	public void AudioScript_plays_each_code_and_stops_the_music_only_when_sounds_are_off()
	{
		Level(1);
		AudioScript audio = Get<AudioScript>("Main Camera");
		// The music's source is the first one that AudioScript adds to the camera.
		AudioSource music = audio.GetComponent<AudioSource>();
		string played = Output(() =>
		{
			audio.playMusic(-1);
			audio.playMusic(3);
			audio.playMusic(6);
			audio.playMusic(6);
			audio.playButtonClickSound();
		});
		// Codes -1, 3 and 6 print bgMusic, kickGroundClip and walkClip; a second code 6 prints
		// nothing while the walk sound is running.
		Assert.Equal("Sound: bgMusic|Sound: kickGroundClip|Sound: walkClip|Sound: buttonClick|", played.Replace(Environment.NewLine, "|"));
		audio.playMusic(-2);
		// Code -2 leaves the music playing while sounds are on and stops it once they are off.
		Assert.True(music.isPlaying);

		StaticVariables.soundsEnabled = false;
		audio.playMusic(-2);
		Assert.False(music.isPlaying);
		// With sounds off, playing a code prints nothing.
		Assert.Empty(Output(() => audio.playMusic(0)));

		StaticVariables.soundsEnabled = true;
		audio.stopWalkingSound();
		// stopWalkingSound lets code 6 play again.
		Assert.Contains("walkClip", Output(() => audio.playMusic(6)));
	}
}
