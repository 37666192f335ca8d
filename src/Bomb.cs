/*
 * Clicking plays a sound and spawns one bombObj at random x/z, height 40, under bomParent; while
 * it exists, clicks do nothing.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {

	public GameObject bomParent;
	public GameObject bombObj;
	GameObject bomb;

	void OnMouseDown () {
		if (bomb == null) {
			GetComponent<AudioSource> ().Play();
			bomb = Instantiate (bombObj);
			bomb.transform.position = new Vector3 (Random.Range (-25f, 25f),40,Random.Range(-25f,25f));
			bomb.transform.parent = bomParent.transform;
		} 
	}

}
