using UnityEngine;

public class SkysSystem : MonoBehaviour {

	public int hour;

	void Update () {
		// The hour of the local clock.
		hour = System.DateTime.Now.Hour;
	}
}
