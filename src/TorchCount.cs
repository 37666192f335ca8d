using UnityEngine;

public class TorchCount : MonoBehaviour {

	public int count;

	void Update () {
		// The bombs now under this object.
		count = transform.childCount;
	}
}
