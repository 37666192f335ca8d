/*
 * Spawns foodObj as a child at this object's position. With autoStart a copy appears in Start.
 * With lockFood set, Update recreates the copy whenever it is gone and pins its scale; otherwise a
 * mouse click toggles between spawning and destroying it.
 */
using UnityEngine;

public class YukkuriFood : MonoBehaviour {

	Vector3 foodScale;

	public bool autoStart;
	public bool lockFood;
	public GameObject foodObj;
	public bool lockRotation;
	public float rotX=-90;
	public float rotY=180;

	GameObject food;

	// Use this for initialization
	void Start () {

		if (autoStart) {
			// A random yaw is a whole number from 0 to 359, because the int overload of
			// Random.Range is used.
			food = Instantiate (foodObj, this.transform.position, this.transform.rotation);
			foodScale=food.transform.localScale;
			if (!lockRotation) {
				// Only the yaw is random; the roll is the spawner's.
				food.transform.rotation = Quaternion.Euler (rotX, Random.Range (0, 360), this.transform.eulerAngles.z);
			} else {
				food.transform.rotation = Quaternion.Euler (rotX, rotY, this.transform.eulerAngles.z);
			}
			food.transform.parent = transform;
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (lockFood) {
			// A destroyed copy compares equal to null under Unity's object equality, so removal by
			// any script causes a respawn on the next frame.
			if (food == null) {
				food = Instantiate (foodObj, this.transform.position, this.transform.rotation);
				foodScale=food.transform.localScale;
				if (!lockRotation) {
					food.transform.rotation = Quaternion.Euler (rotX, Random.Range (0, 360), transform.eulerAngles.z);
				} else {
					food.transform.rotation = Quaternion.Euler (rotX, rotY, transform.eulerAngles.z);
				}
				food.transform.parent = transform;
			} else {
				food.transform.localScale = foodScale;
			}
		}
	}

	void OnMouseDown(){
		if (!lockFood) {
			if (food == null) {
				food = Instantiate (foodObj, this.transform.position, this.transform.rotation);
				if (!lockRotation) {
					food.transform.rotation = Quaternion.Euler (rotX, Random.Range (0, 360), this.transform.eulerAngles.z);
				} else {
					food.transform.rotation = Quaternion.Euler (rotX, rotY, this.transform.eulerAngles.z);
				}
				food.transform.parent = transform;
			} else {
				Destroy (food.gameObject);
			}
		}
			

	}
}
