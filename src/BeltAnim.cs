/*
 * Drives an Animator from the speed on the main camera's BeltSystem2D: AnimInt is 0 when stopped,
 * else 1.
 */
using UnityEngine;

public class BeltAnim : MonoBehaviour {

	BeltSystem2D beltSystem;
	Animator animator;

	void Start () {
		beltSystem = Camera.main.GetComponent<BeltSystem2D> ();
		animator = GetComponent<Animator> ();
	}

	void Update () {

		if (beltSystem.beltSpeed == 0) {
			animator.SetInteger ("AnimInt", 0);
		} else {
			animator.SetInteger ("AnimInt", 1);
		}

		// Direction is ignored; magnitudes 1, 2, 3 map to 0.5x, 1x, 2x playback.
		if (beltSystem.beltSpeed == 1 || beltSystem.beltSpeed == -1) {
			animator.speed = 0.5f; 
		}
		if (beltSystem.beltSpeed == 2 || beltSystem.beltSpeed == -2) {
			animator.speed = 1f; 
		}
		if (beltSystem.beltSpeed == 3 || beltSystem.beltSpeed == -3) {
			animator.speed = 2f; 
		}



	}
}
