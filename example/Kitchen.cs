// The kitchen scene ("Restaurant01", the level GuiDoor's door 3 loads).
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// Builds the kitchen: camera, ground and way back, then the pot and fires, the switch, foods,
	/// fork and dish, and the cooks with their drops.
	/// </summary>
	static void Kitchen () {
		// zPos repeats the camera's z of -50.
		Camera (0, 30, -50).AddComponent<CameraMove> ().zPos = -50f;
		Box (Obj ("Ground"), 60, 1, 60, layer: groundLayer);
		// The way back to the house, beside the camera, and the player GuiDoor looks up.
		Obj ("Player", tag: "Player");
		GameObject door = Obj ("Door1", -5, 30, -45);
		GuiDoor back = door.AddComponent<GuiDoor> ();
		back.myNumber = 1;
		back.thisIsRestaurant = true;
		Box (door, 0.5f, 2, 0.5f);

		// The pot's water, with the stove beside it and the fires beneath.
		GameObject konro = Obj ("Konro", 15, 0, 8);
		konro.AddComponent<Konro> ();
		Box (konro);
		GameObject pot = Obj ("Pot", 15, 5, 0);
		// Scaled 4 by 4 by 1, so its unit box spans 4 by 4 by 1, y 3 to 7.
		pot.transform.localScale = new Vector3 (4, 4, 1);
		pot.AddComponent<WaterColor> ().konroObj = konro;
		WaterOfuro ofuro = pot.AddComponent<WaterOfuro> ();
		ofuro.cooking = true;
		ofuro.maxSuii = 1.5f;
		pot.AddComponent<Renderer> ().material = Mat ("Water", 0.25f, 0.25f, 0.75f);
		Box (pot, trigger: true);
		var fires = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The first overlaps the pot's bottom, the others stand under the other burners.
			fires[i] = Obj ("Fire0" + (i + 1), 15 - 15 * i, 3f, 0, tag: "FlyPanFire");
			Box (fires[i], 2, 1, 1, trigger: true);
			// Inactive templates; FireSwitch instantiates copies of them when clicked.
			fires[i].SetActive (false);
		}
		GameObject fireSwitch = Obj ("FireSwitch", -10, 5, -20);
		FireSwitch switcher = fireSwitch.AddComponent<FireSwitch> ();
		switcher.fireObj01 = fires[0];
		switcher.fireObj02 = fires[1];
		switcher.fireObj03 = fires[2];
		switcher.torchObj = Prefab ("Torch");
		string[] foods = { "PotatoSingle", "Lettuce", "Meat" };
		for (int i = 0; i < foods.Length; i++) {
			GameObject food = Prefab (foods[i], "Food3");
			// Numbers by order: PotatoSingle 1, Lettuce 2, Meat 3.
			food.AddComponent<Cooking> ().materialNumber = i + 1;
			Box (food);
			// The prefab stays as the template; one copy is placed at x 22, 24 and 26, y 5.
			Object.Instantiate (food, new Vector3 (22 + 2 * i, 5, 0), Quaternion.identity);
		}
		Box (Obj ("Mizu", 22, 10, 0, tag: "Mizu"));

		GameObject fork = Obj ("Fork", 0, 10, -100, tag: "Fork");
		fork.AddComponent<Fork> ();
		GameObject dish = Obj ("Dish00", 0, 0, -80);
		GameObject guiDish = Obj ("GuiDish", 10, 30, -40, tag: "GuiDish");
		Dish dinner = guiDish.AddComponent<Dish> ();
		Audio (guiDish);
		dinner.forkObj = fork;
		dinner.switchobj = fireSwitch;
		dinner.dish = dish;
		dinner.parentReimu = Obj ("ParentReimu");
		dinner.parentMarisa = Obj ("ParentMarisa");
		dinner.parentAlice = Obj ("ParentAlice");
		// Indexed like kinds, so drop n below gets kind n's parent.
		GameObject[] parents = { dinner.parentReimu, dinner.parentMarisa, dinner.parentAlice };

		GameObject naki = Sound ("Naki"), himei = Sound ("Himei"), forkSound = Sound ("ForkSound");
		GameObject shit = Prefab ("Shit");
		shit.AddComponent<DestroyShit> ();
		// Five eat sounds, one for each eatSound field of every cook.
		GameObject[] eatSounds = { Sound ("EatSound01"), Sound ("EatSound02"), Sound ("EatSound03"), Sound ("EatSound04"), Sound ("EatSound05") };
		var cooks = new GameObject[3];
		for (int n = 0; n < 3; n++) {
			GameObject c = cooks[n] = Prefab ("Cook" + kinds[n], "Yukkuri");
			YukkuriMoveCook y = c.AddComponent<YukkuriMoveCook> ();
			y.mynumber = n;
			y.otherMaterials = new[] { Mat ("Nama"), Mat ("Yaki1", 1, 0.9f, 0.7f), Mat ("Yaki2", 0.9f, 0.7f, 0.4f), Mat ("Yaki3", 0.7f, 0.4f, 0.2f), Mat ("Yaki4", 0.3f, 0.2f, 0.1f) };
			y.eatSound01 = eatSounds[0];
			y.eatSound02 = eatSounds[1];
			y.eatSound03 = eatSounds[2];
			y.eatSound04 = eatSounds[3];
			y.eatSound05 = eatSounds[4];
			y.forkSound = forkSound;
			y.nakiSound = naki;
			y.shitObj = shit;
			y.clip01 = Clip ("Mushi");
			y.clip02 = Clip ("Shaberu");
			Serialized (y, "whatIsGround", (LayerMask)(1 << groundLayer));
			c.AddComponent<DropStopperCook> ();
			Body (c, y.otherMaterials[0]);
		}
		for (int n = 0; n < 3; n++) {
			// Drops at x -10, 0 and 10, height 45, one per kind, each with that kind's parent and
			// cook prefab.
			DropCook drop = Obj ("Drop" + kinds[n], -10 + 10 * n, 45, 0).AddComponent<DropCook> ();
			drop.myNumber = n;
			drop.reimuParent = parents[n];
			drop.reimuObj = cooks[n];
			drop.himeiObj = himei;
		}
		// DropFree uses Reimu's parent and cook, like drop 0.
		DropCook2 free = Obj ("DropFree", 20, 45, 0).AddComponent<DropCook2> ();
		free.reimuParent = parents[0];
		free.reimuObj = cooks[0];
		free.himeiObj = himei;
		// Watches Reimu's parent object.
		Obj ("FewYukkuri").AddComponent<DestroyByYukkuriCounter> ().yukkuriParent = parents[0];
	}
}
