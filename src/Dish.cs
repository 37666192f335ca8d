/*
 * A click on the dish toggles dinner mode: it flips the Fork's eat flag and moves the main camera
 * between z -50 and z -120. While dinner is on, Update runs every frame: it clears the FireSwitch
 * timer and destroys any fire01 to fire03 and torch objects. It also moves the first child of each
 * of the three parent objects onto the dish, flagged endCook. Reparenting takes that child out of
 * its parent, so each frame moves the next one until the parents are empty.
 */
using UnityEngine;

public class Dish : MonoBehaviour {

	public GameObject forkObj, switchobj;
	private FireSwitch fireswitch;
	public bool dinner;
	public GameObject dish;
	public GameObject parentReimu, parentMarisa, parentAlice;
	void Start () {
		// fireswitch is cached once, so switchobj must carry a FireSwitch before Start.
		fireswitch = switchobj.GetComponent<FireSwitch> ();
	}

	void Update () {
		if (dinner) {
			// This runs again on every frame that dinner stays true, so flames are removed
			// whenever they are present.
			fireswitch.fireTime = 0;
			if (fireswitch.fire01 != null) {
				Destroy (fireswitch.fire01.gameObject);
			}
			if (fireswitch.fire02 != null) {
				Destroy (fireswitch.fire02.gameObject);
			}
			if (fireswitch.fire03 != null) {
				Destroy (fireswitch.fire03.gameObject);
			}
			if (fireswitch.torch != null) {
				Destroy (fireswitch.torch.gameObject);
			}	
			if (parentReimu.transform.childCount > 0) {
				// Integer Random.Range(-4,5) yields -4..4, so the Reimu child lands within 4 units
				// on each axis of a point 20 above the dish. Marisa and Alice use 30 and 40, which
				// stacks the kinds.
				parentReimu.transform.GetChild (0).transform.position = new Vector3(dish.transform.position.x + Random.Range(-4,5),dish.transform.position.y + 20f + Random.Range(-4,5),dish.transform.position.z + Random.Range(-4,5));
				parentReimu.transform.GetChild (0).GetComponent<YukkuriMoveCook> ().endCook = true;
				// Reparenting comes last, after the position and endCook are set, because it
				// removes the child from parentReimu.
				parentReimu.transform.GetChild (0).transform.parent = dish.transform;
			}
			if (parentMarisa.transform.childCount > 0) {
				parentMarisa.transform.GetChild (0).transform.position = new Vector3(dish.transform.position.x + Random.Range(-4,5),dish.transform.position.y + 30f + Random.Range(-4,5),dish.transform.position.z + Random.Range(-4,5));
				parentMarisa.transform.GetChild (0).GetComponent<YukkuriMoveCook> ().endCook = true;
				parentMarisa.transform.GetChild (0).transform.parent = dish.transform;
			}
			if (parentAlice.transform.childCount > 0) {
				parentAlice.transform.GetChild (0).transform.position = new Vector3(dish.transform.position.x + Random.Range(-4,5),dish.transform.position.y + 40f + Random.Range(-4,5),dish.transform.position.z + Random.Range(-4,5));
				parentAlice.transform.GetChild (0).GetComponent<YukkuriMoveCook> ().endCook = true;
				parentAlice.transform.GetChild (0).transform.parent = dish.transform;
			}
		}
	}
	void OnMouseDown () {
		GetComponent<AudioSource> ().Play ();
		if (!dinner) {
			forkObj.GetComponent<Fork> ().eat = true;
			dinner = true;
			// Both zPos and the real position are set, so the camera jumps at once.
			// DropStopperCook compares the camera z to exactly -120 and -50.
			Camera.main.GetComponent<CameraMove> ().zPos = -120f;
			Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x,Camera.main.transform.position.y, -120f);
		} else {
			forkObj.GetComponent<Fork> ().eat = false;
			dinner = false;
			Camera.main.GetComponent<CameraMove> ().zPos = -50f;
			Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, -50f);
		}
	}
}
