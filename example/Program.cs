// The start: plays the engine's and the Inspector's part. It builds the scenes in code, wires the
// scripts' public fields, runs the frames and turns typed commands into clicks and car motion.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Seconds per frame. The wait command turns seconds into frames with it, so wait 3.1 runs 155
/// frames, and anything under half a step runs none.
/// </summary>
public static class Example {
	public const float step = 0.02f;

	static void Main (string[] args) {
		start(args.Length > 0 ? args[0] : "level_selection");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	// The kept progress object stands for the menu scene that holds it; its Start runs in the first frame.
	public static void start (string scene) {
		Engine.build_scene = build;
		var saves = new GameObject("saves");
		saves.AddComponent<AudioSource>();
		saves.AddComponent<Save_score>();
		// LoadLevel only records the name. The frame below swaps scenes at its end: it removes
		// every object that is not kept, then calls build, which fetches the saves object by name,
		// so that object must be kept by then.
		Application.LoadLevel(scene);
		Engine.frame(step);
	}

	public static void run (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// This searches all objects, inactive ones too, unlike GameObject.Find, so show can report
		// hidden screens. The first object with the name wins.
		GameObject o = w.Length < 2 ? null : Engine.objects.FirstOrDefault(x => x.name == w[1]);
		if (o == null && w[0] is "click" or "push" or "set" or "show") throw new ArgumentException("no object " + (w.Length < 2 ? "named" : w[1]));
		switch (w[0]) {
		case "click":
			Camera camera = Engine.objects.Where(x => x.activeInHierarchy && x.camera != null).First().camera;
			// The mouse position is the object's offset from the first active camera.
			// ScreenPointToRay adds that offset back to the camera's position and casts along its
			// forward. For btn2 at (6,0,0) and UICamera at (0,0,-10) the offset is (6,0,10), and
			// the ray from (6,0,-10) along +z meets btn2.
			Input.mousePosition = o.transform.position - camera.transform.position;
			// The press lasts only this frame, because Engine.frame clears it after the scripts'
			// Update.
			Input.pressed = true;
			Engine.frame(step);
			break;
		case "push":
			// The engine's physics applies the velocity each frame, so the object moves only on
			// later frames, and not at all while time is frozen.
			o.GetComponent<Rigidbody>().velocity = new Vector3(number(w[2]), number(w[3]), number(w[4]));
			break;
		case "set":
			// This takes the first component that has a public field of that name, Transform
			// included. The text is converted to that field's type, so true works for bools and
			// 0.2 for floats.
			Component script = o.GetComponents<Component>().First(c => c.GetType().GetField(w[2]) != null);
			var field = script.GetType().GetField(w[2]);
			field.SetValue(script, Convert.ChangeType(w[3], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "wait":
			for (int n = (int)Math.Round(number(w[1]) / step); n > 0; n--) Engine.frame(step);
			break;
		case "load":
			Application.LoadLevel(w[1]);
			Engine.frame(step);
			break;
		case "show":
			Console.WriteLine(o.name + (o.activeInHierarchy ? " active" : " inactive"));
			foreach (var c in o.GetComponents<Component>())
				Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(c))));
			break;
		default:
			Console.WriteLine("commands: click NAME, push NAME x y z, set NAME FIELD VALUE, wait SECONDS, load SCENE, show NAME");
			break;
		}
	}

	/// <summary>
	/// The invariant culture keeps the dot as the decimal mark whatever the machine's locale.
	/// </summary>
	static float number (string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static GameObject make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject solid (string name, float x, float y, float z, float radius, bool trigger = false) {
		var o = make(name, x, y, z);
		var c = o.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return o;
	}

	// Fills the fields prefix1 to prefixN, as the Inspector would.
	static void wire (object script, string prefix, int count, Func<int, object> value) {
		// GetField sees only public fields, and a missing name throws. With prefix car and count 9
		// it sets car1 through car9.
		for (int i = 1; i <= count; i++) script.GetType().GetField(prefix + i).SetValue(script, value(i));
	}

	static void build (string scene) {
		Console.WriteLine("scene: " + scene);
		var saves = GameObject.Find("saves").GetComponent<Save_score>();
		switch (scene) {
		case "level_selection":
			make("UICamera", 0, 0, -10).AddComponent<Camera>();
			make("loading_s", 0, -3).AddComponent<UISprite>();
			for (int i = 1; i <= 20; i++) {
				solid("btn" + i, i * 3, 0, 0, 1);
				// Level 1 gets no lock. Locks sit at z 1 behind their button and have no collider,
				// so a click's ray meets the button.
				if (i > 1) make("lock" + i, i * 3, 0, 1).AddComponent<UISprite>();
			}
			string[] buttons = { "sound_btn", "menu_btn", "select_btn", "more_btn", "skip_btn" };
			for (int i = 0; i < buttons.Length; i++) solid(buttons[i], i * 3, 3, 0, 1);
			make("Level_selection").AddComponent<Level_selection>().saves = saves;
			break;
		case "levels":
			var manager = make("Game_manager").AddComponent<GameManager>();
			manager.level_comp_screen = make("level_complete", active: false);
			manager.level_failed_screen = make("level_failed", active: false);
			manager.game_comp_screen = make("game_complete", active: false);
			// The intro and this camera sit 100 units up. As the scene's only camera it aims every
			// click, and the mission collider, a child of mission_ui, goes inactive with it.
			var mission_camera = make("missionCamera", 0, 100, -10);
			mission_camera.AddComponent<Camera>();
			var intro = make("mission_ui", 0, 100);
			solid("mission", 0, 100, 0, 1).transform.parent = intro.transform;
			var controls = make("controls", active: false);
			var wheel = make("Wheely", active: false);
			make("fuelbar").AddComponent<UISlider>();
			make("healthbar").AddComponent<UISlider>();

			var car = solid("car", 0, 0, 0, 1);
			car.AddComponent<Rigidbody>();
			var parking = car.AddComponent<ParkingSpot>();
			parking.saves = saves;
			// A trigger of radius 3 at z 20: with the car's radius 1 they overlap once the car is
			// within 4 units.
			parking.parking = solid("Parking", 0, 0, 20, 3, true);
			var models = car.AddComponent<select_ca>();
			models.saves = saves;
			wire(models, "car", 9, i => make("car" + i, parent: car));
			solid("coin", 10, 0, 0, 1, true);
			solid("bag", 20, 0, 0, 1, true);
			solid("gold", 30, 0, 0, 1, true);
			solid("obstacle", -10, 0, 0, 1).tag = "Enemy";
			for (int i = 1; i <= 4; i++) {
				var gem = solid("gem" + i, 0, 0, -10 * i, 1).AddComponent<Gem_script>();
				gem.gem_type = i;
				gem.saves = saves;
			}
			var walker = make("walker", 0, -50).AddComponent<Players_Script>();
			// The points are corners of a 10-unit square at y -50, with x and z of w1 (10,0), w2
			// (10,10), w3 (0,10) and w4 (0,0), so the walker starts on w4.
			wire(walker, "w", 4, i => make("w" + i, i < 3 ? 10 : 0, -50, i % 4 > 1 ? 10 : 0).transform);
			make("platform", 0, -80).AddComponent<Rotate_platform>();

			// Added after ParkingSpot, so its Start freezes time after ParkingSpot's has set it to 1.
			var mission = mission_camera.AddComponent<Mission_script>();
			mission.saves = saves;
			mission.UI = intro;
			mission.controls = controls;
			mission.wheel = wheel;
			break;
		case "plane":
			// After a point the plane turns back to it until it is 10 away: each next point lies
			// straight ahead of it then.
			var waypoints = make("waypoints");
			make("w1", 0, 0, 20, waypoints);
			make("w2", 21.7f, 0, 6.7f, waypoints);
			make("w3", -3.6f, 0, 4.2f, waypoints);
			make("Wheely");
			make("controls");
			var plane = make("plane").AddComponent<Planeplayer>();
			plane.waypoints = waypoints;
			plane.saves = saves;
			break;
		}
	}
}
