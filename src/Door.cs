/*
 * Keeps a physics door shut unless the Player is pushing it. A Player collision sets a 1.5-second
 * window, which does not count down during contact. After the player leaves, the door moves freely
 * until that window runs out, then its velocity is zeroed and it snaps back to rotY about the y
 * axis.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	public float rotY;
	private bool open;
	private float openTime;
	private float closeTime;
	void Start () {
	
	}

	void Update () {
		if (!open) {
			if (openTime > 0f) {
				openTime -= Time.deltaTime;
				if (openTime <= 0f) {
					GetComponent<Rigidbody> ().velocity = Vector3.zero;
					transform.rotation = Quaternion.Euler (0f, rotY,0);
				}
			} else {
				GetComponent<Rigidbody> ().velocity = Vector3.zero;
				// With no window left, velocity is cleared every frame and the rotation is reset
				// every 2 seconds.
				if (closeTime <= 0f) {
					closeTime = 2f;
					transform.rotation = Quaternion.Euler (0f, rotY,0);
				} else {
					closeTime -= Time.deltaTime;
				}
			}
		}
	}

	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Player") {
			open = true;
			openTime = 1.5f;
		}
	}

	void OnCollisionExit (Collision col) {
		if (col.gameObject.tag == "Player") {
			open = false;
		}
	}
}
