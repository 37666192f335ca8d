/*
 * Shrinks the object by 0.01 on each axis every 10 seconds, and destroys it once its x scale is
 * zero or below.
 */
using UnityEngine;

public class DestroyNikuhen : MonoBehaviour {

	private float desTime;
	void Start () {
	
	}

	void Update () {
		if (transform.localScale.x <= 0f) {
			Destroy (gameObject);
		}
		desTime += Time.deltaTime;
		if (desTime > 10f) {
			desTime = 0f;
			transform.localScale = new Vector3 (transform.localScale.x - 0.01f, transform.localScale.y - 0.01f, transform.localScale.z - 0.01f);
		}
	}
}
