using UnityEngine;

public class Konro : MonoBehaviour {

	public bool onFire;

	void OnMouseDown () {
		// A click switches the stove on or off.
		onFire = !onFire;
	}
}
