/*
 * A click spawns a himeiObj at this object's position and a reimuObj at a fixed point 20 high,
 * parented under reimuParent, while that parent has fewer than 3 children.
 */
using UnityEngine;

public class Drop : MonoBehaviour {

	public GameObject himeiObj;
	public GameObject reimuObj;
	public GameObject reimuParent;
	private GameObject obj;
	void OnMouseDown () {
		float taichou = Random.Range (0.5f, 2.5f);
		if (reimuParent.transform.childCount < 3) {
			obj = Instantiate (himeiObj);
			obj.transform.position = transform.position;	
			obj = Instantiate (reimuObj);
			// The same random value from 0.5 to 2.5 is stored in taichou and used as the uniform
			// scale, so the two agree.
			obj.GetComponent<YukkuriMove> ().taichou = taichou;
			obj.transform.localScale = new Vector3 (taichou, taichou, taichou);
			obj.transform.position = new Vector3 (0.2f, 20f, -4.1f);
			obj.transform.parent = reimuParent.transform;
		}
	}
}
