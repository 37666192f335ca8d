/*
 * Respawns anything that falls below y 3 at a random point 40 high within ±19 on x and z. For a
 * Yukkuri, velocity is also cleared, and a captured one goes 2 units above the HandL object
 * instead.
 */
using UnityEngine;

public class DropStopper : MonoBehaviour {

	private GameObject handL;
	void Start () {
		// HandL is found by name once and is only read for captured Yukkuri.
		handL = GameObject.Find("HandL");
	}

	void Update () {
		if (transform.position.y < 3f) {
			transform.position = new Vector3 (Random.Range (-19f, 19f), 40, Random.Range (-19f, 19f));
			if (gameObject.tag == "Yukkuri") {
				transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				if (!gameObject.GetComponent<YukkuriMove> ().captured) {
					transform.position = new Vector3 (Random.Range (-19f, 19f), 40, Random.Range (-19f, 19f));
				}
				else {
					transform.position = new Vector3 (handL.transform.position.x, handL.transform.position.y + 2, handL.transform.position.z);
				}
			}
		}
	}
}
