/*
 * Checks the kitchen level, Restaurant01: dropping creatures by stock, the fire and how it cooks
 * them, the dinner with the fork, and the pot water whose colour and wave height change. Tests
 * click the switches and drops, move food or creatures into the pot or the fall zone with move
 * commands, then wait and read the materials, animator and component fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests : SceneTest {

	[Fact]
	public void EachDropUsesUpItsStockAndSpawnsItsKind () {
		// Stocks come from prefs named after each parent: Reimu has 1, Alice has 2, and Marisa has
		// none. The second Reimu drop and the Marisa drop spawn nothing, and each drop that works
		// takes one from its stock.
		Run ("load Restaurant01", "pref ParentReimu 1", "pref ParentAlice 2", "click DropReimu", "click DropReimu", "click DropMarisa", "click DropAlice");
		Assert.Equal (1, Find ("ParentReimu").transform.childCount);
		Assert.Equal (0, Find ("ParentMarisa").transform.childCount);
		Assert.Equal (1, Find ("ParentAlice").transform.childCount);
		Assert.Equal ("CookAlice(Clone)", Find ("ParentAlice").transform.GetChild (0).name);
		Assert.Equal (0, PlayerPrefs.GetInt ("ParentReimu"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ParentAlice"));
		YukkuriMoveCook y = Find ("ParentReimu").transform.GetChild (0).GetComponent<YukkuriMoveCook> ();
		// A kitchen creature's taichou lies between 0.5 and 4, and its scale is the same.
		Assert.InRange (y.taichou, 0.5f, 4f);
		Assert.Equal (y.taichou, y.transform.localScale.x);
	}

	[Fact]
	public void TheFreeDropSpawnsAtMostTwentyAndNotDuringDinner () {
		// The first GuiDish click starts dinner, and a drop during dinner is refused. The second
		// click ends dinner, and 22 drops stop at 20.
		Run ("load Restaurant01", "wait 0.02", "click GuiDish", "click DropFree");
		Assert.Equal (0, Find ("ParentReimu").transform.childCount);
		Run ("click GuiDish");
		for (int i = 0; i < 22; i++) {
			Run ("click DropFree");
		}
		Assert.Equal (20, Find ("ParentReimu").transform.childCount);
	}

	[Fact]
	public void AFallenCreatureGoesBackUpOrOntoTheDish () {
		// A creature put at y 1 is brought back to a height of 35 to 40.
		Run ("load Restaurant01", "click DropFree", "wait 0.02", "move CookReimu(Clone) 0 1 0", "wait 0.02");
		Assert.InRange (Find ("CookReimu(Clone)").transform.position.y, 35f, 40f);
		// During dinner a fallen creature goes onto the dish instead: y 16 to 24 and z -84 to -76.
		Run ("click GuiDish", "wait 0.04", "move CookReimu(Clone) 0 1 0", "wait 0.02");
		Vector3 at = Find ("CookReimu(Clone)").transform.position;
		Assert.InRange (at.y, 16f, 24f);
		Assert.InRange (at.z, -84f, -76f);
	}

	[Fact]
	public void TheFireCooksTheCreaturesThroughTheirDonenessAndTiresThem () {
		Run ("load Restaurant01", "click DropFree", "wait 0.02", "click FireSwitch", "wait 1");
		FireSwitch fire = Get<FireSwitch> ("FireSwitch");
		Assert.InRange (fire.fireTime, 0.9f, 1.1f);
		// Three FlyPanFire objects are active while the fire burns.
		Assert.Equal (3, GameObject.roots.Count (g => g.tag == "FlyPanFire" && g.activeSelf));
		GameObject creature = Find ("CookReimu(Clone)");
		Renderer skin = creature.transform.Find ("Yukkuri01").Find ("Sphere01").GetComponent<Renderer> ();
		Animator animator = creature.transform.Find ("Yukkuri01").GetComponent<Animator> ();
		var stages = new List<string> { skin.material.name };
		bool cried = false;
		// Over 100 s a new material is recorded only when it changes, so stages lists the doneness
		// steps in order without repeats.
		for (int i = 0; i < 100; i++) {
			Run ("wait 1");
			if (skin.material.name != stages.Last ()) {
				stages.Add (skin.material.name);
			}
			cried |= All ("Naki(Clone)").Any ();
		}
		Assert.Equal (new[] { "Nama", "Yaki1", "Yaki2", "Yaki3", "Yaki4" }, stages);
		Assert.True (cried);
		// By this time the tired creature's animator runs at 0.2.
		Assert.Equal (0.2f, animator.speed);
		Run ("click FireSwitch", "wait 0.02");
		Assert.True (fire.torch == null);
		// Turning the fire off removes the torch, and fireTime then drops by about 1 each second.
		float heat = fire.fireTime;
		Run ("wait 1");
		Assert.Equal (heat - 1f, fire.fireTime, 1);
	}

	[Fact]
	public void AsTheFireDiesDownATiredCreatureLiesDown () {
		// After 21 s of fire and then the fire turned off, actionType lies between 3 and 14.
		// Twelve seconds later it is 17.
		Run ("load Restaurant01", "click DropFree", "wait 0.02", "click FireSwitch", "wait 21", "click FireSwitch");
		YukkuriMoveCook y = Find ("CookReimu(Clone)").GetComponent<YukkuriMoveCook> ();
		Assert.InRange (y.actionType, 3, 14);
		Run ("wait 12");
		Assert.Equal (17, y.actionType);
	}

	[Fact]
	public void AtDinnerACreatureClickedIsForkedAndEaten () {
		// Starting dinner moves the camera and its zPos to -120, turns the fire off, and puts the
		// creature on Dish00.
		Run ("load Restaurant01", "click DropFree", "click FireSwitch", "wait 0.1", "click GuiDish", "wait 0.04");
		Assert.True (Get<Fork> ("Fork").eat);
		Assert.Equal (-120f, Find ("MainCamera").transform.position.z);
		Assert.Equal (-120f, Get<CameraMove> ("MainCamera").zPos);
		Assert.Equal (0f, Get<FireSwitch> ("FireSwitch").fireTime);
		Assert.DoesNotContain (GameObject.roots, g => g.tag == "FlyPanFire" && g.activeSelf);
		GameObject creature = Find ("CookReimu(Clone)");
		Assert.Equal ("Dish00", creature.transform.parent.name);
		Run ("click CookReimu(Clone)");
		Assert.Equal (creature, Get<Fork> ("Fork").Yukkuri);
		Assert.Single (All ("ForkSound(Clone)"));
		// Clicking the dish moves the fork, holding the creature, to (0, 10, -90), and a second
		// later the creature has been eaten.
		Run ("wait 0.6", "click Dish00", "wait 0.04");
		Assert.Equal (new Vector3 (0, 10, -90), Find ("Fork").transform.position);
		Assert.Equal (Find ("Fork").transform.position, creature.transform.position);
		Run ("wait 1");
		Assert.True (creature == null);
		Assert.Single (All ("EatSound01(Clone)"));
		// Clicking GuiDish again ends dinner and moves the camera back to z -50.
		Run ("click GuiDish");
		Assert.False (Get<Fork> ("Fork").eat);
		Assert.Equal (-50f, Find ("MainCamera").transform.position.z);
	}

	[Fact]
	public void FoodInThePotTintsTheWaterOnlyWithTheStoveOn () {
		// Potato in the pot at x 15 leaves red at 0.25 while the stove is off.
		Run ("load Restaurant01", "move PotatoSingle(Clone) 15 5 0", "wait 0.1");
		Material water = Get<Renderer> ("Pot").material;
		Assert.Equal (0.25f, water.color.r);
		Run ("click Konro", "wait 0.1");
		Color c = water.color;
		// k is the number of 0.01 steps on red. Green rises by 0.02 and blue falls by 0.01 for
		// each step. For example, k = 5 gives r 0.30, g 0.35 and b 0.70.
		float k = (c.r - 0.25f) / 0.01f;
		Assert.True (k >= 4, "steps " + k);
		Assert.Equal (0.25f + 0.02f * k, c.g, 3);
		Assert.Equal (0.75f - 0.01f * k, c.b, 3);
		// With lettuce in the pot, each step takes 0.01 from red and adds 0.01 to green. Meat
		// takes 0.01 from both blue and red.
		Run ("move PotatoSingle(Clone) 30 5 0", "move Lettuce(Clone) 15 5 0", "wait 0.02");
		c = water.color;
		Run ("wait 0.02");
		Assert.Equal (c.r - 0.01f, water.color.r, 4);
		Assert.Equal (c.g + 0.01f, water.color.g, 4);
		Run ("move Lettuce(Clone) 30 5 0", "move Meat(Clone) 15 5 0", "wait 0.02");
		c = water.color;
		Run ("wait 0.02");
		Assert.Equal (c.b - 0.01f, water.color.b, 4);
		Assert.Equal (c.r - 0.01f, water.color.r, 4);
	}

	[Fact]
	public void TheWaterRipplesBoilsDownAndIsToppedUpByADrop () {
		Run ("load Restaurant01", "wait 0.5");
		Transform pot = Find ("Pot").transform;
		WaterOfuro ofuro = pot.GetComponent<WaterOfuro> ();
		float crest = ofuro.maxWave, z = pot.localScale.z;
		Run ("wait 0.1");
		// The ripple changes the pot's z scale by 0.01 within 0.1 s.
		Assert.Equal (0.01f, System.Math.Abs (pot.localScale.z - z), 3);
		Run ("wait 1");
		Assert.Equal (crest, ofuro.maxWave);
		Run ("click FireSwitch", "wait 2.02");
		// Two seconds of fire lower maxWave by between 0.044 and 0.051.
		Assert.InRange (crest - ofuro.maxWave, 0.044f, 0.051f);
		crest = ofuro.maxWave;
		Get<Renderer> ("Pot").material.color = new Color (0.5f, 0.1f, 0.75f);
		// Dropping Mizu removes it, raises maxWave by 0.01, and shifts the colour by 0.01: red
		// down, green and blue up.
		Run ("move Mizu 15 5 0", "wait 0.02");
		Assert.True (Find ("Mizu") == null);
		Assert.Equal (crest + 0.01f, ofuro.maxWave, 4);
		Color c = Get<Renderer> ("Pot").material.color;
		Assert.Equal (new[] { 0.49f, 0.11f, 0.76f }, new[] { c.r, c.g, c.b }, new FloatClose ());
		Run ("wait 9.5");
		Assert.Equal (crest + 0.01f, ofuro.maxWave, 4);
		// After 80 s more, maxWave has reached minWaveLimit and the colour is back to 0.25, 0.25,
		// 0.75.
		Run ("wait 80");
		Assert.Equal (ofuro.minWaveLimit, ofuro.maxWave);
		c = Get<Renderer> ("Pot").material.color;
		Assert.Equal (new[] { 0.25f, 0.25f, 0.75f }, new[] { c.r, c.g, c.b });
	}

	/// <summary>
	/// Floats match within 1e-4. GetHashCode gives the same value for every float, so any two
	/// floats that count as close never get different hashes.
	/// </summary>
	class FloatClose : IEqualityComparer<float> {
		public bool Equals (float a, float b) => System.Math.Abs (a - b) < 1e-4f;
		public int GetHashCode (float f) => 0;
	}
}
