/*
 * Every 3 seconds, multiplies the x scale by 0.9 and applies it to all axes, then destroys the
 * object when that scale falls below 0.1.
 */
using UnityEngine;

public class DestroyShit : MonoBehaviour {

	private float destroyTime;
	void Update () {
		destroyTime += Time.deltaTime;
		if (destroyTime > 3) {
			destroyTime = 0;
			float shitScale = transform.localScale.x;
			shitScale *= 0.9f;
			transform.localScale = new Vector3 (shitScale, shitScale, shitScale);
			// From scale 1, 0.9^21 is about 0.109 and 0.9^22 is about 0.098, so removal comes on
			// the 22nd step, about 66 seconds.
			if (shitScale < 0.1f) {
				Destroy (gameObject);
			}
		} 
	}
}
