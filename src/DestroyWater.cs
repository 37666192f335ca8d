/*
 * Plays a sound at a random pitch between minPitch and maxPitch, and removes the object once the
 * clip length has passed.
 */
using UnityEngine;

public class DestroyWater : MonoBehaviour {

	public bool randomKill;
	private float randomKillTime;
	private bool volumeDown;
	public float minPitch = 1f ,maxPitch = 2f ;
	void Start () {
		GetComponent<AudioSource> ().pitch = Random.Range (minPitch, maxPitch);
		Destroy (gameObject, GetComponent<AudioSource> ().clip.length);
	}

	void Update () {
		if (randomKill) {
			randomKillTime += Time.deltaTime;
			if (!volumeDown) {
				if (randomKillTime > 0.15f) {
					randomKillTime = 0f;
					// With randomKill, each 0.15-second tick has a 1 in 6 chance, since values run
					// 0..5, to start the fade-out.
					if (Random.Range (0, 6) == 1) {
						volumeDown = true;
					}
				}
			} else {
				if (randomKillTime > 0.1f) {
					randomKillTime = 0f;
					// Volume drops 0.2 every 0.1 seconds, so from full volume five steps, about
					// 0.5 seconds, silence it.
					GetComponent<AudioSource> ().volume -= 0.2f;
				}
			}

		}
	}
}
