/*
 * Writes a "count/max" label into the sibling Text, with myNumber choosing the source. 0 shows the
 * live child count of "CreateYukkuri", while 999, 1000 and 1001 show stored PlayerPrefs counts
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class YukkuriCounter : MonoBehaviour {

	public int myNumber;

	GameObject yukkuriParent;

	int maxnum;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, which gives 20; any other stored value gives 40.
		if (PlayerPrefs.GetInt ("maxYukkuri") == 0) {
			maxnum = 20;
		}else{
			maxnum = 40;
		}

		// Any other nonzero number gets its label only here, from "yukkuriCount".
		if (myNumber != 0) {
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("yukkuriCount") + "/" + maxnum;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (myNumber == 0) {
			//ゆっくりの数確認
			if (yukkuriParent == null) {
				yukkuriParent = GameObject.Find ("CreateYukkuri");
			}

			if (yukkuriParent != null) {
				this.GetComponent<Text> ().text = yukkuriParent.transform.childCount + "/" + maxnum;
			}
		}
		if (myNumber == 999) {
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("yukkuriCount") + "/" + maxnum;
		}
		if (myNumber == 1000) {
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("yukkuriCountJpRoom") + "/" + maxnum;

		}
		if (myNumber == 1001) {
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("yukkuriCountKidsRoom") + "/" + maxnum;
		}
	}
}
