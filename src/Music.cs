/*
 * Loops through three clips on the AudioSource from a random start, raising volume 0.01 each
 * frame.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	int musicNumber;

	public AudioClip music02;
	public AudioClip music03;
	public AudioClip music04;

	void Start () {
		musicNumber = Random.Range (0, 3);
	}

	void Update () {

		GetComponent<AudioSource> ().volume = GetComponent<AudioSource> ().volume+0.01f;

		if (GetComponent<AudioSource> ().isPlaying == false) {
			// Index advances before choosing, so a start of 2 wraps to 0 and plays music02 first.
			musicNumber = musicNumber + 1;
			if (musicNumber > 2) {
				musicNumber = 0;
			}
			if (musicNumber == 0) {
				GetComponent<AudioSource> ().clip = music02;
			}
			if (musicNumber == 1) {
				GetComponent<AudioSource> ().clip = music03;
			}
			if (musicNumber == 2) {
				GetComponent<AudioSource> ().clip = music04;
			}
			GetComponent<AudioSource> ().Play ();
		}
	}
}
