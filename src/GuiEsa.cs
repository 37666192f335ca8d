using UnityEngine;

public class GuiEsa : MonoBehaviour {
	private  PlayerMove player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").GetComponent<PlayerMove>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// While the Active animation flag is set, the carried creature turns to face the player's head
	/// when fed.
	/// </summary>
	public  void OnMouseDownUI(){
		player.esaPressed = true;
		if (player.yukkuri != null && player.myAnimator != null) {
						if (player.myAnimator.GetBool ("Active") == true) {
								player.yukkuri.transform.LookAt (player.head.transform.position);
						}
				}
	}
}
