using UnityEngine;

public class GuiEat : MonoBehaviour {
	private PlayerMove player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").GetComponent<PlayerMove>();

		}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only sets a flag; PlayerMove reads it and acts on it.
	/// </summary>
	public  void OnMouseDownUI(){
		player.eatPressed = true;

	}
}
