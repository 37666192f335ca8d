/*
 * Returns an object that falls below y 3 to a spot chosen by camera z. At -50 it goes to the
 * DropCook drop range; at -120 it goes near 20 units above Dish00, the same offsets Dish uses.
 */
using UnityEngine;

public class DropStopperCook : MonoBehaviour {

	private GameObject dish;
	void Start () {
		dish = GameObject.Find ("Dish00");
	}

	void Update () {
		if (transform.position.y < 3f) {
			// These exact float checks match the values Dish writes. At any other camera z the
			// object keeps falling.
			if (Camera.main.transform.position.z == -50) {
				transform.position = new Vector3 (Random.Range (-3, 4), Random.Range (35, 41), Random.Range (-3, 4));
			}
			if (Camera.main.transform.position.z == -120) {
				transform.position = new Vector3 (dish.transform.position.x + Random.Range(-4,5),dish.transform.position.y + 20f + Random.Range(-4,5),dish.transform.position.z + Random.Range(-4,5));
			}
		}
	}
}
