/*
 * Builds a scene of placeholder objects on the engine in stubs and drives it from the console.
 * build resets the engine and creates the objects the game scripts are given or look up by name or
 * tag. These are the camera with its scripts, the menu and back buttons, the sounds, the score
 * text, the order panel, the kitchen stock, the arrows, the pause buttons and the customer
 * prefabs. Main runs a first frame and prints screen. It then passes each input line to run, which
 * turns it into touch frames, waits or a message to charactor, and prints screen again. finger,
 * seen and screen all go through Camera.main, so build must come first.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine host's part: builds the scene (blank placeholder art), runs its frames, turns
/// the commands read from standard input into touches and prints the screen after each.
/// </summary>
public static class game {
	// Where the camera shows the kitchen, places 1 to 3 and the income.
	static float[] places = { -0.07817863f, 12.16684f, 24.52584f, 36.9576f, 49.25936f };
	/// <summary>
	/// Each name is also used by reflection as a public field of tanbacoo (a texture) and of
	/// costumerscript (a bubble object). If a name has no matching field, GetField gives null and
	/// build throws.
	/// </summary>
	static string[] flavours = { "dosib", "dosibalbalo", "holonana", "limonana", "adams", "blobery", "porteghalnana", "omlet", "disy", "nimro" };

	/// <summary>
	/// Objects are placed by world position only, since the stub engine has no hierarchy. inscene
	/// false keeps the object out of engine.scene, so Find, Physics.Raycast and frames never see
	/// it.
	/// </summary>
	static GameObject make (string name, float x, float y, float z = 0, bool inscene = true) {
		GameObject g = new GameObject (name, inscene);
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}
	/// <summary>
	/// Physics.Raycast only hits BoxColliders. A tap must therefore land in this box, which is 1
	/// unit wide and 0.8 high around the position.
	/// </summary>
	static GameObject button (string name, float x, float y) {
		GameObject g = make (name, x, y);
		g.AddComponent<BoxCollider> ().size = new Vector3 (1, 0.8f, 1);
		return g;
	}
	/// <summary>
	/// on sets the starting enabled state, which screen lists under sounds and the tests read.
	/// </summary>
	static void sound (string name, bool on) {
		make (name, 0, 100).AddComponent<AudioSource> ().enabled = on;
	}

	/// <summary>
	/// engine.reset clears the previous scene, so build can run again for each test without
	/// leftover objects. Screen is sized before any frame, so the first Start calls see the
	/// requested size.
	/// </summary>
	public static void build (int width, int height) {
		engine.reset ();
		Screen.width = width;
		Screen.height = height;
		GameObject cam = make ("Main Camera", -21.6363f, 0, -10);
		cam.tag = "MainCamera";
		// The touch script's cameraa field is wired straight to this camera. Camera.main finds the
		// same camera through the tag set above.
		cam.AddComponent<touch> ().cameraa = cam.AddComponent<Camera> ();
		costumer spawner = cam.AddComponent<costumer> ();
		cam.AddComponent<reso> ();

		// The menu, and a way back on each screen it opens.
		string[] menu = { "start-on", "darbarema", "amozesh", "shoro", "khoroj" };
		// The buttons are stacked one unit apart, downward from y 1.6. start-on is at 1.6 and
		// khoroj at -2.4, both inside the 3.5-unit half height around the camera's start at y 0.
		for (int i = 0; i < menu.Length; i++) {
			button (menu[i], -21.6363f, 1.6f - i);
		}
		// All three buttons are named back. A tap by name keeps only the ones seen from the
		// camera's current spot, and each sits about 2.3 to 2.4 units below one of the camera
		// positions j02 expects (y -9.17, x -38.54, y 9.57).
		button ("back", -21.57835f, -11.5f);
		button ("back", -38.53971f, -2.4f);
		button ("back", -21.6363f, 7.2f);

		foreach (string name in new[] { "2", "3", "4", "bakht", "dakhl1", "dakhl2", "dakhl3", "dakhl4", "sar1", "sar2", "sar3", "sar4", "sar5", "sar6", "Income_Location" }) {
			sound (name, false);
		}
		foreach (string name in new[] { "menu", "sedamenu1", "sedamenu2" }) {
			sound (name, true);
		}
		// The kitchen has two sources on one object. j01 checks both, and screen lists the object
		// once if either is enabled.
		GameObject kitchen = make ("Kitchen_Location", 0, 100);
		kitchen.AddComponent<AudioSource> ();
		kitchen.AddComponent<AudioSource> ();

		// lives starts at 3, the value the tests' score texts show.
		GameObject board = make ("score", 0, 100);
		board.AddComponent<GUIText> ();
		board.AddComponent<score> ().lives = 3;

		// The order panel script sits on the more button. Its textures are set by reflection and
		// named after their fields; screen prints that name as panel NAME, and play.recipe looks
		// it up.
		tanbacoo panel = button ("more", -5.2f, -2.6f).AddComponent<tanbacoo> ();
		foreach (string name in flavours) {
			typeof (tanbacoo).GetField (name).SetValue (panel, new Texture { name = name, width = 256, height = 64 });
		}
		// charactor starts at x 2.354212, the x that j09 and j18 expect after tokitchen and
		// to_idel. Its Rigidbody2D is stepped in each frame where time runs.
		GameObject player = make ("charactor", 2.354212f, -1.025604f, -8);
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<totanbacoo2> ();

		// The kitchen: stock with its counters, the coal, the border of the prep area.
		string[] stock = { "dosib", "albalo", "holo", "nana", "limo", "adams", "blobery" };
		// Seven counters are set 1.2 units apart, from dosib at x -5 to blobery at x -5 + 6 * 1.2
		// = 2.2. Each starts with amount 5 and a hidden GUIText, and the amount tag lets j07 find
		// them all.
		for (int i = 0; i < stock.Length; i++) {
			GameObject item = button (stock[i], -5 + i * 1.2f, 2.6f);
			item.tag = "amount";
			item.AddComponent<GUIText> ().enabled = false;
			item.AddComponent<tanbacooamount> ().amount = 5;
		}
		// -5 + 7 * 1.2 = 3.4, the slot after the last stock item.
		button ("zoghal", 3.4f, 2.6f);
		// The prep area is the target that play.prepare drags to (0.2, -0.56). Its renderer starts
		// hidden, and rules expects a move to show it and a release to hide it.
		make ("border", 0.2f, -0.56f).AddComponent<SpriteRenderer> ().enabled = false;
		button ("kharid", 5.2f, 1.6f);
		// Each place gets a pause button 5.2 units right of its camera x, so tap pause finds the
		// one in view wherever the camera stands.
		foreach (float x in places) {
			button ("pause", x + 5.2f, 3);
		}
		string[] arrows = { "righttoloc1", "lefttofitchen", "righttoloc2", "lefttoloc1", "righttoloc3", "lefttoloc2", "righttoincom", "lefttoloc3" };
		for (int i = 0; i < arrows.Length; i++) {
			// Even entries sit 5.6 units right of places[i/2], and odd ones 5.6 units left of
			// places[i/2 + 1]. For i = 3, lefttoloc1 is at 24.52584 - 5.6 = 18.92584, on place 2's
			// screen.
			button (arrows[i], places[i / 2 + i % 2] + (i % 2 == 0 ? 5.6f : -5.6f), 0);
		}
		// Find only sees objects already in the scene, so this line must follow the loop that
		// makes righttoloc3.
		GameObject.Find ("righttoloc3").AddComponent<AudioSource> ().enabled = false;

		// The customers, outside the scene: box-row prefabs first, then the lam row.
		spawner.costumerprefab = new[] { "1-box", "2-box", "3-box", "4-box", "1-lam", "2-lam", "3-lam", "4-lam" }.Select (name => {
			// Each prefab is tagged costumer, which play's customers property filters on. Its 1 by
			// 2 box lets a tap at its position hit it, and its clones appear as NAME(Clone).
			GameObject c = make (name, 0, 0, 0, false);
			c.tag = "costumer";
			c.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
			c.AddComponent<Animator> ();
			costumerscript s = c.AddComponent<costumerscript> ();
			s.offset = 1.5f;
			// The bubbles are every flavour plus shekayat and raftan, all kept out of the scene,
			// so only their clones can be found or listed by screen.
			foreach (string bubble in flavours.Concat (new[] { "shekayat", "raftan" })) {
				typeof (costumerscript).GetField (bubble).SetValue (s, make (bubble, 0, 0, 0, false));
			}
			return c;
		}).ToArray ();
	}

	// One frame with the finger at a world point, as the camera sees it.
	public static void finger (TouchPhase phase, Vector3 at) {
		// The pixel comes from the current camera, so the same world point lands elsewhere after
		// the camera moves. Touches are cleared after the frame so later frames see no finger.
		Input.touches = new[] { new Touch { phase = phase, position = Camera.main.WorldToScreenPoint (at) } };
		engine.frame ();
		Input.touches = new Touch[0];
	}
	static bool seen (Vector3 at) {
		// At 1280 by 720 one world unit is 720 / 7, about 102.86 px. A point is then seen within
		// about 6.22 units left or right and 3.5 units up or down of the camera.
		Vector3 p = Camera.main.WorldToScreenPoint (at);
		return p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height;
	}
	/// <summary>
	/// Parsing with the invariant culture reads 0.2 the same in any locale. A bad number throws
	/// FormatException, which Main reports.
	/// </summary>
	static float number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	public static void run (string line) {
		// Runs of spaces are dropped, so extra spaces between words do no harm.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length > 1 && (w[0] == "tap" || w[0] == "drag")) {
			// tap X Y is a world point; tap NAME and drag NAME X Y start on an object of that name in view.
			Vector3[] shown = (w.Length == 3 ? new[] { new Vector3 (number (w[1]), number (w[2]), 0) } : engine.scene.Where (g => g.name == w[1]).Select (g => g.transform.position)).Where (seen).ToArray ();
			if (shown.Length == 0) {
				Console.WriteLine ("not on the screen: " + w[1]);
				return;
			}
			Vector3 from = shown[0];
			// drag ends at the given world point, and tap ends where it began.
			Vector3 to = w.Length == 4 ? new Vector3 (number (w[2]), number (w[3]), 0) : from;
			finger (TouchPhase.Began, from);
			// Small steps, so that the dragged object stays under the finger.
			int steps = w[0] == "drag" ? (int)(Math.Sqrt ((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y)) / 0.2f) + 1 : 0;
			for (int i = 1; i <= steps; i++) {
				finger (TouchPhase.Moved, Vector3.Lerp (from, to, (float)i / steps));
			}
			finger (TouchPhase.Ended, to);
		} else if (w.Length == 2 && w[0] == "wait") {
			// Frames are 0.02 s each, rounded, so wait 0.3 runs 15 frames and zero or a negative
			// runs none. While timeScale is 0 the frames still run but Time.time stays put.
			for (int i = (int)Math.Round (number (w[1]) / engine.frametime); i > 0; i--) {
				engine.frame ();
			}
		} else if (w.Length == 2 && w[0] == "event") {
			// Every script on charactor gets the named method, as an animation event would deliver
			// it. A name no script has is skipped. One frame follows so the effects show.
			GameObject.Find ("charactor").SendMessage (w[1]);
			engine.frame ();
		} else {
			Console.WriteLine ("commands: tap NAME | tap X Y | drag NAME X Y | wait S | event NAME");
		}
	}

	public static string screen () {
		// GUI.drawn is refilled each frame, so the panel lines show what the most recent frame's
		// OnGUI drew.
		Camera cam = Camera.main;
		string s = string.Format (CultureInfo.InvariantCulture, "camera {0:0.##} {1:0.##} rect {2:0.###} {3:0.###} {4:0.###} {5:0.###}\n", cam.transform.position.x, cam.transform.position.y, cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height);
		foreach (GameObject g in engine.scene) {
			GUIText t = g.GetComponent<GUIText> ();
			if (t != null && t.enabled) {
				s += "text " + g.name + ": " + t.text + " (size " + t.fontSize + ")\n";
			}
		}
		foreach (var box in GUI.drawn) {
			s += "panel " + box.Value.name + "\n";
		}
		s += "sounds " + string.Join (" ", engine.scene.Where (g => g.GetComponents<AudioSource> ().Any (a => a.enabled)).Select (g => g.name)) + "\n";
		Vector3 p = GameObject.Find ("charactor").transform.position;
		s += string.Format (CultureInfo.InvariantCulture, "charactor {0:0.##} {1:0.##}\n", p.x, p.y);
		foreach (GameObject g in engine.scene.Where (g => g.name.EndsWith ("(Clone)"))) {
			s += string.Format (CultureInfo.InvariantCulture, "made {0} x {1:0.##}\n", g.name, g.transform.position.x);
		}
		return s;
	}

	static void Main (string[] args) {
		// Exactly two arguments give the screen width and height. Any other count uses 1280 by
		// 720.
		build (args.Length == 2 ? int.Parse (args[0]) : 1280, args.Length == 2 ? int.Parse (args[1]) : 720);
		// This first frame runs every enabled script's Start before the first printout.
		engine.frame ();
		Console.Write (screen ());
		string line;
		// The loop stops when a script calls Application.Quit, as khoroj does in j03, or when
		// input ends.
		while (!Application.ended && (line = Console.ReadLine ()) != null) {
			try {
				run (line);
			} catch (Exception) {
				Console.WriteLine ("no such object or number: " + line);
			}
			Console.Write (screen ());
		}
	}
}
