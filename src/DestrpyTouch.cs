/*
 * After any left click, lowers the GUIText's alpha by 0.02 every 0.05 seconds, keeping its color,
 * and destroys the object once alpha reaches zero.
 */
using UnityEngine;

public class DestrpyTouch : MonoBehaviour {

	private bool destroy;
	private float destroyTime;
	void Start () {
	
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			destroy = true;
		}
		if (destroy) {
			destroyTime += Time.deltaTime;
			// From alpha 1 this takes 50 steps, so at least 2.5 seconds.
			if (destroyTime > 0.05f) {
				destroyTime = 0f;
				GetComponent<GUIText> ().color = new Color (GetComponent<GUIText> ().color.r, GetComponent<GUIText> ().color.g, GetComponent<GUIText> ().color.b, GetComponent<GUIText> ().color.a - 0.02f);
				if (GetComponent<GUIText> ().color.a <= 0f) {
					Destroy (gameObject);
				}
			}
		}
	}
}
