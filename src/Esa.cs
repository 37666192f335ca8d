/*
 * A click spawns one of five food prefabs when none exists, placed 40 high at random x in -21..21
 * and z in -19..14. Update then shrinks it by 0.1 every 5 seconds and destroys it when scale
 * reaches zero. Clicks are ignored while the esa reference is live.
 */
using UnityEngine;

public class Esa : MonoBehaviour {

	public float scale;
	private float deleteTimer;
	public GameObject esa;
	public GameObject esa01, esa02, esa03, esa04, esa05;

	void Start () {
	
	}

	void Update () {
		if (scale <= 0f && esa != null) {
			Destroy (esa.gameObject);
		}
		// After the food is destroyed, esa compares equal to null, so the timer is reset and a new
		// click may spawn again.
		if (esa != null) {
			esa.transform.localScale = new Vector3 (scale, scale, scale);
			deleteTimer += Time.deltaTime;
			if (deleteTimer > 5f) {
				deleteTimer = 0f;
				scale -= 0.1f;
			} 
		} else {
			deleteTimer = 0f;
		}
	}

	void OnMouseDown () {
		if (esa == null) {
			GetComponent<AudioSource> ().Play ();
			// The integer range is 1..5, and 5 falls to the else branch and picks esa05.
			int i = Random.Range (1, 6);
			if (i == 1) {
				esa = Instantiate (esa01);
			} else if (i == 2) {
				esa = Instantiate (esa02);
			} else if (i == 3) {
				esa = Instantiate (esa03);
			} else if (i == 4) {
				esa = Instantiate (esa04);
			} else {
				esa = Instantiate (esa05);
			}
			// The shrink starts from the prefab's own x scale.
			scale = esa.transform.localScale.x;
			esa.transform.position = new Vector3 (Random.Range (-21f, 21f), 40, Random.Range (-19f, 14f));
		}
	}
}
