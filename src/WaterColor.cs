/*
 * While a collider tagged "Food3" stays in this trigger and the Konro's onFire is set, each
 * physics step nudges this renderer's material color. The Cooking component's materialNumber picks
 * the rule: 1 or 2 tint by object name, 3 darkens every channel, and other values change nothing.
 */
using UnityEngine;

public class WaterColor : MonoBehaviour {
	public GameObject konroObj;
	Konro konro;

	// Use this for initialization
	void Start () {
		konro = konroObj.GetComponent<Konro> ();

	}

	void OnTriggerStay(Collider col) {
		if (konroObj != null && col.gameObject.tag == "Food3" && konro.onFire) {
			if (col.gameObject.GetComponent<Cooking> ().materialNumber == 1 || col.gameObject.GetComponent<Cooking> ().materialNumber == 2) {
				// Names carry the "(Clone)" suffix that Instantiate gives copies, so an object
				// that was renamed or placed by hand falls to the last branch, which only adds
				// red.
				if (col.gameObject.name == "PotatoSingle(Clone)" || 
					col.gameObject.name == "CheeseSlice1(Clone)" || 
					col.gameObject.name == "SweetPan(Clone)" || 
					col.gameObject.name == "Onion(Clone)") {
					// The shift repeats on every step of the stay, so ten steps of a potato add
					// 0.1 to red and 0.2 to green, and take 0.1 from blue.
					Color myColor = this.GetComponent<Renderer> ().material.color;
					myColor.r += 0.01f;
					myColor.g += 0.02f;
					myColor.b -= 0.01f;
					this.GetComponent<Renderer> ().material.color = myColor;
				}else if (col.gameObject.name == "Kyuuri(Clone)" || 
					col.gameObject.name == "Lettuce(Clone)") {
					Color myColor = this.GetComponent<Renderer> ().material.color;
					myColor.r -= 0.01f;
					myColor.g += 0.01f;
					myColor.b += 0.01f;
					this.GetComponent<Renderer> ().material.color = myColor;
				}else if (col.gameObject.name == "Ninjin(Clone)" || 
					col.gameObject.name == "Tomato(Clone)") {
					Color myColor = this.GetComponent<Renderer> ().material.color;
					myColor.r += 0.01f;
					myColor.g -= 0.01f;
					myColor.b -= 0.01f;
					this.GetComponent<Renderer> ().material.color = myColor;
				}else{
					Color myColor = this.GetComponent<Renderer> ().material.color;
					myColor.r += 0.01f;
					this.GetComponent<Renderer> ().material.color = myColor;
				}
			}
			if (col.gameObject.GetComponent<Cooking> ().materialNumber == 3) {
				Color myColor = this.GetComponent<Renderer> ().material.color;
				myColor.r -= 0.01f;
				myColor.g -= 0.01f;
				myColor.b -= 0.01f;
				this.GetComponent<Renderer> ().material.color = myColor;
			}

		}

		
	}


}
