/*
 * Destroys the object at start whenever safeMode is checked in the inspector.
 */
using UnityEngine;

public class DestroySafemode : MonoBehaviour {

	public bool safeMode;
	void Start () {
		if (safeMode) {
			Destroy (gameObject);
		}
	}
}
