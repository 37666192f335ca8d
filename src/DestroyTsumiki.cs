/*
 * Deletes the object once it falls below a world height of -10.
 */
using UnityEngine;

public class DestroyTsumiki : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if (transform.position.y < -10f) {
			Destroy (gameObject);
		}
	}
}
