using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The example's scene on the stand-in's frames, played by its commands. The seed seats the first
// customer (4-lam) at place 1, lam seat 0; the next comes at 22 s to box seat 0, then place 2.
public class play {
	public play () {
		Console.SetError (TextWriter.Null);
		game.build (1280, 720);
		UnityEngine.Random.seed = 8;
		engine.frame ();
	}
	public static void run (params string[] commands) {
		foreach (string c in commands) {
			game.run (c);
		}
	}
	public static void until (float time) { run (FormattableString.Invariant ($"wait {time - Time.time}")); }
	public static T find<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }
	public static score scores { get { return find<score> ("score"); } }
	public static tanbacoo panel { get { return find<tanbacoo> ("more"); } }
	public static touch keeper { get { return Camera.main.GetComponent<touch> (); } }
	public static costumer spawner { get { return Camera.main.GetComponent<costumer> (); } }
	public static GameObject[] customers { get { return GameObject.FindGameObjectsWithTag ("costumer"); } }

	static Dictionary<string, string[]> recipes = new Dictionary<string, string[]> {
		{ "dosib", new[] { "dosib" } }, { "dosibalbalo", new[] { "dosib", "albalo" } }, { "holonana", new[] { "holo", "nana" } },
		{ "limonana", new[] { "limo", "nana" } }, { "adams", new[] { "adams" } }, { "blobery", new[] { "blobery" } } };
	public static string[] recipe { get { return recipes[panel.flavororder[0].name]; } }

	public static string tap (GameObject g) { return FormattableString.Invariant ($"tap {g.transform.position.x} {g.transform.position.y}"); }
	// From the kitchen to place 1, where the customer is taken or served.
	public static void visit (GameObject customer) {
		run ("tap righttoloc1", "wait 0.3", tap (customer), "wait 2");
	}
	// The first customer's order, due first, then the box customer's, both taken at place 1.
	public static void twoorders () {
		run ("tap start-on");
		until (23);
		visit (customers[0]);
		run (tap (customers[1]), "wait 2");
	}
	public static void tokitchen () {
		run ("tap lefttofitchen", "wait 0.3", "tap 0 -2.5", "wait 2");
	}
	public static void prepare () {
		foreach (string item in recipe) {
			run ("drag " + item + " 0.2 -0.56");
		}
		run ("drag zoghal 0.2 -0.56");
	}
}
