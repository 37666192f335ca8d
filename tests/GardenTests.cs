/*
 * Checks how garden creatures behave: dropping them, falling, eating cake, burning, hopping,
 * drowning, being flicked, crying, leaving droppings and offspring, and dying. Tests create
 * creatures with Drop clicks and then set YukkuriMove fields directly, such as taichou,
 * actionType, jumyou and namidaTime, to reach a state quickly. After that they wait whole steps
 * and check the fields and objects that result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GardenTests : SceneTest {

	[Fact]
	public void DropMakesAScreamAndAReimuOfRandomSizeAtMostThree () {
		// Four drops give only three creatures and three screams, so the fourth drop is refused.
		Run ("load garden", "click Drop", "click Drop", "click Drop", "click Drop");
		Transform parent = Find ("ParentReimu").transform;
		Assert.Equal (3, parent.childCount);
		Assert.Equal (3, All ("Himei(Clone)").Count ());
		for (int i = 0; i < 3; i++) {
			YukkuriMove y = parent.GetChild (i).GetComponent<YukkuriMove> ();
			Assert.InRange (y.taichou, 0.5f, 2.5f);
			// Each creature's scale is the same as its taichou, which lies between 0.5 and 2.5.
			Assert.Equal (y.taichou, y.transform.localScale.x);
		}
	}

	[Fact]
	public void ACreatureBelowThreeReturnsToFortyOrAboveTheHand () {
		Run ("load garden", "click Drop", "click Drop", "wait 0.02");
		GameObject free = Find ("ParentReimu").transform.GetChild (0).gameObject;
		GameObject held = Find ("ParentReimu").transform.GetChild (1).gameObject;
		held.GetComponent<YukkuriMove> ().captured = true;
		// Both creatures are put below y 3. The free one is reset to y 40, and the captured one is
		// put 2 units above HandL.
		free.transform.position = new Vector3 (0, 1, 0);
		held.transform.position = new Vector3 (5, 2, 5);
		Run ("wait 0.02");
		Assert.Equal (40f, free.transform.position.y);
		Assert.Equal (Find ("HandL").transform.position + new Vector3 (0, 2, 0), held.transform.position);
	}

	[Fact]
	public void ACreatureTurnsToTheCakeAndBitesIt () {
		Run ("load garden", "click Drop", "click GuiCake", "click GuiCake", "wait 0.02");
		// Two cake clicks still leave exactly one Cake0… clone.
		Assert.Single (GameObject.roots, g => g.name.StartsWith ("Cake0") && g.name.EndsWith ("(Clone)"));
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		Esa esa = Get<Esa> ("GuiCake");
		int kuufuku = y.kuufuku;
		float taichou = y.taichou, scale = esa.scale;
		// With the cake 2 units along +x, turning to face it gives forward.x above 0.5.
		esa.esa.transform.position = y.transform.position + new Vector3 (2, 0, 0);
		Run ("wait 0.6");
		Assert.Equal (19, y.actionType);
		Assert.True (y.transform.forward.x > 0.5f);
		// One bite raises kuufuku by 1 and taichou by 0.01, and lowers the cake's scale by 0.1.
		Assert.Equal (kuufuku + 1, y.kuufuku);
		Assert.Equal (taichou + 0.01f, y.taichou, 4);
		Assert.Equal (scale - 0.1f, esa.scale, 4);
		Assert.Single (All ("EatSound(Clone)"));
	}

	[Fact]
	public void TheCakeShrinksEveryFiveSecondsAndGoesAtZero () {
		Run ("load garden", "click GuiCake", "wait 0.02");
		Esa esa = Get<Esa> ("GuiCake");
		float scale = esa.scale;
		Run ("wait 5.1");
		// After 5.1 s the cake has shrunk once by 0.1, and forcing its scale to 0 removes it
		// within 0.04 s.
		Assert.Equal (scale - 0.1f, esa.esa.transform.localScale.x, 4);
		esa.scale = 0f;
		Run ("wait 0.04");
		Assert.True (esa.esa == null);
	}

	[Fact]
	public void ABombSetsACreatureOrACakeBurningAndGoesAfterTwoSeconds () {
		// Two bomb clicks give only one child under BombParent, so TorchCount is 1.
		Run ("load garden", "click Drop", "click GuiCake", "click Bomb", "click Bomb", "wait 0.02");
		Transform bombs = Find ("BombParent").transform;
		Assert.Equal (1, bombs.childCount);
		Vector3 at = bombs.GetChild (0).position;
		// The bomb starts at height 40 and at an x within ±25.
		Assert.Equal (40f, at.y);
		Assert.InRange (at.x, -25f, 25f);
		Assert.Equal (1, Get<TorchCount> ("BombParent").count);
		GameObject creature = Find ("Reimu(Clone)");
		bombs.GetChild (0).position = creature.transform.position;
		Run ("wait 0.04");
		YukkuriMove y = creature.GetComponent<YukkuriMove> ();
		Assert.True (y.burning);
		Assert.Single (All ("BombTorch(Clone)"));
		Assert.NotNull (creature.transform.Find ("BombTorch(Clone)"));
		// Burning sets actionType to 6 or above and namidaTime to 9 or above.
		Assert.True (y.actionType >= 6);
		Assert.True (y.namidaTime >= 9f);
		GameObject cake = Get<Esa> ("GuiCake").esa;
		bombs.GetChild (0).position = cake.transform.position;
		Run ("wait 0.04");
		Assert.NotNull (cake.transform.Find ("BombTorch(Clone)"));
		// Two seconds later the bomb is gone and TorchCount is back to 0.
		Run ("wait 2");
		Assert.Equal (0, bombs.childCount);
		Assert.Equal (0, Get<TorchCount> ("BombParent").count);
	}

	[Fact]
	public void OnTheGroundACreatureHopsAndChatters () {
		Run ("load garden", "click Drop", "wait 0.02");
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		y.taichou = 1.5f;
		bool hopped = false, chattered = false;
		Run ("move Reimu(Clone) 0 3.5 0");
		// This polls for up to 500 steps of 0.02 s, or 10 s, and stops once both a hop and a
		// chatter have been seen. At every step the creature must have exactly one grounded entry.
		for (int i = 0; i < 500 && !(hopped && chattered); i++) {
			Run ("wait 0.02");
			Assert.Single (y.grounded);
			// A hop shows as an upward velocity of exactly 5.
			hopped |= y.GetComponent<Rigidbody> ().velocity.y == 5f;
			chattered |= y.GetComponent<AudioSource> ().clip == y.clip01 || y.GetComponent<AudioSource> ().clip == y.clip02;
		}
		Assert.True (hopped && chattered);
		Assert.Equal (3.5f, y.transform.position.y);
	}

	[Fact]
	public void InTheWaterACreatureSplashesTiresAndDrowns () {
		// At z 35 the creature is in the water. One second later it is pushed up at speed 10, has
		// made at least two WaterSound clones and some crying, and is still under ParentReimu.
		Run ("load garden", "click Drop", "wait 0.02", "move Reimu(Clone) 0 3.5 35", "wait 1");
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		Assert.Equal (new Vector3 (0, 3.5f, 35), y.transform.position);
		Assert.Equal (10f, y.GetComponent<Rigidbody> ().velocity.y);
		Assert.True (All ("WaterSound(Clone)").Count () >= 2);
		Assert.NotEmpty (All ("Naki(Clone)"));
		Assert.Equal (Find ("ParentReimu").transform, y.transform.parent);
		// Ten seconds on land clear the tiredness of the first second in the water.
		Run ("move Reimu(Clone) 0 3.5 0", "wait 10.1", "move Reimu(Clone) 0 3.5 35", "wait 19.5");
		// After 19.5 s back in the water jumyou is not yet 60. One second later it is 60,
		// actionType is 17, and the creature has left its parent.
		Assert.NotEqual (60f, y.jumyou);
		Run ("wait 1");
		Assert.Equal (60f, y.jumyou);
		Assert.Equal (17, y.actionType);
		Assert.Null (y.transform.parent);
	}

	[Fact]
	public void TheFingerFlicksOnlyInActionOneAndLongFlicksKill () {
		// Touching the creature before GuiHand is selected does not set gyakutaiSareta.
		Run ("load garden", "click Drop", "wait 0.02", "move Finger 0.2 20 -4.1", "wait 0.02");
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		Assert.False (y.gyakutaiSareta);
		// With Hand actionType 1, a touch flicks the creature: it gets actionType 20, namidaTime
		// close to 30, and a velocity that goes left and up.
		Run ("move Finger 30 5 -30", "click GuiHand", "wait 0.02", "move Finger 0.2 20 -4.1", "wait 0.02");
		Assert.Equal (1, Get<Hand> ("GuiHand").actionType);
		Assert.True (y.gyakutaiSareta);
		Assert.Equal (20, y.actionType);
		Assert.InRange (y.namidaTime, 29.9f, 30f);
		Vector3 v = y.GetComponent<Rigidbody> ().velocity;
		Assert.True (v.x < 0 && v.y > 0);
		Assert.Equal (0f, y.jumyou);
		// After the finger stays away for ten seconds, the next touch sets jumyou to 60.
		Run ("move Finger 30 5 -30", "wait 10", "move Finger 0.2 20 -4.1", "wait 0.02");
		Assert.Equal (60f, y.jumyou);
		Run ("click GuiHand", "wait 0.02");
		// Clicking GuiHand again resets deathFingerTime to 0.
		Assert.Equal (0f, Get<Hand> ("GuiHand").deathFingerTime);
	}

	[Fact]
	public void ACreatureCriesSleepsAndDropsAndLeavesOffspring () {
		Run ("load garden", "click Drop", "wait 0.02");
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		y.namidaTime = 30f;
		bool cried = false;
		// This polls for at most 14 half-second steps, or 7 s, until a Naki clone appears.
		for (int i = 0; i < 14 && !cried; i++) {
			Run ("wait 0.5");
			cried = All ("Naki(Clone)").Any ();
		}
		Assert.True (cried);
		y.namidaTime = 0f;
		y.taichou = 2.5f;
		// Forcing the drop state six times leaves Shit clones and one offspring, so the two
		// parents hold two creatures in total.
		for (int i = 0; i < 6; i++) {
			y.actionType = 16;
			y.nowActionTime = 9f;
			Run ("wait 0.02");
		}
		Assert.NotEmpty (All ("Shit(Clone)"));
		Assert.Equal (2, Find ("ParentReimu").transform.childCount + Find ("ParentMarisa").transform.childCount);
		// Once sleepTime is past 181, a creature in actionType 0 moves to 17 within one step.
		y.sleepTime = 181f;
		y.actionType = 0;
		Run ("wait 0.02");
		Assert.Equal (17, y.actionType);
	}

	[Fact]
	public void ADyingCreatureShrinksIntoAFlower () {
		Run ("load garden", "click Drop", "wait 0.02");
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		y.jumyou = 60f;
		float taichou = y.taichou;
		Run ("wait 3.1");
		// With jumyou at 60, taichou falls by 0.04 over 3.1 s, and by 200 s later the creature has
		// become one flower under ParentFlowerReimu.
		Assert.Equal (taichou - 0.04f, y.taichou, 4);
		Run ("wait 200");
		Assert.True (y == null);
		Assert.Equal (1, Find ("ParentFlowerReimu").transform.childCount);
	}
}
