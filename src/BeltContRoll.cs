/*
 * Clicking this collider steps the shared belt speed down if IamLeft, else up, clamped to -3..3.
 */
using UnityEngine;

public class BeltContRoll : MonoBehaviour {

	public bool IamLeft;
	BeltSystem2D beltSystem;

	void Start () {
		beltSystem = Camera.main.GetComponent<BeltSystem2D> ();
	}
	
	void Update () {

	}
	void OnMouseDown () {
		if (IamLeft) {
			beltSystem.beltSpeed--;
		} else {
			beltSystem.beltSpeed++;
		}

		// E.g. one more click at 3 clamps back to 3.
		if (beltSystem.beltSpeed > 3) {
			beltSystem.beltSpeed = 3;
		}
		if (beltSystem.beltSpeed < -3) {
			beltSystem.beltSpeed = -3;
		}
	}
}
