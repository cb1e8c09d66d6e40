// The host's part, in place of the editor's scenes, the build settings and the player: builds scene 0 (the menu)
// and scene 1 (the track) in code, runs frames and feeds the buttons and swipes that a player types.
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	public static MainMenuScene menu;
	public static TriggerPoints engine;
	public static Waypoints train;
	public static LineManager lanes;
	public static SpawnManager[] spawners;
	static GameObject[] dialogs;
	static Text[] texts;

	/// <summary>
	/// Indexed by Application.loadedLevel, so entry 0 serves the menu and entry 1 the track. The
	/// lambdas read the static fields only when clicked, so they reach the components of the latest
	/// scene build.
	/// </summary>
	static Dictionary<string, Action>[] buttons = {
		new() {
			["play"] = () => menu.Playbutton(), ["exit"] = () => menu.Exitbutton(), ["yes"] = () => menu.Onyesclick(),
			["no"] = () => menu.On_noClick(), ["rate"] = () => menu.Button_Rateus(), ["more"] = () => menu.MoreAppsLink(),
		},
		new() {
			["pause"] = () => engine.Show_pause_dialog(), ["resume"] = () => engine.Click_resume_button(),
			["restart"] = () => engine.Click_restart_button(), ["menu"] = () => engine.Click_menu_button(),
		},
	};

	public static void Main() {
		Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>Starts the game's build (Android) at the given scene.</summary>
	public static void Load(int level) {
		// The platform is set before the frame below, so the scenes' Start methods already read
		// Android.
		Engine.platform = RuntimePlatform.Android;
		Engine.scenes = new List<Action> { Menu, Track };
		// LoadLevel only records the index. The next Engine.Frame clears the old scene, calls
		// scenes[level] to build the new one and runs its Start and Update, so the screen printed
		// below already shows the new scene.
		Application.LoadLevel(level);
		Engine.Frame();
		Console.WriteLine(Screen());
	}

	public static void Command(string line) {
		// Empty entries are dropped, so extra spaces are ignored and a blank line does nothing.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// A button name counts only in the loaded scene: 'pause' typed on the menu falls through
		// to the help line.
		var scene = buttons[Application.loadedLevel];
		if (scene.TryGetValue(words[0], out var click)) {
			click();
			Engine.Frame();
		} else if (words[0] == "left" || words[0] == "right") Swipe(words[0] == "right");
		else if (words[0] == "run" && words.Length > 1 && int.TryParse(words[1], out int frames))
			for (int i = 0; i < frames; i++) Engine.Frame();
		else if (words[0] == "gizmos") Engine.DrawGizmos();
		else {
			Console.WriteLine("commands: " + string.Join(" ", scene.Keys) + " left right run N gizmos");
			return;
		}
		Console.WriteLine(Screen());
	}

	/// <summary>A swipe on the touch screen: Began, Moved and Ended over three frames.</summary>
	public static void Swipe(bool right) {
		// The finger starts at x 200 and ends 100 pixels to the right (300) or left (100); y stays
		// 400.
		float end = right ? 300 : 100;
		foreach (var (phase, x) in new[] { (TouchPhase.Began, 200f), (TouchPhase.Moved, end), (TouchPhase.Ended, end) }) {
			Engine.touches.Add(new Touch { phase = phase, position = new Vector2(x, 400) });
			Engine.Frame();
			// Cleared after each frame, so each phase is reported in one frame only.
			Engine.touches.Clear();
		}
	}

	static string Screen() {
		// dialogs holds the dialogs of the last-built scene, and only the active ones are listed
		// by name.
		var screen = $"scene {Application.loadedLevel}; open: {string.Join(", ", dialogs.Where(d => d.activeSelf).Select(d => d.name))}";
		if (Application.loadedLevel == 1)
			screen += $"; {string.Join(", ", texts.Select(t => t.name + " " + t.text))}; train {train.transform.position}; lanes "
				+ string.Join(" ", lanes.lineswitch.Select(l => l.transform.localPosition.x.ToString("F2")));
		return screen;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float z = 0, float radius = 0) {
		var o = new GameObject(name);
		// The parent is set before localPosition, so x and z are taken relative to the parent; a
		// null parent leaves a root object.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, 0, z);
		if (radius > 0) o.AddComponent<SphereCollider>().radius = radius;
		return o;
	}

	static void Menu() {
		var o = Make("Menu");
		o.AddComponent<AudioSource>();
		menu = o.AddComponent<MainMenuScene>();
		menu.click = new AudioClip { name = "click" };
		menu.ExitDialoge = Make("ExitDialog", o);
		menu.ExitDialoge.SetActive(false);
		dialogs = new[] { menu.ExitDialoge };
	}

	static void Track() {
		var path = Make("Path");
		path.AddComponent<PathShow>();
		// A 100-by-100 square driven in the order (0,0), (0,100), (100,100), (100,0).
		var corners = new[] { (0, 0), (0, 100), (100, 100), (100, 0) };
		var waypoints = corners.Select((c, i) => Make("Waypoint" + i, path, c.Item1, c.Item2).transform).ToArray();

		var root = Make("Train");
		train = root.AddComponent<Waypoints>();
		train.waypoints = waypoints;
		root.transform.LookAt(waypoints[1].position);
		// Only the engine carries a collider (radius 0.6), so it alone meets hurdles. The car
		// follows 4 units behind in the same lane, x -1.25.
		var head = Make("Engine", root, -1.25f, 0, 0.6f);
		head.tag = "Engine";
		var car = Make("Car", root, -1.25f, -4);
		lanes = root.AddComponent<LineManager>();
		lanes.lineswitch = new[] { head.AddComponent<Lineswitcher>(), car.AddComponent<Lineswitcher>() };
		engine = head.AddComponent<TriggerPoints>();

		// The two hurdles mirror each other: barracks at x -1.25 and coin at 1.5, or the reverse.
		var hurdles = new[] { Hurdle(-1.25f, 1.5f), Hurdle(1.5f, -1.25f) };
		// Each tuple is a spawner's x, its z and the waypoint it faces. Two spawners sit on the
		// first leg facing waypoint 1, and one sits on the last leg at (100, 50) facing waypoint
		// 3.
		spawners = new[] { (0, 30, 1), (0, 65, 1), (100, 50, 3) }.Select(s => {
			var spawner = Make("Spawner", null, s.Item1, s.Item2);
			spawner.transform.LookAt(waypoints[s.Item3].position);
			var spawn = spawner.AddComponent<SpawnManager>();
			spawn.spawnObjects = hurdles;
			spawn.respawntime = 1;
			return spawn;
		}).ToArray();

		var canvas = Make("Canvas");
		dialogs = new[] { Make("PauseDialog", canvas), Make("GameOverDialog", canvas) };
		texts = new[] { "Score", "Coins", "Best" }.Select(n => Make(n, canvas).AddComponent<Text>()).ToArray();
		engine.PauseDialog = dialogs[0];
		engine.GameOverDialog = dialogs[1];
		(engine._score, engine._totalcoins, engine._bestscore) = (texts[0], texts[1], texts[2]);
		engine.coingrab = new AudioClip { name = "coin" };
		engine._blastsound = new AudioClip { name = "blast" };
		foreach (var d in dialogs) d.SetActive(false);
	}

	/// <summary>A hurdle prefab: a barracks in one lane and a coin in the other, inside a trigger across both.</summary>
	static Transform Hurdle(float barracks, float coin) {
		// A trigger of radius 3 around the hurdle. Engine.Prefab takes it out of the scene, so
		// only its copies are updated and collide.
		var hurdle = Make("Hurdle", null, 0, 0, 3);
		hurdle.AddComponent<HurdleManager>();
		Make("Barracks", hurdle, barracks, 0, 0.6f).tag = "Barracks";
		Make("Coin", hurdle, coin, 0, 0.6f).tag = "Coins";
		return Engine.Prefab(hurdle).transform;
	}
}
