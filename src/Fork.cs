using UnityEngine;

public class Fork : MonoBehaviour {

	public bool eat;
	public float itadakimasTime;
	public GameObject Yukkuri;

	void Update () {
		// Once started, the creature is held at the fork; after one second it is eaten.
		if (eat && Yukkuri != null && itadakimasTime > 0f) {
			Yukkuri.transform.position = transform.position;
			itadakimasTime += Time.deltaTime;
			if (itadakimasTime > 1f) {
				Yukkuri.GetComponent<YukkuriMoveCook> ().eated = true;
				Yukkuri = null;
				itadakimasTime = 0f;
			}
		}
	}
}
