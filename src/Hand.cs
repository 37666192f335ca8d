using UnityEngine;

public class Hand : MonoBehaviour {

	public int actionType;
	public float deathFingerTime;

	void Update () {
		// Counts the seconds spent in action 1; DamageYukkuri reads it.
		if (actionType == 1) {
			deathFingerTime += Time.deltaTime;
		} else {
			deathFingerTime = 0f;
		}
	}

	void OnMouseDown () {
		// Each click switches between action 0 and 1.
		if (actionType == 0) {
			actionType = 1;
		} else {
			actionType = 0;
		}
	}
}
