/*
 * Holds the shared belt speed, read and changed by the other belt scripts, and maps it each frame
 * to the AudioSource's volume and pitch.
 */
using UnityEngine;

public class BeltSystem2D : MonoBehaviour {

	public int beltSpeed;

	void Start () {
	
	}

	void Update () {

		// Speed 0 only mutes; pitch keeps its last value.
		if (beltSpeed == 0) {
			GetComponent<AudioSource> ().volume = 0;
		}
		if (beltSpeed == 1 || beltSpeed == -1) {
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().pitch = 1.1f;
		}
		if (beltSpeed == 2 || beltSpeed == -2) {
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().pitch = 1.2f;
		}
		if (beltSpeed == 3 || beltSpeed == -3) {
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().pitch = 1.4f;
		}

	}
}
