/*
 * Bomb effect that lives sec seconds with a random sound pitch between 0.5 and 2.2, and attaches a
 * torch to each Food or Yukkuri object it touches.
 */
using UnityEngine;

public class DestroyBomb : MonoBehaviour {

	public GameObject torchObj;
	public float sec = 2f;
	void Start () {
		GetComponent<AudioSource> ().pitch = Random.Range (0.5f, 2.2f);
		Destroy (gameObject, sec);
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Food" || col.gameObject.tag == "Yukkuri") {
			// An existing child named BombTorch(Clone) makes the target be skipped, so repeated
			// contacts do not stack torches.
			if (col.gameObject.transform.Find ("BombTorch(Clone)") == null) {
				if (col.gameObject.tag == "Yukkuri") {
					if (!col.gameObject.GetComponent<YukkuriMove>().burning) {
						// For a Yukkuri, burning is set before the torch spawns, so later triggers
						// skip it.
						col.gameObject.GetComponent<YukkuriMove>().burning = true;
						GameObject torch = Instantiate (torchObj);
						torch.transform.parent = col.gameObject.transform;
						torch.transform.position = col.gameObject.transform.position;
					}			
				} else {
					GameObject torch = Instantiate (torchObj);
					torch.transform.parent = col.gameObject.transform;
					torch.transform.position = col.gameObject.transform.position;
				}
			}
		}
	}
}
