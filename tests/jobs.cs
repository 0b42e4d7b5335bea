/*
 * Runs one scenario per job on the fresh scene made by play's constructor and then checks the
 * engine state. Scenarios go through game.run commands and play's helpers, and the checks cover
 * camera position and rect, Time, sounds, texts, the order panel and the customer and seat fields.
 * The expected numbers rest on play's seed 8, its 1280 by 720 screen and frames of 0.02 s, so
 * until(t) stops at t to the nearest frame. Some tests write script fields or Screen directly to
 * reach a case quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job of ../shared/gaps.md, J1 to J19.
public class jobs : play {
	/// <summary>
	/// This reads only the first AudioSource of the first object with that name.
	/// </summary>
	static bool on (string name) { return find<AudioSource> (name).enabled; }

	[Fact]
	public void j01_start_from_the_menu () {
		run ("tap start-on");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (-0.07817863f, Camera.main.transform.position.x);
		Assert.False (on ("menu") || on ("sedamenu1") || on ("sedamenu2"));
		Assert.All (find<AudioSource> ("Kitchen_Location").gameObject.GetComponents<AudioSource> (), a => Assert.True (a.enabled));
		Assert.True (find<GUIText> ("score").enabled);
	}

	[Fact]
	public void j02_menu_screens_keep_time_stopped () {
		// After each back and a second of waiting (50 frames), the camera must be at its start.
		// Since timeScale stays 0, Time.time must not have moved.
		run ("tap darbarema");
		Assert.Equal (-9.174519f, Camera.main.transform.position.y);
		run ("tap back", "tap amozesh");
		Assert.Equal (-38.53971f, Camera.main.transform.position.x);
		run ("tap back", "tap shoro");
		Assert.Equal (9.565619f, Camera.main.transform.position.y);
		run ("tap back", "wait 1");
		Assert.Equal (new[] { -21.6363f, 0 }, new[] { Camera.main.transform.position.x, Camera.main.transform.position.y });
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, Time.time);
	}

	[Fact]
	public void j03_quit () {
		run ("tap khoroj");
		Assert.True (Application.ended);
	}

	[Fact]
	public void j04_pause () {
		// A second into play, pause must stop time, put the camera at x -21.55956, hide the texts
		// and turn off the kitchen and 2 sounds.
		run ("tap start-on", "wait 1", "tap pause");
		Assert.Equal (-21.55956f, Camera.main.transform.position.x);
		Assert.Equal (0, Time.timeScale);
		Assert.False (find<GUIText> ("score").enabled || find<GUIText> ("dosib").enabled || on ("Kitchen_Location") || on ("2"));
	}

	[Fact]
	public void j05_move_between_places () {
		run ("tap start-on");
		var moves = new (string arrow, float x) [] { ("righttoloc1", 12.16684f), ("righttoloc2", 24.52584f), ("righttoloc3", 36.9576f),
			("righttoincom", 49.25936f), ("lefttoloc3", 36.9576f), ("lefttoloc2", 24.52584f), ("lefttoloc1", 12.16684f) };
		foreach (var move in moves) {
			// Sound 3 is switched off before each move, so on("3") afterwards shows that this
			// arrow turned it on.
			find<AudioSource> ("3").enabled = false;
			run ("tap " + move.arrow, "wait 0.3");
			// The values are compared to 3 decimal places after 15 frames of 0.3 s.
			Assert.Equal (move.x, Camera.main.transform.position.x, 3);
			Assert.True (on ("3") && on ("sar1") && on ("2"));
			Assert.False (on ("Kitchen_Location") || find<GUIText> ("dosib").enabled || panel.enabled);
		}
		run ("tap lefttofitchen", "wait 0.3");
		// The kitchen's expected x is -0.08817863, 0.01 left of places[0].
		Assert.Equal (-0.08817863f, Camera.main.transform.position.x, 3);
		Assert.True (on ("Kitchen_Location") && find<GUIText> ("dosib").enabled);
		Assert.False (on ("sar1") || panel.enabled);
	}

	[Fact]
	public void j06_order_panel () {
		// Right after start-on, the first tap on more must leave the panel disabled and the second
		// must enable it.
		run ("tap start-on", "tap more");
		Assert.False (panel.enabled);
		run ("tap more");
		Assert.True (panel.enabled);
	}

	[Fact]
	public void j07_buy_stock () {
		run ("tap start-on");
		// With a at 500, kharid must leave a at 100 and raise every counter tagged amount from 5
		// to 10.
		scores.a = 500;
		run ("tap kharid");
		Assert.Equal (100, scores.a);
		Assert.All (GameObject.FindGameObjectsWithTag ("amount"), g => Assert.Equal (10, g.GetComponent<tanbacooamount> ().amount));
	}

	[Fact]
	public void j08_customers_arrive () {
		// The seed seats 4-lam in play's first frame, before start-on. A box customer must not
		// appear by 21.9 s but must appear by 22.1 s at x 15.1548, turned 180 degrees, with two
		// seats taken and no third customer by 36.9 s.
		Assert.Equal (new[] { "4-lam(Clone)" }, customers.Select (g => g.name));
		Assert.True (spawner.lam_seats[0]);
		run ("tap start-on");
		until (21.9f);
		Assert.Single (customers);
		until (22.1f);
		GameObject box = customers[1];
		Assert.Equal (15.1548f, box.transform.position.x);
		Assert.Equal (180, box.transform.rotation.eulerAngles.y);
		Assert.Equal (0, customers[0].transform.rotation.eulerAngles.y);
		Assert.True (spawner.box_seats[0]);
		Assert.Equal (2, spawner.seatscount);
		until (36.9f);
		Assert.Equal (2, customers.Length);
	}

	[Fact]
	public void j09_walk () {
		// Taps at y -2.5 on place 1's screen are walk targets. Walking right must end with x
		// between 10 and 11.5 and localScale.x -1, and walking left with x between 6.5 and 8 and
		// localScale.x 1.
		run ("tap start-on", "tap righttoloc1", "wait 0.3", "tap 10 -2.5", "wait 2");
		Transform player = GameObject.Find ("charactor").transform;
		Assert.InRange (player.position.x, 10, 11.5f);
		Assert.Equal (-1, player.localScale.x);
		run ("tap 8 -2.5", "wait 2");
		Assert.InRange (player.position.x, 6.5f, 8);
		Assert.Equal (1, player.localScale.x);
		tokitchen ();
		Assert.Equal (2.354212f, player.position.x);
	}

	[Fact]
	public void j10_take_an_order () {
		run ("tap start-on");
		GameObject customer = customers[0];
		// Visiting the seeded customer must take its order as queue position 0. Its texture must
		// head flavororder and its bubble must be cloned into the scene, and in the kitchen the
		// panel must draw only that texture.
		visit (customer);
		costumerscript order = customer.GetComponent<costumerscript> ();
		Assert.True (order.haveaorder);
		Assert.Equal (0, order.positionorder);
		Assert.Equal (1, panel.orderposition);
		Assert.Equal (panel.allflavor[order.currentorder], panel.flavororder[0]);
		Assert.NotNull (GameObject.Find (panel.flavororder[0].name + "(Clone)"));
		tokitchen ();
		run ("tap more");
		Assert.Equal (new[] { panel.flavororder[0] }, GUI.drawn.Select (d => d.Value));
	}

	[Fact]
	public void j11_prepare () {
		run ("tap start-on");
		GameObject customer = customers[0];
		visit (customer);
		tokitchen ();
		// The first item is read before prepare, because recipe reads flavororder[0] and prepare
		// must leave it null.
		string item = recipe[0];
		prepare ();
		Assert.True (keeper.haveghelyan);
		Assert.True (customer.GetComponent<costumerscript> ().right_to_get);
		Assert.Null (panel.flavororder[0]);
		Assert.Equal (0, panel.orderposition);
		Assert.Equal (4, find<tanbacooamount> (item).amount);
		Assert.True (GameObject.Find ("righttoloc1").collider.enabled);
	}

	[Fact]
	public void j12_serve () {
		run ("tap start-on");
		GameObject customer = customers[0];
		visit (customer);
		tokitchen ();
		prepare ();
		// A second visit must serve. That gives a 100, the score text, the dakhl1 and 4 sounds and
		// the customer's ghelyan bool. After 51 s the customer must be gone and the seat count
		// must equal the customers left.
		visit (customer);
		Assert.Equal (100, scores.a);
		Assert.Equal ("score : 100 lives : 3", find<GUIText> ("score").text);
		Assert.True (on ("dakhl1") && on ("4"));
		Assert.True (customer.GetComponent<Animator> ().GetBool ("ghelyan"));
		Assert.False (keeper.haveghelyan);
		run ("wait 51");
		Assert.True (customer == null);
		Assert.Equal (customers.Length, spawner.seatscount);
	}

	[Fact]
	public void j13_impatience () {
		run ("tap start-on");
		GameObject customer = customers[0];
		visit (customer);
		// Left waiting until 73 s, the customer must complain with a shekayat clone and a at -20.
		// By 123 s it must leave even though its order was prepared, costing a life and 100 more
		// and freeing lam seat 0.
		until (73);
		Assert.NotNull (GameObject.Find ("shekayat(Clone)"));
		Assert.Equal (-20, scores.a);
		tokitchen ();
		prepare ();
		until (123);
		Assert.True (customer == null);
		Assert.Equal (2, scores.lives);
		Assert.Equal (-120, scores.a);
		Assert.False (keeper.haveghelyan);
		Assert.False (spawner.lam_seats[0]);
	}

	[Fact]
	public void j14_game_over () {
		run ("tap start-on");
		// With one life left, the first departure must move the camera to x 74.29632 with only
		// bakht of the checked sounds on. By 150 s lives must read -1.
		scores.lives = 1;
		until (123);
		Assert.Equal (74.29632f, Camera.main.transform.position.x);
		Assert.True (on ("bakht"));
		Assert.False (on ("Kitchen_Location") || on ("sar1") || on ("Income_Location") || on ("2"));
		until (150);
		Assert.Equal (-1, scores.lives);
		Assert.False (on ("sar1"));
	}

	[Fact]
	public void j15_score_text () {
		run ("tap start-on");
		scores.a = 120;
		run ("wait 0.1");
		Assert.Equal ("score : 120 lives : 3", find<GUIText> ("score").text);
		Assert.Equal (25, find<GUIText> ("score").fontSize);
	}

	[Fact]
	public void j16_stock_counters () {
		// Screen is written directly, and the next frame uses it in place of the 1280 from build.
		Screen.width = 700;
		run ("tap start-on");
		scores.a = 500;
		run ("tap kharid");
		Assert.Equal ("10", find<GUIText> ("nana").text);
		Assert.Equal (20, find<GUIText> ("nana").fontSize);
	}

	[Fact]
	public void j17_aspect () {
		// At 800 by 600 the visible rows are 0.75 * 600 = 450 px, and 800 / 450 is about 1.778.
		// The bars take 12.5 % above and below.
		Screen.width = 800;
		Screen.height = 600;
		run ("wait 0.1");
		Rect rect = Camera.main.rect;
		Assert.Equal (new[] { 0, 0.125f, 1, 0.75f }, new[] { rect.x, rect.y, rect.width, rect.height });
	}

	[Fact]
	public void j18_animation_events () {
		// The events go to charactor's scripts in order, with the x and the Animator bools checked
		// between them. toidel and tosefaresh are set by hand so the next events can be seen
		// clearing them.
		run ("tap start-on", "event totanbacoo");
		Assert.True (keeper.haveghelyan);
		run ("event settanbacoo2", "wait 0.5");
		Animator anim = find<Animator> ("charactor");
		Assert.Equal (2.063504f, GameObject.Find ("charactor").transform.position.x);
		Assert.True (anim.GetBool ("totanbacoo2"));
		anim.SetBool ("toidel", true);
		anim.SetBool ("tosefaresh", true);
		run ("event settanbacooidel", "event set_sefaresh_false");
		Assert.False (anim.GetBool ("toidel") || anim.GetBool ("tosefaresh"));
		run ("event to_idel");
		Assert.Equal (2.354212f, GameObject.Find ("charactor").transform.position.x);
		Assert.True (keeper.idel_is_running && anim.GetBool ("toidel"));
		Assert.False (keeper.haveghelyan);
	}

	[Fact]
	public void j19_dish_orders () {
		// sortdish is called directly before start-on, with ashpaz set and a fresh zarf object.
		// The frame that follows must carry out the destroy, after which zarfinstance compares
		// equal to null.
		costumerscript guest = customers[0].GetComponent<costumerscript> ();
		guest.ashpaz = true;
		guest.zarfinstance = new GameObject ("zarf");
		keeper.sortdish ();
		engine.frame ();
		Assert.True (guest.zarfinstance == null);
		Assert.True (guest.righttohavedish);
		Assert.False (guest.righttoorder || guest.haveaorder);
	}
}
