using UnityEngine;

public class BombHouse : MonoBehaviour {

	public float countDown;

	void Update () {
		// The bomb removes itself when the count reaches 0.
		countDown -= Time.deltaTime;
		if (countDown <= 0f) {
			Destroy (gameObject);
		}
	}
}
