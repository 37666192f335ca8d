/*
 * Trigger handler that, while the hand's actionType is 1, knocks a Yukkuri-tagged body up and to
 * the left, plays a sound, and sets several YukkuriMove timers and flags on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageYukkuri : MonoBehaviour {

	public GameObject guiHand;

	void Start () {

	}

	void Update () {
	
	}
	void OnTriggerEnter (Collider col) {
		// Only actionType 1 on the Hand of guiHand arms this trigger, and any other value ignores
		// every collider.
		if (guiHand.GetComponent<Hand> ().actionType == 1) {
			if (col.gameObject.tag == "Yukkuri") {
				GetComponent<AudioSource> ().Play ();
				// Constraints are cleared so the body can tumble under the force.
				col.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
				Vector3 force = Vector3.up;
				force += Vector3.left;
				// Up plus left is (-1,1,0), so the force applied is (-300,300,0).
				col.gameObject.GetComponent<Rigidbody> ().AddForce (force * 300f);
				col.gameObject.GetComponent<YukkuriMove> ().gyakutaiSareta = true;
				col.gameObject.GetComponent<YukkuriMove> ().namidaTime = 30f;
				col.gameObject.GetComponent<YukkuriMove> ().actionType = 20;
				col.gameObject.GetComponent<YukkuriMove> ().gyakutaisareTime = 10f;
				col.gameObject.GetComponent<YukkuriMove> ().shiawaseTime = 0;
				col.gameObject.GetComponent<YukkuriMove> ().sleepTime = 0;
				// A deathFingerTime above 10 also sets jumyou to 60.
				if (guiHand.GetComponent<Hand> ().deathFingerTime > 10) {
					col.gameObject.GetComponent<YukkuriMove> ().jumyou = 60f;
				}
			}
		}
	}
}
