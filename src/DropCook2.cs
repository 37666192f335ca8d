/*
 * A click spawns Yukkuri without using any stock, and only while the GuiDish-tagged Dish is not in
 * dinner mode. Each spawn adds a himeiObj here and a reimuObj with random uniform size 0.5 to 4,
 * placed at integer x and z in -3..3 and y in 35..40. Spawning stops while reimuParent holds 20 or
 * more children.
 */
using UnityEngine;

public class DropCook2 : MonoBehaviour {

	private GameObject guiDish;
	public GameObject himeiObj;
	public GameObject reimuObj;
	public GameObject reimuParent;
	private GameObject obj;
	void Start () {
		// The Dish is looked up once by tag, so an object tagged GuiDish must exist at Start.
		guiDish = GameObject.FindWithTag ("GuiDish");
	}

	void OnMouseDown () {
		if (!guiDish.GetComponent<Dish> ().dinner) {
			float taichou = Random.Range (0.5f, 4f);
			if (reimuParent.transform.childCount < 20) {
				obj = Instantiate (himeiObj);
				obj.transform.position = transform.position;	
				obj = Instantiate (reimuObj);
				obj.GetComponent<YukkuriMoveCook> ().taichou = taichou;
				obj.transform.localScale = new Vector3 (taichou, taichou, taichou);
				obj.transform.position = new Vector3 (Random.Range(-3,4), Random.Range(35,41), Random.Range(-3,4));
				obj.transform.parent = reimuParent.transform;
			}
		}
	}
}
