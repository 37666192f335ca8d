/*
 * Indicator sprite: white while the camera's BeltSystem2D speed equals mySpeedNumber, otherwise
 * reset to grey every frame.
 */
using UnityEngine;

public class BeltSpeedMater : MonoBehaviour {

	public int mySpeedNumber;
	SpriteRenderer spr;
	BeltSystem2D beltSystem;


	void Start () {
		spr = GetComponent<SpriteRenderer> ();
		beltSystem = Camera.main.GetComponent<BeltSystem2D> ();
	}
	
	void Update () {

		spr.color = Color.gray;

		if (beltSystem.beltSpeed == mySpeedNumber) {
			spr.color = Color.white;
		}
	
	}
}
