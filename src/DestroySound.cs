/*
 * Destroys the object once its audio clip's length in seconds has passed after start.
 */
using UnityEngine;

public class DestroySound : MonoBehaviour {

	void Start () {
		Destroy (gameObject, GetComponent<AudioSource> ().clip.length);
	}

}
