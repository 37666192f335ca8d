using UnityEngine;

public class PlayerMove : MonoBehaviour {

	public bool catched;
	public GameObject yukkuri;
	public bool eatPressed;
	public bool esaPressed;
	public Animator myAnimator;
	public GameObject head;

	void Update () {
		// Acts on the flags the GUI buttons set, then clears them.
		if (eatPressed && yukkuri != null) {
			Destroy (yukkuri);
			yukkuri = null;
			catched = false;
		}
		if (esaPressed && yukkuri != null) {
			yukkuri.GetComponent<HouseYMove> ().kuufukuTime = 0f;
		}
		eatPressed = false;
		esaPressed = false;
	}
}
