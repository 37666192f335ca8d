/*
 * Keeps the object only if a random integer from min to max equals thisInt; in christmas mode,
 * only if the saved Christmas value is positive.
 */
using UnityEngine;

public class DestroyRandom : MonoBehaviour {

	public bool christmas;
	public int min , max , thisInt;
	void Start () {
		if (!christmas) {
			// Integer Random.Range excludes its upper bound, hence max+1.
			if (Random.Range (min, max+1) != thisInt) {
				Destroy (gameObject);
			}
		} else {
			if (PlayerPrefs.GetInt ("Christmas") <= 0) {
				Destroy (gameObject);
			}
		}
	}
}
