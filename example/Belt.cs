// The belt scene ("belt").
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// Belt scene: the camera carries BeltSystem2D, and the left and right rolls, the speed meters,
	/// the belt colliders and two creatures are built around it.
	/// </summary>
	static void Belt () {
		GameObject cam = Camera (0, 0, -10);
		cam.AddComponent<BeltSystem2D> ();
		Audio (cam);
		// Only the left roll gets IamLeft set; the right one keeps the default false.
		Box (Obj ("BeltLeft", -5, -3, 0)).gameObject.AddComponent<BeltContRoll> ().IamLeft = true;
		Box (Obj ("BeltRight", 5, -3, 0)).gameObject.AddComponent<BeltContRoll> ();
		// Seven meters, speed -3 to 3, each standing at x equal to its speed, so "Speed-3" sits at
		// x = -3.
		for (int speed = -3; speed <= 3; speed++) {
			GameObject mater = Obj ("Speed" + speed, speed, -4, 0);
			mater.AddComponent<BeltSpeedMater> ().mySpeedNumber = speed;
			mater.AddComponent<SpriteRenderer> ();
		}
		GameObject belt = Obj ("Belt");
		belt.AddComponent<BeltAnim> ();
		belt.AddComponent<Animator> ();
		belt.AddComponent<Collider2D> ().size = new Vector2 (30, 1);
		belt.layer = beltLayer;
		GameObject beltUp = Obj ("BeltUp", -12, 0, 0);
		beltUp.AddComponent<Collider2D> ().size = new Vector2 (6, 1);
		beltUp.layer = beltUpLayer;
		foreach (float x in new[] { 3f, -12f }) {
			GameObject y = Obj ("Yukkuri2D", x, 0.5f, 0);
			YukkuriMove2D move = y.AddComponent<YukkuriMove2D> ();
			// Each mask has just its layer's bit, e.g. beltLayer 11 gives 1 << 11 = 2048, matching
			// the belt collider's layer.
			Serialized (move, "whatIsBelt", (LayerMask)(1 << beltLayer));
			Serialized (move, "whatIsBeltLeftUp", (LayerMask)(1 << beltUpLayer));
			y.AddComponent<Animator> ();
			y.AddComponent<Rigidbody2D> ();
			// GroundCheck is a child of the creature, half a unit below it at y 0.
			Obj ("GroundCheck", x, 0, 0, y.transform);
		}
	}
}
