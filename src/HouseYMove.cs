/*
 * Holds one house creature's traits, which the scenes set and CreateYukkuri restores from saved
 * prefs; a click on it sets the player's catched flag and hands the player this object.
 */
using UnityEngine;

public class HouseYMove : MonoBehaviour {

	public int myId;
	public int myNumber;
	public int requestHat;
	public bool kashikoi;
	public bool kashikoiLV2;
	public bool seiYokuMajin;
	public bool jusei;
	public float taichou;
	public float unchiMamireTime;
	public float jumyouTime;
	public float kuufukuTime;
	public float firedTime;
	public int hoshokuKowai;
	public int oldHat;
	public int bodyTypeSave;

	void OnMouseDown () {
		// A click makes the player carry this creature.
		PlayerMove player = GameObject.FindWithTag ("Player").GetComponent<PlayerMove> ();
		player.catched = true;
		player.yukkuri = gameObject;
	}
}
