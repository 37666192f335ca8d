/*
 * Spawns one persistent adMob instance unless an AdMob-tagged object already exists.
 */
using UnityEngine;

public class AdMobCreate : MonoBehaviour {

	public GameObject adMob;

	void Start () {
		if (GameObject.FindGameObjectWithTag("AdMob") == null) {
			GameObject  myAd =  Instantiate(adMob);
			DontDestroyOnLoad(myAd);
		}
	}
}
