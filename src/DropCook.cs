/*
 * A click spawns a Yukkuri of one of three kinds, chosen by myNumber 0, 1 or 2, when that kind's
 * saved stock is positive, then lowers the stock by one. Each spawn adds a himeiObj here and a
 * reimuObj, scaled by a random taichou from 0.5 to 4, placed at a random point and parented to
 * reimuParent. Any other myNumber does nothing.
 */
using UnityEngine;

public class DropCook : MonoBehaviour {

	public int myNumber;
	public GameObject himeiObj;
	public GameObject reimuObj;
	public GameObject reimuParent;
	private GameObject obj;
	void OnMouseDown () {
		float taichou = Random.Range (0.5f, 4f);
		if (myNumber == 0) {
			// PlayerPrefs.GetInt returns 0 for a missing key, so nothing spawns until ParentReimu
			// has been given a positive value.
			if (PlayerPrefs.GetInt ("ParentReimu") > 0) {
				obj = Instantiate (himeiObj);
				obj.transform.position = transform.position;	
				obj = Instantiate (reimuObj);
				obj.GetComponent<YukkuriMoveCook> ().taichou = taichou;
				obj.transform.localScale = new Vector3 (taichou, taichou, taichou);
				// Integer Random.Range excludes the top, so x and z fall in -3..3 and y in 35..40.
				obj.transform.position = new Vector3 (Random.Range(-3,4), Random.Range(35,41), Random.Range(-3,4));
				obj.transform.parent = reimuParent.transform;
				// For example, a stock of 2 becomes 1 after this click; the next click takes it to
				// 0, and later clicks do nothing.
				if (PlayerPrefs.GetInt ("ParentReimu") > 0) {
					PlayerPrefs.SetInt ("ParentReimu", PlayerPrefs.GetInt ("ParentReimu") - 1);
				}
			}
		} else if (myNumber == 1) {
			// The same steps as branch 0, counted against ParentMarisa; reimuObj is the prefab
			// spawned for every kind.
			if (PlayerPrefs.GetInt ("ParentMarisa") > 0) {
				obj = Instantiate (himeiObj);
				obj.transform.position = transform.position;	
				obj = Instantiate (reimuObj);
				obj.GetComponent<YukkuriMoveCook> ().taichou = taichou;
				obj.transform.localScale = new Vector3 (taichou, taichou, taichou);
				obj.transform.position = new Vector3 (Random.Range(-3,4), Random.Range(35,41), Random.Range(-3,4));
				obj.transform.parent = reimuParent.transform;
				if (PlayerPrefs.GetInt ("ParentMarisa") > 0) {
					PlayerPrefs.SetInt ("ParentMarisa", PlayerPrefs.GetInt ("ParentMarisa") - 1);
				}
			}
		} else if (myNumber == 2) {
			// The same steps again, counted against ParentAlice.
			if (PlayerPrefs.GetInt ("ParentAlice") > 0) {
				obj = Instantiate (himeiObj);
				obj.transform.position = transform.position;	
				obj = Instantiate (reimuObj);
				obj.GetComponent<YukkuriMoveCook> ().taichou = taichou;
				obj.transform.localScale = new Vector3 (taichou, taichou, taichou);
				obj.transform.position = new Vector3 (Random.Range(-3,4), Random.Range(35,41), Random.Range(-3,4));
				obj.transform.parent = reimuParent.transform;
				if (PlayerPrefs.GetInt ("ParentAlice") > 0) {
					PlayerPrefs.SetInt ("ParentAlice", PlayerPrefs.GetInt ("ParentAlice") - 1);
				}
			}
		}
	}
}
