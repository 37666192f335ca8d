/*
 * Checks the house and its rooms: doors that load levels, how a carried creature's data moves
 * through PlayerPrefs keys, the throw, hat and face buttons, the counters, the food spawners, the
 * chirps and the doors. Tests set prefs with pref commands or by calling PlayerPrefs directly.
 * They then load a level, usually wait 2 s so the doors work, carry a creature with Carry and
 * click a door. Results are read from Application.loadedLevelName, from the myIdN, cap… and
 * yukkuriCount… keys, and from output, which gathers a line for each level load.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HouseTests : SceneTest {

	// The player carries that child of CreateYukkuri, as a click on it does.
	HouseYMove Carry (int child = 0) {
		// SendMessage calls the child's OnMouseDown handler, and the carried creature is then read
		// back from PlayerMove.yukkuri.
		Find ("CreateYukkuri").transform.GetChild (child).gameObject.SendMessage ("OnMouseDown");
		return Get<PlayerMove> ("Player").yukkuri.GetComponent<HouseYMove> ();
	}

	[Fact]
	public void ADoorWaitsTwoSecondsAfterLoadingButTitleAndHouseLoadAtOnce () {
		// Clicked right after loading, Door5 does nothing and capMyId stays 0.
		Run ("load house", "click HouseYukkuri", "click Door5");
		Assert.Equal ("house", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("capMyId"));
		// Door999 loads NewTitle at once, so output shows only the two loads.
		Run ("click Door999");
		Assert.Equal ("level: house\nlevel: NewTitle\n", output.ToString ().Replace ("\r", ""));
		Run ("load JpRoom", "click Door1000");
		Assert.Equal ("house", Application.loadedLevelName);
	}

	[Fact]
	public void TheCarriedCreatureArrivesOnceInTheJpRoomUnderTheFirstFreeRoomId () {
		// In this worked case myId1 and myId21 are taken. Carrying child 1 through Door5 clears
		// myId1 and takes myId22, because 21 is taken and 22 is the first free id.
		Run ("load house", "pref myId1 1", "pref myId21 21", "wait 2");
		Carry (1);
		Run ("click Door5");
		Assert.Equal ("JpRoom", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("myId1"));
		Assert.Equal (22, PlayerPrefs.GetInt ("myId22"));
		Assert.Equal (1, PlayerPrefs.GetInt ("capMyNumber"));
		Assert.Equal (2f, PlayerPrefs.GetFloat ("capTaichou"));
		Assert.Equal (2, PlayerPrefs.GetInt ("yukkuriCount"));
		// The arriving creature is the fourth child. Its values come from the cap… keys, and
		// capMyId is cleared afterwards.
		HouseYMove arrived = Find ("CreateYukkuri").transform.GetChild (3).GetComponent<HouseYMove> ();
		Assert.Equal (new object[] { 22, 1, 2f, true, 30f, 1 }, new object[] { arrived.myId, arrived.myNumber, arrived.taichou, arrived.kashikoi, arrived.kuufukuTime, arrived.oldHat });
		Assert.Equal (0, PlayerPrefs.GetInt ("capMyId"));
		Run ("load JpRoom");
		// Loading the room again gives three children, so the creature arrives only once.
		Assert.Equal (3, Find ("CreateYukkuri").transform.childCount);
	}

	[Fact]
	public void ACreatureWithoutAnIdReservesAFreeIdOfWhereItGoes () {
		// A creature with no id going through Door5 takes 22 when 21 is taken. Through Door0, with
		// myId1 taken, it takes 2.
		Run ("load house", "pref myId21 21", "wait 2", "click HouseYukkuri", "click Door5");
		Assert.Equal (22, PlayerPrefs.GetInt ("myId22"));
		Run ("load house", "pref myId1 1", "wait 2", "click HouseYukkuri", "click Door0");
		Assert.Equal (2, PlayerPrefs.GetInt ("capMyId"));
		// Here every id from 1 to 80 is taken, yet capMyId still ends up between 1 and 20.
		for (int i = 1; i <= 80; i++) {
			PlayerPrefs.SetInt ("myId" + i, i);
		}
		Run ("load house", "wait 2", "click HouseYukkuri", "click Door0");
		Assert.InRange (PlayerPrefs.GetInt ("capMyId"), 1, 20);
	}

	[Fact]
	public void WithMaxYukkuriAFullRangeGoesOnToTheSecondOne () {
		Run ("load house", "pref maxYukkuri 1");
		// With maxYukkuri set, ids 41 to 60 are all taken, so the KidsRoom door takes id 101 from
		// the second range.
		for (int i = 41; i <= 60; i++) {
			PlayerPrefs.SetInt ("myId" + i, i);
		}
		Run ("load house", "wait 2");
		Carry (1);
		Run ("click Door6");
		Assert.Equal ("KidsRoom", Application.loadedLevelName);
		Assert.Equal (101, PlayerPrefs.GetInt ("myId101"));
		Assert.Equal (1, PlayerPrefs.GetInt ("capKashikoi"));
		Assert.Equal (30f, PlayerPrefs.GetFloat ("capKuufukuTime"));
		Assert.Equal (1, PlayerPrefs.GetInt ("capOldHat"));
	}

	[Fact]
	public void AFullRoomTakesNoCreatureAlong () {
		// A room count of 20 means the room is full, so the door loads JpRoom without taking the
		// creature.
		Run ("load house", "pref yukkuriCountJpRoom 20", "wait 2");
		Carry ();
		Run ("click Door5");
		Assert.Equal ("JpRoom", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("capMyId"));
	}

	[Fact]
	public void TheHallDoorSavesTheRoomsCount () {
		// Leaving KidsRoom through the hall door saves its live count of 3. Carrying one creature
		// out lowers the saved count to 2.
		Run ("load KidsRoom", "wait 2", "click Door1");
		Assert.Equal ("house", Application.loadedLevelName);
		Assert.Equal (3, PlayerPrefs.GetInt ("yukkuriCountKidsRoom"));
		Assert.Equal (0, PlayerPrefs.GetInt ("yukkuriCountJpRoom"));
		Run ("load KidsRoom", "wait 2");
		Carry ();
		Run ("click Door1");
		Assert.Equal (2, PlayerPrefs.GetInt ("yukkuriCountKidsRoom"));
	}

	[Fact]
	public void TheForestDoorSavesTheCreatureAndPicksTheForestByTheHour () {
		Run ("load house", "pref myId2 2", "wait 2");
		Carry (2);
		Run ("click Door0");
		int hour = DateTime.Now.Hour;
		// Hours 4 to 11 give forest, 12 to 17 give forestSunset, and any other hour gives
		// forestNight.
		Assert.Equal (hour >= 4 && hour <= 11 ? "forest" : hour >= 12 && hour <= 17 ? "forestSunset" : "forestNight", Application.loadedLevelName);
		// The carried creature's id moves from myId2 to capMyId.
		Assert.Equal (2, PlayerPrefs.GetInt ("capMyId"));
		Assert.Equal (0, PlayerPrefs.GetInt ("myId2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("capJusei"));
		Assert.Equal (2, PlayerPrefs.GetInt ("yukkuriCount"));
	}

	[Fact]
	public void TheOtherDoorsLoadTheirLevelsAndTheShopRebuildsTheCounts () {
		Run ("load house", "wait 2", "click Door2");
		Assert.Equal ("snowForest", Application.loadedLevelName);
		Run ("load house", "wait 2", "click Door3");
		Assert.Equal ("Restaurant01", Application.loadedLevelName);
		// The shop rebuilds the counts from the myIdN keys. Ids 2, 25 and 45 each add one to a
		// different count, and 90 adds to none of the three.
		Run ("load house", "pref myId2 2", "pref myId25 25", "pref myId45 45", "pref myId90 90", "wait 2", "click Door4");
		Assert.Equal ("YukkuriShop", Application.loadedLevelName);
		Assert.Equal (new[] { 1, 1, 1 }, new[] { "yukkuriCount", "yukkuriCountJpRoom", "yukkuriCountKidsRoom" }.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void ADoorFartherThanTenUnitsDoesNotOpen () {
		// Door2 at z 12 is more than ten units away, so clicking it does nothing.
		Run ("load house", "wait 2", "move Door2 0 1 12", "click Door2");
		Assert.Equal ("house", Application.loadedLevelName);
	}

	[Fact]
	public void ThrowsFlyAlongTheViewReplacingThePreviousOnceEveryHalfSecond () {
		// Two presses in the same step make only one Esa01 clone.
		Run ("load house", "pref voiceMode 1", "wait 0.02", "button ButtonEsa01", "button ButtonEsa01");
		Item1master items = Get<Item1master> ("ItemMaster");
		GameObject first = items.item;
		Assert.Single (All ("Esa01(Clone)"));
		// The throw starts at the camera and flies along z at 10, and the item's scale is 2.
		Assert.Equal (new Vector3 (0, 0, 10), first.GetComponent<Rigidbody> ().velocity);
		Assert.Equal (Find ("MainCamera").transform.position, first.transform.position);
		Assert.Equal (2f, items.scale);
		Assert.True (Get<AudioSource> ("ButtonEsa01").isPlaying);
		// Half a second later a new throw replaces the first one. The ball, kept in item3, flies
		// at 20.
		Run ("wait 0.5", "button ButtonEsa01", "button ButtonBall", "wait 0.02");
		Assert.True (first == null);
		Assert.Single (All ("Esa01(Clone)"));
		Assert.Equal (new Vector3 (0, 0, 20), items.item3.GetComponent<Rigidbody> ().velocity);
		Run ("button ButtonWear", "wait 0.5", "button ButtonWear", "wait 0.02");
		// Two wear throws 0.5 s apart leave a single Okurumi object, and it uses continuous
		// collision detection.
		GameObject[] wear = GameObject.roots.Where (g => g.tag == "Okurumi").ToArray ();
		Assert.Single (wear);
		Assert.StartsWith ("Wear0", wear[0].name);
		Assert.Equal (CollisionDetectionMode.Continuous, wear[0].GetComponent<Rigidbody> ().collisionDetectionMode);
	}

	[Fact]
	public void TheBombButtonIsOnlyInHardModeAndAnOldBombStays () {
		Run ("load house", "wait 0.02");
		// In normal mode neither the bomb button nor the face exists.
		Assert.True (Find ("ButtonBomb") == null);
		Assert.True (Find ("GuiFace") == null);
		Run ("pref hardMode 1", "load house", "button GuiFace", "wait 0.02", "button ButtonBomb");
		BombHouse first = Find ("BombHouse(Clone)").GetComponent<BombHouse> ();
		// A new bomb starts with countDown 3. When a second bomb is thrown, the first one's
		// countDown jumps to between 998 and 999 and it stays, while the new bomb goes after its 3
		// s.
		Assert.Equal (3f, first.countDown);
		Run ("wait 0.5", "button ButtonBomb", "wait 0.02");
		Assert.Equal (2, All ("BombHouse(Clone)").Count ());
		Assert.InRange (first.countDown, 998f, 999f);
		Run ("wait 3.1");
		Assert.Single (All ("BombHouse(Clone)"));
	}

	[Fact]
	public void TheFaceTurnsAngryAndBackAndTheHatShowsOnlyWhileCarryingCalmly () {
		Run ("pref hardMode 1", "pref voiceMode 1", "load house", "wait 0.02");
		Image hatImage = Get<Image> ("GuiHat");
		Assert.False (hatImage.enabled);
		HouseYMove y = Carry ();
		Run ("wait 0.02");
		// The hat image and button turn on only once a creature is carried.
		Assert.True (hatImage.enabled && Get<UnityEngine.UI.Button> ("GuiHat").enabled);
		Run ("button GuiHat");
		Assert.Equal (1, y.oldHat);
		Assert.True (Get<AudioSource> ("GuiHat").isPlaying);
		// Pressing the hat again after 1.1 s sets oldHat back to 0 and stops the sound.
		Run ("wait 1.1", "button GuiHat");
		Assert.Equal (0, y.oldHat);
		Assert.False (Get<AudioSource> ("GuiHat").isPlaying);
		// The angry face hides ButtonBall and GuiHat, shows the bomb and Decopin buttons, and
		// plays a Voice0… clip.
		Run ("button GuiFace");
		GuiFace face = Get<GuiFace> ("GuiFace");
		Assert.True (face.angry);
		Assert.Equal ("Angry", Get<Image> ("GuiFace").sprite.name);
		Assert.True (Find ("ButtonBall") == null && Find ("GuiHat") == null);
		Assert.True (Find ("ButtonBomb") && Find ("ButtonDecopin"));
		Assert.StartsWith ("Voice0", Get<AudioSource> ("GuiFace").clip.name);
		Assert.True (Get<AudioSource> ("GuiFace").isPlaying);
		Run ("button GuiFace", "wait 0.02");
		Assert.False (face.angry);
		Assert.Equal ("Smile", Get<Image> ("GuiFace").sprite.name);
		Assert.True (Find ("ButtonBall") && Find ("GuiHat") && Find ("ButtonBomb") == null && Find ("ButtonDecopin") == null);
	}

	[Fact]
	public void FeedingTurnsTheCarriedCreatureToThePlayerAndEatingRemovesIt () {
		// Feeding and eating with nothing carried change nothing, so three creatures remain.
		Run ("load house", "wait 0.02", "button GuiEsa", "button GuiEat", "wait 0.02");
		Assert.Equal (3, Find ("CreateYukkuri").transform.childCount);
		HouseYMove y = Carry (2);
		Run ("button GuiEsa", "wait 0.02");
		// Feeding sets kuufukuTime to 0 and turns the creature toward the Head object.
		Assert.Equal (0f, y.kuufukuTime);
		Vector3 toHead = (Find ("Head").transform.position - y.transform.position).normalized;
		Assert.Equal (toHead, y.transform.forward);
		Run ("button GuiEat", "wait 0.02");
		Assert.True (y == null);
		Assert.Null (Get<PlayerMove> ("Player").yukkuri);
		Assert.False (Get<PlayerMove> ("Player").catched);
	}

	[Fact]
	public void TheCountersShowTheLiveAndSavedCounts () {
		Run ("pref yukkuriCount 5", "pref yukkuriCountJpRoom 6", "pref yukkuriCountKidsRoom 7", "load house", "wait 0.02");
		// CountLive counts the creatures in the scene; the other counters show the saved prefs,
		// with 20 as the limit.
		Assert.Equal (new[] { "3/20", "5/20", "6/20", "7/20", "5/20" },
			new[] { "CountLive", "CountHall", "CountJpRoom", "CountKidsRoom", "CountSaved" }.Select (n => Get<Text> (n).text));
		// Changing the pref without reloading leaves CountSaved at 5.
		Run ("pref yukkuriCount 8", "wait 0.02");
		Assert.Equal ("5/20", Get<Text> ("CountSaved").text);
		// Setting maxYukkuri raises the shown limit from 20 to 40.
		Run ("pref maxYukkuri 1", "load house", "wait 0.02");
		Assert.Equal ("3/40", Get<Text> ("CountLive").text);
	}

	[Fact]
	public void FoodSpawnersMakeTheirFood () {
		Run ("load house", "wait 0.02");
		Transform auto = Find ("FoodAuto").transform, locked = Find ("FoodLocked").transform, click = Find ("FoodClick").transform;
		// FoodAuto starts with one child and FoodClick with none.
		Assert.Equal (1, auto.childCount);
		Assert.Equal (0, click.childCount);
		GameObject food = locked.GetChild (0).gameObject;
		food.transform.localScale = new Vector3 (5, 5, 5);
		Run ("wait 0.02");
		// The locked food's scale is forced back to 2.
		Assert.Equal (new Vector3 (2, 2, 2), food.transform.localScale);
		// Destroying the locked food brings a new one in its place.
		Run ("destroy Food(Clone)", "wait 0.02");
		Assert.Equal (1, locked.childCount);
		Assert.NotEqual (food, locked.GetChild (0).gameObject);
		// The first click on FoodClick makes food and the second removes it.
		Run ("click FoodClick");
		Assert.Equal (1, click.childCount);
		Run ("click FoodClick", "wait 0.02");
		Assert.Equal (0, click.childCount);
	}

	[Fact]
	public void DangoChirpAtTheirPitchNeverOverAChirpStillPlaying () {
		Run ("load house");
		AudioSource[] chirps = All ("Dango").Select (g => g.GetComponent<AudioSource> ()).ToArray ();
		int[] playing = new int[chirps.Length];
		int heard = 0;
		// This runs for 500 steps of 0.02 s, or 10 s. playing[j] counts the steps in a row that
		// chirp j has been playing. For example, 61 steps × 0.02 s = 1.22 s, which covers the 1.2
		// s clip plus a step.
		for (int i = 0; i < 500; i++) {
			Run ("wait 0.02");
			for (int j = 0; j < chirps.Length; j++) {
				playing[j] = chirps[j].isPlaying ? playing[j] + 1 : 0;
				if (playing[j] > 0) {
					heard++;
					Assert.Equal (chirps[j].clip.name == "Chirp01" ? 2.5f : 3f, chirps[j].pitch);
					// A 3 s clip at pitch 2.5 plays 1.2 s; one restarted before its end would play
					// on for longer.
					Assert.InRange (playing[j], 1, 61);
				}
			}
		}
		Assert.True (heard > 0);
	}

	[Fact]
	public void TheDoorSwingsWhileTouchedAndSnapsBack () {
		Run ("load house", "wait 0.02");
		Transform door = Find ("Door").transform;
		Assert.Equal (Quaternion.Euler (0, 90, 0).y, door.rotation.y, 4);
		// The door turned to 0 stays there while the player touches it and for 1.4 s after the
		// player leaves. Within another 0.2 s it snaps back to 90°.
		Run ("turn Door 0 0 0", "move Player 6 1 0", "wait 1", "move Player 0 1 0", "wait 1.4");
		Assert.Equal (0f, door.rotation.y);
		Run ("wait 0.2");
		Assert.Equal (Quaternion.Euler (0, 90, 0).y, door.rotation.y, 4);
	}

	[Fact]
	public void TheVerandaDoorSlidesSavesItsStateAndRestoresIt () {
		// The handles slide BerandaR to x -6 and BerandaL to x 6 and save berandaR as 1. A trip to
		// JpRoom and back restores that position.
		Run ("load house", "wait 0.02", "click BerandaHandleR", "click BerandaHandleL");
		Assert.Equal (-6f, Find ("BerandaR").transform.position.x);
		Assert.Equal (6f, Find ("BerandaL").transform.position.x);
		Assert.Equal (1, PlayerPrefs.GetInt ("berandaR"));
		Run ("load JpRoom", "click Door1000");
		Assert.Equal (-6f, Find ("BerandaR").transform.position.x);
		// Clicking the right handle again slides the door back to -2 and saves 0.
		Run ("click BerandaHandleR");
		Assert.Equal (-2f, Find ("BerandaR").transform.position.x);
		Assert.Equal (0, PlayerPrefs.GetInt ("berandaR"));
		// With the door moved to z 20, a click leaves berandaR at 0.
		Run ("move BerandaR -2 1 20", "click BerandaHandleR");
		Assert.Equal (0, PlayerPrefs.GetInt ("berandaR"));
	}
}
