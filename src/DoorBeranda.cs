/*
 * Controls a sliding door on the parent object whose open state is saved in PlayerPrefs. The key
 * is berandaR when the parent's x scale is positive and berandaL otherwise. Start restores the
 * saved state by shifting the parent 4 units along x. A click within 10 units of the main camera
 * toggles between that offset and the starting position, then saves the new state.
 */
using UnityEngine;

public class DoorBeranda : MonoBehaviour {

	public int open;
	private Vector3 doorPos;
	void Start () {
		// doorPos is recorded before the restore shift, so it is the closed position as placed in
		// the scene, and closing returns there.
		doorPos = transform.parent.transform.position;
		if (transform.parent.transform.localScale.x > 0f) {
			open = PlayerPrefs.GetInt ("berandaR");
		} else {
			open = PlayerPrefs.GetInt ("berandaL");
		}
		if (open == 1) {
			// A mirrored door, with negative x scale, slides +4 instead of -4.
			if (transform.parent.transform.localScale.x > 0f) {
				transform.parent.transform.position = new Vector3 (doorPos.x - 4f, doorPos.y, doorPos.z);
			} else {
				transform.parent.transform.position = new Vector3 (doorPos.x + 4f, doorPos.y, doorPos.z);
			}
		}
	}

	void Update () {
	
	}

	void OnMouseDown () {
		// Distance is measured from this object, not from the parent.
		if (Vector3.Distance (transform.position, Camera.main.transform.position) <= 10f) {
			GetComponent<AudioSource> ().Play ();
			// Any nonzero saved value counts as open for a click, which closes the door and stores
			// 0; at start only the value 1 shifts the door.
			if (open == 0) {
				open = 1;
				if (transform.parent.transform.localScale.x > 0f) {
					transform.parent.transform.position = new Vector3 (doorPos.x - 4f, doorPos.y, doorPos.z);
				} else {
					transform.parent.transform.position = new Vector3 (doorPos.x + 4f, doorPos.y, doorPos.z);
				}
			} else {
				open = 0;
				transform.parent.transform.position = doorPos;
			} 
			if (transform.parent.transform.localScale.x > 0f) {
				PlayerPrefs.SetInt ("berandaR", open);
			} else {
				PlayerPrefs.SetInt ("berandaL", open);
			}
		}
	}
}
