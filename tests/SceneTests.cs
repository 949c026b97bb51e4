/*
 * Drives the example as a player would, through its typed commands, and checks the resulting
 * objects, saved progress and printed lines. SceneTest gives each test a fresh static engine and
 * no save file. play starts a scene and runs commands while capturing the console, and named finds
 * objects whether active or not. A play call with a null scene carries on where the last one
 * stopped, so a test can assert between steps. Values set right after a scene starts land before
 * that scene's scripts run Start, because the scene is built at the end of the starting frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a clean engine and no save file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest () {
		Engine.reset();
		File.Delete("PlayerPrefs.txt");
	}

	// Starts the example on a scene and runs its commands; returns what they printed.
	protected static string play (string scene, params string[] commands) {
		var printed = new StringWriter();
		var console = Console.Out;
		// Scene names and script logs all go into the buffer. The finally restores the real
		// console even when a command throws, and because run is called directly, its exceptions
		// fail the test.
		Console.SetOut(printed);
		try {
			if (scene != null) Example.start(scene);
			foreach (var line in commands) Example.run(line);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>
	/// Unlike GameObject.Find, this also returns inactive objects, such as screens not yet shown,
	/// and gives null when none has the name.
	/// </summary>
	protected static GameObject named (string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	protected static Save_score saves => named("saves").GetComponent<Save_score>();
}

public class LevelScreenTests : SceneTest {
	[Fact]
	public void unlocked_levels_show_open_and_load_with_their_number () {
		PlayerPrefs.SetInt("lvl_num", 2);
		// One wait is needed: the scene is built at the end of the starting frame, so its scripts
		// first run Start in the next one.
		play("level_selection", "wait 0.02");
		Assert.Equal("NONE", named("lock2").GetComponent<UISprite>().spriteName);
		Assert.Equal("lock", named("lock3").GetComponent<UISprite>().spriteName);
		play(null, "click btn2");
		Assert.Equal(2, saves.current_lvl);
		Assert.NotNull(named("Game_manager"));
	}

	[Fact]
	public void a_locked_level_is_refused_and_stays_locked () {
		play("level_selection", "wait 0.02", "click btn3");
		Assert.Equal(1, saves.current_lvl);
		Assert.Equal("lock", named("lock3").GetComponent<UISprite>().spriteName);
		Assert.Equal("NONE", named("loading_s").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void the_screen_buttons_mute_open_the_store_play_the_ad_and_load_their_scenes () {
		// No wait is needed here, because a frame runs any pending Start before Update, so the
		// first click's frame both starts the screen's scripts and handles the press.
		string printed = play("level_selection", "click sound_btn", "click more_btn", "click skip_btn");
		Assert.True(saves.mute && saves.audio.mute);
		Assert.Contains("OpenURL: market://", printed);
		Assert.Contains("VungleAd: play interstitial", printed);
		Assert.EndsWith("scene: car_selection\n", play(null, "click sound_btn", "click select_btn"));
		Assert.False(saves.mute || saves.audio.mute);
		Assert.EndsWith("scene: menu\n", play(null, "load level_selection", "click menu_btn"));
	}
}

public class LevelTests : SceneTest {
	[Fact]
	public void the_mission_intro_freezes_time_until_it_is_tapped () {
		play("levels", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.False(named("controls").activeSelf || named("Wheely").activeSelf);
		// mission sits at (0,100,0) and missionCamera at (0,100,-10), so the click offset is
		// (0,0,10) and the ray hits it.
		play(null, "click mission");
		Assert.Equal(1, Time.timeScale);
		Assert.True(named("controls").activeSelf && named("Wheely").activeSelf);
		Assert.False(named("mission_ui").activeSelf);
	}

	[Fact]
	public void without_a_mission_the_controls_show_at_once () {
		play("levels", "set missionCamera no_mission true", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(named("controls").activeSelf);
	}

	[Fact]
	public void driving_drains_fuel_picks_up_score_and_takes_damage () {
		// The click frame starts with time frozen, so its deltaTime is 0 and only 5.1 s count for
		// fuel. At 10 units a second for 155 frames the car reaches x 31, past the coin, bag and
		// gold at 10, 20 and 30. Then 100 frames at -20 bring it to x -9, within 2 of the obstacle
		// at -10.
		play("levels", "click mission", "push car 10 0 0", "wait 3.1", "push car -20 0 0", "wait 2");
		var car = named("car").GetComponent<ParkingSpot>();
		Assert.Equal(100 - 5.1f / 2, car.fuel, 0.05f);
		Assert.Equal(car.fuel / 100, named("fuelbar").GetComponent<UISlider>().value, 3);
		Assert.Equal(160, saves.current_score);
		Assert.Null(named("coin") ?? named("bag") ?? named("gold"));
		Assert.Equal(60, car.health);
		Assert.Equal(0.6f, named("healthbar").GetComponent<UISlider>().value, 3);
	}

	[Fact]
	public void parking_slowly_completes_the_level () {
		// 1.9 s at 10 puts the car at z 19, one unit from the parking spot and inside its reach of
		// 4. It then creeps at 0.5 for five frames.
		string printed = play("levels", "click mission", "push car 0 0 10", "wait 1.9", "push car 0 0 0.5", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_num"));
		Assert.True(named("level_complete").activeSelf);
		Assert.False(named("game_complete").activeSelf);
		Assert.Contains("AdmobAd: load interstitial", printed);
		Assert.False(named("Parking").activeSelf || named("Wheely").activeSelf || named("controls").activeSelf);
		Assert.NotNull(named("housead(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void parking_fast_does_not_win () {
		// At full speed the car is inside the parking trigger from z 16 on and never slows there.
		play("levels", "click mission", "push car 0 0 10", "wait 2.2");
		Assert.False(saves.level_comp || named("level_complete").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("lvl_num"));
	}

	[Fact]
	public void the_last_level_shows_game_complete () {
		play("levels", "set saves current_lvl 20", "click mission", "push car 0 0 10", "wait 2", "push car 0 0 0", "wait 0.02");
		Assert.True(named("game_complete").activeSelf);
		Assert.False(named("level_complete").activeSelf);
	}

	[Fact]
	public void running_out_of_fuel_fails_the_level_once () {
		string printed = play("levels", "set car fuel 0.2", "click mission", "wait 1", "wait 1");
		Assert.Single(printed.Split('\n'), line => line.Contains("/ Lose /"));
		Assert.True(saves.level_failed && named("level_failed").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("lvl_num"));
		Assert.False(named("Wheely").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void collected_gems_stay_hidden_when_the_level_starts_again () {
		// 1.1 s at 10 brings the car to z -11, touching gem1 at -10 but not gem2 at -20. After the
		// reload, the extra frame runs the new gems' Start.
		play("levels", "click mission", "push car 0 0 -10", "wait 1.1");
		Assert.Equal(1, saves.gem1);
		Assert.Equal(0, saves.gem2);
		Assert.False(named("gem1").activeSelf);
		play(null, "load levels", "wait 0.02");
		Assert.False(named("gem1").activeSelf);
		Assert.True(named("gem2").activeSelf);
	}

	[Fact]
	public void only_the_selected_car_model_shows () {
		play("levels", "set saves selected_car 4", "wait 0.02");
		Assert.Equal(new[] { "car4" }, Enumerable.Range(1, 9).Select(i => named("car" + i)).Where(o => o.activeSelf).Select(o => o.name));
	}

	[Fact]
	public void the_walker_loops_through_its_points_in_order () {
		play("levels", "set missionCamera no_mission true");
		var visits = "";
		// 500 frames make 10 s. visits records each point the walker comes within 1 unit of,
		// skipping repeats, and must show one full lap.
		for (int frame = 0; frame < 500; frame++) {
			play(null, "wait 0.02");
			var at = Enumerable.Range(1, 4).FirstOrDefault(i => Vector3.Distance(named("walker").transform.position, named("w" + i).transform.position) < 1);
			if (at > 0 && !visits.EndsWith(at.ToString())) visits += at;
		}
		Assert.Contains("12341", visits);
	}

	[Fact]
	public void the_platform_turns_15_degrees_a_second () {
		play("levels", "set missionCamera no_mission true", "wait 2");
		Vector3 forward = named("platform").transform.forward;
		// 2 s at 15 degrees a second gives 30. The heading is read from the forward vector and
		// compared in whole degrees.
		Assert.Equal(30, Math.Atan2(forward.x, forward.z) * 180 / Math.PI, 0);
	}
}

public class PlaneTests : SceneTest {
	[Fact]
	public void the_plane_flies_through_its_points_and_completes () {
		play("plane", "wait 0.02");
		Assert.False(named("Wheely").activeSelf || named("controls").activeSelf);
		play(null, "wait 21");
		Assert.True(named("plane").GetComponent<Planeplayer>().flight_comp && saves.level_comp);
		Assert.False(saves.level_failed);
	}

	[Fact]
	public void a_hit_during_a_leg_fails_the_level () {
		play("plane", "wait 1", "set saves hit_now true", "wait 7");
		Assert.True(saves.level_failed);
	}

	[Fact]
	public void jump_next_moves_on_to_the_next_point () {
		play("plane", "wait 1", "set saves jump_next true", "wait 0.02");
		var plane = named("plane").GetComponent<Planeplayer>();
		Assert.Equal(2, plane.current_point);
		Assert.Equal("w2", plane.target.name);
	}
}
