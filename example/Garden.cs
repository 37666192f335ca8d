// The garden scene ("garden").
using UnityEngine;

public static partial class Scenes {

	static readonly string[] kinds = { "Reimu", "Marisa", "Alice" };

	/// <summary>
	/// Builds the garden in dependency order: the parent roots first, then the sound and effect
	/// prefabs, then three creatures wired to them, and then the drop, cakes, bomb, hand and
	/// one-off objects that refer back to these.
	/// </summary>
	static void Garden () {
		GameObject cam = Camera (0, 30, -40);
		// The camera's own source is muted; the AudioSource setter keeps volume within 0 to 1.
		Audio (cam).volume = 0f;
		Music music = cam.AddComponent<Music> ();
		// Clips of 3, 4 and 5 seconds at 44100 samples a second, e.g. Music04 has 220500 samples.
		music.music02 = Clip ("Music02", 3);
		music.music03 = Clip ("Music03", 4);
		music.music04 = Clip ("Music04", 5);
		// The ground's top and the water stand above y = 3, below which DropStopper sends
		// everything back up.
		Box (Obj ("Ground", 0, 2.5f, 0), 60, 1, 60, layer: groundLayer);
		// The water is a trigger box, 60 by 2 by 10, on waterLayer, centered at z 35.
		GameObject water = Obj ("Water", 0, 3, 35, tag: "Water");
		Audio (water);
		Box (water, 60, 2, 10, true, waterLayer);
		// Drop finds "ParentReimu" by name further down, so these roots must exist before that
		// lookup.
		foreach (string kind in kinds) {
			Obj ("Parent" + kind);
			Obj ("ParentFlower" + kind);
		}
		Obj ("HandL", 0, 10, -20);

		GameObject naki = Sound ("Naki"), eat = Sound ("EatSound"), himei = Sound ("Himei");
		GameObject waterSound = Prefab ("WaterSound");
		Audio (waterSound, Clip ("WaterSound", 3));
		// Only WaterSound gets randomKill set; WaterSound00 keeps the default.
		waterSound.AddComponent<DestroyWater> ().randomKill = true;
		GameObject waterSound00 = Prefab ("WaterSound00");
		Audio (waterSound00);
		waterSound00.AddComponent<DestroyWater> ();
		GameObject shit = Prefab ("Shit");
		shit.AddComponent<DestroyShit> ();

		// Kept in an array so the second loop can link each creature to another once all three
		// exist.
		var creatures = new YukkuriMove[3];
		for (int n = 0; n < 3; n++) {
			GameObject c = Prefab (kinds[n], "Yukkuri");
			YukkuriMove y = creatures[n] = c.AddComponent<YukkuriMove> ();
			y.mynumber = n;
			// Index 0 "Normal" is white; Body gives the renderer a copy of that entry as the
			// starting skin.
			y.otherMaterials = new[] { Mat ("Normal"), Mat ("Naki", 0.8f, 0.8f, 1), Mat ("Shinu", 0.5f, 0.5f, 0.5f), Mat ("Shiawase", 1, 0.8f, 0.8f) };
			y.eatSoundObj = eat;
			y.nakiSoundObj = naki;
			y.waterSoundObj00 = waterSound00;
			y.waterSoundObj = waterSound;
			y.myFlowerObj = Prefab ("Flower" + kinds[n]);
			y.shitObj = shit;
			y.clip01 = Clip ("Mushi");
			y.clip02 = Clip ("Shaberu");
			y.clip03 = Clip ("Obieru");
			// Each mask holds one layer's bit, e.g. groundLayer 8 gives 256.
			Serialized (y, "whatIsGround", (LayerMask)(1 << groundLayer));
			Serialized (y, "whatIsWater", (LayerMask)(1 << waterLayer));
			Serialized (y, "whatIsEsa", (LayerMask)(1 << esaLayer));
			Serialized (y, "whatIsDrive", (LayerMask)(1 << driveLayer));
			c.AddComponent<DropStopper> ();
			Body (c, y.otherMaterials[0]);
		}
		// Offspring take the kinds of the parents that mynumber gives.
		for (int n = 0; n < 3; n++) {
			creatures[n].mainKoObj = creatures[n].gameObject;
			// Traced: creature 0 pairs with 1, creatures 1 and 2 both with 2, so for n = 2
			// mainKoObj and subKoObj are the same object.
			creatures[n].subKoObj = creatures[n == 0 ? 1 : 2].gameObject;
		}

		// The drop hangs at y 45 above the ground; reimuObj is the inactive Reimu prefab.
		Drop drop = Obj ("Drop", 0, 45, 0).AddComponent<Drop> ();
		drop.himeiObj = himei;
		drop.reimuObj = creatures[0].gameObject;
		drop.reimuParent = GameObject.Find ("ParentReimu");
		Box (drop.gameObject);

		GameObject guiCake = Obj ("GuiCake", -20, 40, -20, tag: "GuiCake");
		Esa esa = guiCake.AddComponent<Esa> ();
		Audio (guiCake);
		GameObject[] cakes = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// i + 1 gives the names "Cake01" to "Cake05"; each box goes on esaLayer, the layer
			// whatIsEsa selects.
			Box (cakes[i] = Prefab ("Cake0" + (i + 1), "Food"), layer: esaLayer);
		}
		esa.esa01 = cakes[0];
		esa.esa02 = cakes[1];
		esa.esa03 = cakes[2];
		esa.esa04 = cakes[3];
		esa.esa05 = cakes[4];

		GameObject bombParent = Obj ("BombParent");
		bombParent.AddComponent<TorchCount> ();
		GameObject bombFall = Prefab ("BombFall");
		GameObject torch = Prefab ("BombTorch");
		torch.AddComponent<DestroyParticle> ().deathTime = 3f;
		Audio (torch);
		// DestroyBomb gets the torch prefab, which carries its own DestroyParticle with a 3 second
		// deathTime.
		bombFall.AddComponent<DestroyBomb> ().torchObj = torch;
		Audio (bombFall);
		Box (bombFall, trigger: true);
		GameObject bombButton = Obj ("Bomb", 20, 40, -20);
		Bomb bomb = bombButton.AddComponent<Bomb> ();
		bomb.bomParent = bombParent;
		bomb.bombObj = bombFall;
		Audio (bombButton);

		GameObject hand = Obj ("GuiHand");
		hand.AddComponent<Hand> ();
		GameObject finger = Obj ("Finger", 30, 5, -30);
		// DamageYukkuri gets the GuiHand object, so it can read Hand's state there.
		finger.AddComponent<DamageYukkuri> ().guiHand = hand;
		Audio (finger);
		Box (finger, trigger: true);

		Obj ("FadeIn").AddComponent<FadeIn> ();
		GameObject tutorial = Obj ("Tutorial");
		tutorial.AddComponent<GUIText> ().text = "Tutorial";
		tutorial.AddComponent<DestroyTutorial> ();
		GameObject touch = Obj ("TouchText");
		touch.AddComponent<GUIText> ().text = "Touch";
		touch.AddComponent<DestrpyTouch> ();
		// A blank stand-in for the ad banner: no ad service is called.
		Obj ("AdMobCreate").AddComponent<AdMobCreate> ().adMob = Prefab ("AdMob", "AdMob");
		Obj ("Christmas").AddComponent<DestroyRandom> ().christmas = true;
		DestroyRandom lucky = Obj ("Lucky").AddComponent<DestroyRandom> ();
		lucky.min = 1;
		lucky.max = 4;
		lucky.thisInt = 1;
		Obj ("SafeOnly").AddComponent<DestroySafemode> ().safeMode = true;
		Obj ("Nikuhen", 10, 1, 10).AddComponent<DestroyNikuhen> ();
	}
}
