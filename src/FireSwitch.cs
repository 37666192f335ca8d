using UnityEngine;

public class FireSwitch : MonoBehaviour {

	public float fireTime;
	public GameObject fire01, fire02, fire03, torch;
	public GameObject fireObj01, fireObj02, fireObj03;
	public GameObject torchObj;

	void Update () {
		// Grows while the torch burns and falls back toward 0 once it is out.
		if (torch != null) {
			fireTime += Time.deltaTime;
		} else if (fireTime > 0f) {
			fireTime -= Time.deltaTime;
			if (fireTime < 0f) {
				fireTime = 0f;
			}
		}
	}

	void OnMouseDown () {
		// A click lights the fire, or puts it out when it is lit.
		if (torch == null) {
			torch = Instantiate (torchObj);
			fire01 = Instantiate (fireObj01);
			fire02 = Instantiate (fireObj02);
			fire03 = Instantiate (fireObj03);
		} else {
			Destroy (torch);
			Destroy (fire01);
			Destroy (fire02);
			Destroy (fire03);
		}
	}
}
