/*
 * Destroys the object deathTime seconds after start and, unless notAudio is set, picks a sound
 * pitch between 0.5 and 1.
 */
using UnityEngine;

public class DestroyParticle : MonoBehaviour {

	public bool notAudio;
	public float deathTime = 3f;
	void Start () {
		Destroy (gameObject, deathTime);
		if (!notAudio) {
			GetComponent<AudioSource> ().pitch = Random.Range (0.5f, 1f);
		}
	}
}
