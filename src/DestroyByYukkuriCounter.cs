/*
 * Removes its own object once yukkuriParent holds more than 10 children; the count is checked
 * every frame.
 */
using UnityEngine;

public class DestroyByYukkuriCounter : MonoBehaviour {

	public GameObject yukkuriParent;
	void Update () {
		if (yukkuriParent.transform.childCount > 10) {
			Destroy (gameObject);
		}
	}
}
