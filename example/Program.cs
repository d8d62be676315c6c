/*
 * Main builds the title scene through Start, then passes each standard-input line to Run. Run
 * either prints the scene, delivers trigger messages between two named objects, or steps frames
 * with the given keys. Start registers the level table and Build as Application's builder before
 * it asks for a level. That request is only queued; the frame that Start runs ends by clearing the
 * scene and calling Build. Build gives every level a SoundManager and then lays out the title or a
 * stage at fixed positions. The touch and show commands and the tests reach objects by these
 * names, so renaming one breaks them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the Unity engine's part: builds each level's scene in code, then runs frames with the
// keys read from standard input.
public static class Program {
	public static readonly string[] levels = {
		"title", "Stage_1", "Stage_2", "Stage_3", "Stage_4", "Stage_5",
		"Stage_1S", "Stage_2S", "Stage_3S", "Stage_4S"
	};

	public static void Main() {
		Start("title");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(string level) {
		Application.levels = levels;
		Application.builder = Build;
		Application.LoadLevel(level);
		// Components built here get Awake as they are added but get Start only on the next frame,
		// because Frame collects its live components before the load runs.
		PlayerLoop.Frame();
	}

	// "[N] [key ...]" runs N frames with those keys held; "touch A B" makes two colliders meet;
	// "show" prints the scene.
	public static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames;
		if (words.Length == 1 && words[0] == "show") {
			Show();
		} else if (words.Length == 3 && words[0] == "touch") {
			Touch(words[1], words[2]);
		} else {
			// "20 right" gives 20 frames holding right; "right" is not a number, so it gives one
			// frame holding right; an empty line gives one frame with no keys.
			if (words.Length > 0 && int.TryParse(words[0], out frames)) words = words[1..];
			else frames = 1;
			// Every frame gets the same key set, so GetButtonDown sees a key as new only in the
			// first of the N frames. A second press needs a frame without that key in between.
			for (int i = 0; i < frames; i++) PlayerLoop.Frame(words);
		}
	}

	static void Touch(string a, string b) {
		// GameObject.Find sees only active objects, so a hidden object is reported as missing.
		GameObject one = GameObject.Find(a), other = GameObject.Find(b);
		if (!one || !other) {
			// When both are missing, only the first name is printed.
			Console.WriteLine("no " + (one ? b : a));
			return;
		}
		// An object without a Collider2D gives null here, and the messages then carry null.
		Collider2D mine = one.GetComponent<Collider2D>(), theirs = other.GetComponent<Collider2D>();
		// Both sides get OnTriggerEnter2D before either gets OnTriggerStay2D, and each receives
		// the other's collider.
		one.SendMessage("OnTriggerEnter2D", theirs);
		other.SendMessage("OnTriggerEnter2D", mine);
		one.SendMessage("OnTriggerStay2D", theirs);
		other.SendMessage("OnTriggerStay2D", mine);
	}

	static void Show() {
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GameObject g in GameObject.FindObjectsOfType(typeof(GameObject))) {
			Vector3 p = g.transform.position;
			// Coordinates keep up to two decimals, and the stored Euler z is taken modulo 360, so
			// 370 prints as 10.
			string line = "  " + g.name + " (" + p.x.ToString("0.##") + ", " + p.y.ToString("0.##") + ") rot " + g.transform.rotation.eulerAngles.z % 360;
			Text text = g.GetComponent<Text>();
			if (text) line += " \"" + text.text + "\"";
			SpringJoint2D joint = g.GetComponent<SpringJoint2D>();
			// This expects connectedBody to be set. A stage bar starts joined to its own
			// Rigidbody2D, so it prints "joined to bar" until a hand takes it.
			if (joint) line += " joined to " + joint.connectedBody.gameObject.name;
			Console.WriteLine(line);
		}
	}

	public static void Build(string level) {
		// The manager is made first, so SoundManager.Instance points at this level's manager
		// before the rest of the scene is added.
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		// Clip names are the prefix plus an index: bgm0 and bgm1, se0 to se4, voice0 to voice19.
		// The printed play lines show these names.
		sound.bgm = Clips("bgm", 2);
		sound.se = Clips("se", 5);
		sound.voice = Clips("voice", 20);
		if (level == "title") Title();
		else Stage(level);
	}

	static void Title() {
		new GameObject("FPS").AddComponent<FPS>().msc = 0;
		GameObject canvas = new GameObject("Canvas_UI_select");
		UI_select select = canvas.AddComponent<UI_select>();
		select.text = Label(canvas, "text", true);
		select.text_job = Label(canvas, "text_job", true);
		select.text_record = Label(canvas, "text_record", true);
		select.rimit = 0.2f;
		select.stage_rimit = 5;
		select.image_in = new[] { "Grab the bars", "Mind the rifts", "Ride the wheel", "Climb", "Last run" };
		GameObject board = new GameObject("Canvas_UI_mes");
		UI_mes mes = board.AddComponent<UI_mes>();
		mes.message = Label(board, "message", true);
		mes.mes_spd = 0.05f;
		mes.mes = "mes";
		Body().title = true;
	}

	static void Stage(string level) {
		// For "Stage_3S", ex is true and n is 3, because index 6 is the character after "Stage_".
		// Only that one digit is read.
		bool ex = level.EndsWith("S");
		int n = level[6] - '0';
		body player = Body();
		Thing("foot", "foot", player.gameObject, 0, -0.5f);
		Hand(player.gameObject, "z", -0.5f);
		Hand(player.gameObject, "x", 0.5f);

		GameObject view = new GameObject("Main Camera");
		view.transform.position = new Vector3(0, 0, -10);
		view.AddComponent<Camera>();
		view.AddComponent<FollowingCameraScript>().target = player.transform;
		view.AddComponent<FPS>().msc = 1;

		GameObject bar = Thing("bar", "obj", null, 0, 3);
		// The joint starts connected to the bar's own Rigidbody2D, which is the state the tests
		// treat as not held.
		bar.AddComponent<SpringJoint2D>().connectedBody = bar.AddComponent<Rigidbody2D>();

		GameObject start = new GameObject("start");
		GameObject point = new GameObject("point_1");
		point.transform.position = new Vector3(10, 0, 0);
		// warp_point lists start, at the origin, first and point_1, at (10, 0), second.
		GameObject pit = Thing("warp", "warp", null, 0, -6);
		pit.AddComponent<warp>().warp_point = new[] { start, point };
		// The checkpoint is a child of the warp at (0, -6), so its local (10, 6) puts it at world
		// (10, 0), on point_1.
		Thing("checkpoint", "Untagged", pit, 10, 6).AddComponent<checkpoint>().mes = Prefab("mes", 2);

		Thing("goal", "Untagged", null, 20, 0).AddComponent<Goal>();

		GameObject rift = Prefab("rift", 3);
		rift.AddComponent<auto_move>().x = 0.05f;
		rift_spawn spawn = Thing("rift_spawn", "own", null, -5, -3).AddComponent<rift_spawn>();
		spawn.rift = rift;
		spawn.f = 2;
		spawn.own = true;
		Thing("merrygoround", "Untagged", null, 5, 3).AddComponent<merrygoround>().AB = 1;

		GameObject clock = new GameObject("Canvas_UI_countup");
		UI_countup countup = clock.AddComponent<UI_countup>();
		countup.time_now = Label(clock, "time_now", true);
		countup.time_high = Label(clock, "time_high", true);

		GameObject results = new GameObject("Canvas_UI_result");
		result re = results.AddComponent<result>();
		re.time_t = Label(results, "time_t", false);
		re.rank_t = Label(results, "rank_t", false);
		// Stage_2S gives Stage_3S. Stage_5 gives Stage_6, which is not in levels; re.last marks
		// Stage_5 and Stage_4S.
		re.next_stage = "Stage_" + (n + 1) + (ex ? "S" : "");
		re.last = level == "Stage_5" || level == "Stage_4S";
		re.rank = new float[] { 60, 50, 40, 30, 20, 15, 10, 5 };

		GameObject pause = new GameObject("Canvas_UI_pouse");
		pause.AddComponent<UI_pouse>();
		Label(pause, "pouse_menu", false).text = "PAUSE";
	}

	static body Body() {
		GameObject g = Thing("body", "pla", null, 0, 0);
		g.AddComponent<Rigidbody2D>();
		body b = g.AddComponent<body>();
		b.spd = 10;
		return b;
	}

	static void Hand(GameObject owner, string key, float x) {
		GameObject g = Thing("hand_" + key, "Untagged", owner, x, 0.5f);
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<hand>().key = key;
	}

	// An object that touch may name: it carries a Collider2D.
	static GameObject Thing(string name, string tag, GameObject parent, float x, float y) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		// The parent is set before the position, so x and y are taken relative to the parent.
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.AddComponent<Collider2D>();
		return g;
	}

	// An inactive object that Instantiate copies active, removed rimit seconds after it appears.
	static GameObject Prefab(string name, float rimit) {
		GameObject g = Thing(name, "Untagged", null, 0, 0);
		g.AddComponent<destroy>().rimit = rimit;
		// The object is deactivated after AddComponent, so any Awake the destroy component has ran
		// while it was still active. Once inactive, it is skipped by Find, by FindObjectsOfType
		// and by the frame's Start and Update calls.
		g.SetActive(false);
		return g;
	}

	static Text Label(GameObject canvas, string name, bool shown) {
		GameObject g = new GameObject(name);
		g.transform.parent = canvas.transform;
		// A hidden label is neither found by GameObject.Find nor messaged until something
		// activates it, but its Text is returned either way.
		g.SetActive(shown);
		return g.AddComponent<Text>();
	}

	static AudioClip[] Clips(string name, int count) {
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip(name + i);
		return clips;
	}
}
