/*
 * Checks the edge cases the jobs rest on, on the same fresh scene from play. These cover wrong or
 * missing stock and drops outside the prep area, kharid below 500, serving out of turn, a repeated
 * order, a departure from the middle of the queue, the seating cap per time phase, the score font
 * size at each width edge and the camera rect on a wide screen. Where one frame is enough, the
 * tests call game.finger or engine.frame instead of run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class rules : play {
	[Fact]
	public void prep_takes_only_the_right_stock_inside_the_area () {
		run ("tap start-on");
		visit (customers[0]);
		tokitchen ();
		string right = recipe[0];
		// No recipe in play uses more than one of these three names, so one of them is always
		// wrong for the current order.
		string wrong = new[] { "dosib", "holo", "adams" }.First (s => !recipe.Contains (s));
		Vector3 home = GameObject.Find (right).transform.position;

		// Single frames at the item's own spot: a Moved touch must show the border and an Ended
		// touch must hide it again.
		game.finger (TouchPhase.Moved, home);
		Assert.True (find<SpriteRenderer> ("border").enabled);
		game.finger (TouchPhase.Ended, home);
		Assert.False (find<SpriteRenderer> ("border").enabled);

		// A wrong item dropped in the area must cost 20 and leave its counter at 5.
		run ("drag " + wrong + " 0.2 -0.56");
		Assert.Equal (-20, scores.a);
		Assert.Equal (5, find<tanbacooamount> (wrong).amount);

		// The right item dropped outside the area must take no stock and go back to its counter.
		run ("drag " + right + " 0.2 2");
		Assert.Equal (5, find<tanbacooamount> (right).amount);
		Assert.Equal (home.x, GameObject.Find (right).transform.position.x);

		// With the right item at 0, the drop takes nothing and the coal must give no ready order.
		find<tanbacooamount> (right).amount = 0;
		run ("drag " + right + " 0.2 -0.56", "drag zoghal 0.2 -0.56");
		Assert.Equal (0, find<tanbacooamount> (right).amount);
		Assert.Equal (-20, scores.a);
		Assert.False (keeper.haveghelyan);
	}

	[Fact]
	public void kharid_under_500_does_nothing () {
		run ("tap start-on");
		// 499 is one below the 500 that j07 starts from.
		scores.a = 499;
		run ("tap kharid");
		Assert.Equal (499, scores.a);
		Assert.Equal (5, find<tanbacooamount> ("limo").amount);
	}

	[Fact]
	public void a_finished_recipe_moves_the_next_order_to_the_head_and_serving_it_first_costs_20 () {
		// Two orders are taken, the first customer's due first. After preparing, the other order
		// must move to the head. Serving that customer first must cost 20 and keep the prepared
		// item, and serving the due one after brings a to 80.
		twoorders ();
		GameObject due = customers[0], other = customers[1];
		Assert.Equal (2, panel.orderposition);
		tokitchen ();
		prepare ();
		Assert.Equal (0, other.GetComponent<costumerscript> ().positionorder);
		Assert.Equal (panel.allflavor[other.GetComponent<costumerscript> ().currentorder], panel.flavororder[0]);
		visit (other);
		Assert.Equal (-20, scores.a);
		Assert.True (keeper.haveghelyan);
		run (tap (due), "wait 2");
		Assert.Equal (80, scores.a);
	}

	[Fact]
	public void a_second_adams_order_takes_adams_stock_again () {
		twoorders ();
		GameObject due = customers[0], other = customers[1];
		// Both orders are forced to index 4. Coal alone must not ready the second order, and the
		// adams counter must fall from 5 to 3 over the two preparations.
		due.GetComponent<costumerscript> ().currentorder = other.GetComponent<costumerscript> ().currentorder = 4;
		tokitchen ();
		prepare ();
		visit (due);
		tokitchen ();
		run ("drag zoghal 0.2 -0.56");
		Assert.False (keeper.haveghelyan);
		prepare ();
		Assert.True (keeper.haveghelyan);
		Assert.Equal (3, find<tanbacooamount> ("adams").amount);
	}

	[Fact]
	public void a_leaving_customer_in_the_middle_of_the_queue_renumbers_the_rest () {
		run ("tap start-on");
		// By 38 s three customers sit. Taking the box, oldest and place-2 orders in that order
		// numbers them 0, 1 and 2. When the oldest leaves at 124 s, the others must become 0 and 1
		// and the third texture must move up.
		until (38);
		GameObject oldest = customers[0], box = customers[1], placetwo = customers[2];
		visit (box);
		run (tap (oldest), "wait 2", "tap righttoloc2", "wait 0.3", tap (placetwo), "wait 2");
		Assert.Equal (new[] { 0, 1, 2 }, new[] { box, oldest, placetwo }.Select (g => g.GetComponent<costumerscript> ().positionorder));
		Texture last = panel.flavororder[2];
		until (124);
		Assert.True (oldest == null);
		Assert.Equal (new[] { 0, 1 }, new[] { box, placetwo }.Select (g => g.GetComponent<costumerscript> ().positionorder));
		Assert.Equal (2, panel.orderposition);
		Assert.Equal (new[] { last, null }, new[] { panel.flavororder[1], panel.flavororder[2] });
		Assert.False (spawner.lam_seats[0]);
		Assert.Equal (2, spawner.seatscount);
	}

	[Fact]
	public void each_phase_caps_the_seated () {
		run ("tap start-on");
		// Lives are raised so no departure ends the game within 600 s. Seating is sampled every
		// second, and the highest per phase (before 125 s, before 305 s, after) must be 3, 4 and
		// 6.
		scores.lives = 100;
		int[] most = new int[3];
		while (Time.time < 600) {
			run ("wait 1");
			int phase = Time.time < 125 ? 0 : Time.time < 305 ? 1 : 2;
			most[phase] = System.Math.Max (most[phase], spawner.seatscount);
			Assert.Equal (customers.Length, spawner.seatscount);
		}
		Assert.Equal (new[] { 3, 4, 6 }, most);
	}

	// Each width range's lower edge, the top edge, and below 10 the smaller sizes and a fixed 0.
	[Theory]
	[InlineData (1300, 25, 20)]
	[InlineData (1000, 25, 20)]
	[InlineData (800, 22, 17)]
	[InlineData (670, 20, 14)]
	[InlineData (600, 18, 12)]
	[InlineData (400, 15, 10)]
	[InlineData (250, 10, 7)]
	[InlineData (150, 8, 5)]
	[InlineData (149, 5, 2)]
	public void score_font_size_by_width (int width, int size, int small) {
		GUIText text = find<GUIText> ("score");
		Screen.width = width;
		// At a of 10 the text shows the value. At 9 the expected text has 0 and two spaces before
		// lives.
		scores.a = 10;
		engine.frame ();
		Assert.Equal (size, text.fontSize);
		Assert.Equal ("score : 10 lives : 3", text.text);
		scores.a = 9;
		engine.frame ();
		Assert.Equal (small, text.fontSize);
		Assert.Equal ("score : 0  lives : 3", text.text);
	}

	[Fact]
	public void above_1300_the_font_size_stays () {
		GUIText text = find<GUIText> ("score");
		// Above 1300 the size must not change, so a size of 33 set by hand must survive a frame.
		Screen.width = 1301;
		text.fontSize = 33;
		scores.a = 250;
		engine.frame ();
		Assert.Equal (33, text.fontSize);
		Assert.Equal ("score : 250 lives : 3", text.text);
	}

	[Fact]
	public void a_wide_screen_is_pillarboxed () {
		// 0.762 * 2100 is about 1600 px, and 1600 / 900 is about 1.778. x is about (1 - 0.762) /
		// 2, which centres the picture.
		Screen.width = 2100;
		Screen.height = 900;
		engine.frame ();
		Rect rect = Camera.main.rect;
		Assert.Equal (0.762f, rect.width, 3);
		Assert.Equal (0.119f, rect.x, 3);
		Assert.Equal (1, rect.height);
	}
}
