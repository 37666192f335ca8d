// The house scene: the hall ("house", roomNumber 0), "JpRoom" (50) and "KidsRoom" (51).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {

	/// <summary>
	/// Builds one house room: the player with head and camera, the spawner and three creatures,
	/// doors, item buttons, GUI, counters, food and props; roomNumber picks the ids and the doors.
	/// </summary>
	static void House (int roomNumber) {
		GameObject player = Obj ("Player", 0, 1, 0, tag: "Player");
		PlayerMove move = player.AddComponent<PlayerMove> ();
		move.myAnimator = player.AddComponent<Animator> ();
		// Active is set before the first frame, so PlayerMove's animator starts with it true.
		move.myAnimator.SetBool ("Active", true);
		move.head = Obj ("Head", 0, 2, 0, player.transform);
		player.AddComponent<Rigidbody> ();
		Box (player);
		GameObject view = Obj ("View", 0, 2.5f, 0, player.transform);
		Camera (0, 2.5f, 0, view.transform).AddComponent<SkysSystem> ();

		GameObject create = Obj ("CreateYukkuri");
		CreateYukkuri creator = create.AddComponent<CreateYukkuri> ();
		creator.roomNumber = roomNumber;
		// HouseYMove goes on the prefab, so CreateYukkuri's copies carry it for GetComponent to
		// find.
		creator.yukkuriObj = Prefab ("HouseYukkuri", "Yukkuri");
		creator.yukkuriObj.AddComponent<HouseYMove> ();
		Box (creator.yukkuriObj);
		// Ids of the room: none for the first, then 1, 2 in the hall, 22, 23 in JpRoom and 42, 43
		// in KidsRoom.
		int firstId = roomNumber == 50 ? 21 : roomNumber == 51 ? 41 : 0;
		for (int n = 0; n < 3; n++) {
			// Creatures stand at x -3, 0 and 3, under CreateYukkuri, tagged "Yukkuri".
			GameObject y = Obj ("HouseYukkuri", -3 + 3 * n, 0.5f, 3, create.transform, "Yukkuri");
			HouseYMove traits = y.AddComponent<HouseYMove> ();
			traits.myId = n == 0 ? 0 : firstId + n;
			traits.myNumber = n;
			// Traits by n: taichou 1, 2, 3; kuufukuTime 0, 30, 60; oldHat 0, 1, 0; kashikoi only
			// for n 1, jusei only for n 2.
			traits.taichou = 1f + n;
			traits.kashikoi = n == 1;
			traits.jusei = n == 2;
			traits.kuufukuTime = 30f * n;
			traits.oldHat = n % 2;
			Box (y);
		}
		// Door1 leads from a room to the hall, the others from the hall.
		int[] doors = roomNumber == 0 ? new[] { 0, 2, 3, 4, 5, 6, 999, 1000 } : new[] { 1, 999, 1000 };
		for (int i = 0; i < doors.Length; i++) {
			// Doors stand at x = i - 4: the hall's eight from -4 to 3, a room's three from -4 to
			// -2.
			GameObject door = Obj ("Door" + doors[i], i - 4, 1, 6);
			door.AddComponent<GuiDoor> ().myNumber = doors[i];
			Box (door, 0.5f, 2, 0.5f);
		}

		GameObject itemMaster = Obj ("ItemMaster", tag: "ItemMaster");
		itemMaster.AddComponent<Item1master> ();
		// The ball prefab is scaled 2; the bomb keeps scale 1.
		GuiDropItem ball = Button ("ButtonBall", Thrown ("Ball", 2)), bomb = Button ("ButtonBomb", Thrown ("BombHouse"));
		Button ("ButtonEsa01", Thrown ("Esa01", 2)).esa01 = true;
		Button ("ButtonEsa02", Thrown ("Esa02", 2)).esa02 = true;
		ball.ball = true;
		bomb.bomb = true;
		// BombHouse sits on the bomb's prefab, so each copy dropped counts down 3 seconds.
		bomb.dropObj.AddComponent<BombHouse> ().countDown = 3f;
		// The wear button drops nothing through dropObj; it holds five wear prefabs instead.
		GuiDropItem wear = Button ("ButtonWear", null);
		wear.wearObj01 = Prefab ("Wear01");
		wear.wearObj02 = Prefab ("Wear02");
		wear.wearObj03 = Prefab ("Wear03");
		wear.wearObj04 = Prefab ("Wear04");
		wear.wearObj05 = Prefab ("Wear05");

		GameObject hat = Obj ("GuiHat");
		hat.AddComponent<GuiHat> ();
		hat.AddComponent<UnityEngine.UI.Button> ();
		hat.AddComponent<Image> ();
		hat.AddComponent<BoxCollider> ();
		Audio (hat);
		GameObject decopin = Obj ("ButtonDecopin");
		// Inactive from the start, so Find by name misses it; GuiFace holds it directly.
		decopin.SetActive (false);
		GameObject faceButton = Obj ("GuiFace");
		GuiFace face = faceButton.AddComponent<GuiFace> ();
		faceButton.AddComponent<Image> ();
		Audio (faceButton);
		face.s_smile = Sprite ("Smile");
		face.s_angry = Sprite ("Angry");
		face.voice01 = Clip ("Voice01");
		face.voice02 = Clip ("Voice02");
		face.voice03 = Clip ("Voice03");
		face.voice04 = Clip ("Voice04");
		face.itemBall = ball.gameObject;
		face.itemBomb = bomb.gameObject;
		face.guiHat = hat;
		face.guiDecopin = decopin;
		Obj ("GuiEat").AddComponent<GuiEat> ();
		Obj ("GuiEsa").AddComponent<GuiEsa> ();

		string[] labels = { "CountLive", "CountHall", "CountJpRoom", "CountKidsRoom", "CountSaved" };
		// Paired by index with labels: CountLive 0, CountHall 999, CountJpRoom 1000, CountKidsRoom
		// 1001, CountSaved 1.
		int[] counts = { 0, 999, 1000, 1001, 1 };
		for (int i = 0; i < labels.Length; i++) {
			GameObject label = Obj (labels[i]);
			label.AddComponent<Text> ();
			label.AddComponent<YukkuriCounter> ().myNumber = counts[i];
		}

		GameObject food = Prefab ("Food");
		// All three YukkuriFood share this prefab at scale 2.
		food.transform.localScale = new Vector3 (2, 2, 2);
		// FoodLocked comes first, so its food is the first "Food(Clone)".
		YukkuriFood locked = Obj ("FoodLocked", -3, 0, -4).AddComponent<YukkuriFood> ();
		locked.autoStart = true;
		locked.lockFood = true;
		locked.foodObj = food;
		YukkuriFood auto = Obj ("FoodAuto", -6, 0, -4).AddComponent<YukkuriFood> ();
		auto.autoStart = true;
		auto.foodObj = food;
		YukkuriFood click = Obj ("FoodClick", 0, 0, -4).AddComponent<YukkuriFood> ();
		click.foodObj = food;
		click.lockRotation = true;
		for (int i = 0; i < 2; i++) {
			GameObject dango = Obj ("Dango", 4 + i, 0, -4);
			YukkuriDango chirp = dango.AddComponent<YukkuriDango> ();
			dango.AddComponent<Animator> ();
			Audio (dango);
			chirp.sound01 = Clip ("Chirp01", 3);
			chirp.sound02 = Clip ("Chirp02", 3);
		}

		GameObject swing = Obj ("Door", 6, 1, 0);
		swing.AddComponent<Door> ().rotY = 90f;
		swing.AddComponent<Rigidbody> ();
		Box (swing);
		foreach (string side in new[] { "R", "L" }) {
			// BerandaR stands at x -2 with scale 1, BerandaL at x 2 mirrored by scale -1.
			GameObject beranda = Obj ("Beranda" + side, side == "R" ? -2 : 2, 1, 5);
			beranda.transform.localScale = new Vector3 (side == "R" ? 1 : -1, 1, 1);
			// The handle takes its beranda's x and becomes its child.
			GameObject handle = Obj ("BerandaHandle" + side, beranda.transform.position.x, 1, 5, beranda.transform);
			handle.AddComponent<DoorBeranda> ();
			Audio (handle);
			Box (handle);
		}
		for (int i = 0; i < 2; i++) {
			Obj ("Tsumiki", -6 + i, 0.5f, 6).AddComponent<DestroyTsumiki> ();
		}
	}

	// A thrown item's prefab, with a Rigidbody.
	static GameObject Thrown (string name, float scale = 1) {
		GameObject item = Prefab (name);
		// Uniform scale; the default 1 leaves the prefab at unit size.
		item.transform.localScale = new Vector3 (scale, scale, scale);
		item.AddComponent<Rigidbody> ();
		return item;
	}

	/// <summary>
	/// A GUI button object with GuiDropItem and an AudioSource clip named after it; dropObj may be
	/// null, as for wear.
	/// </summary>
	static GuiDropItem Button (string name, GameObject dropObj) {
		GameObject button = Obj (name);
		GuiDropItem drop = button.AddComponent<GuiDropItem> ();
		drop.dropObj = dropObj;
		Audio (button);
		return drop;
	}
}
