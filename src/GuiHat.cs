/*
 * Shows a hat button only while the player carries a creature and the face button is not angry,
 * and every frame keeps the Button enabled in step with its Image. Pressing it toggles the carried
 * creature's oldHat between 1 and 0, with a sound when the hat goes on and voiceMode is 1.
 */
using UnityEngine;

public class GuiHat : MonoBehaviour {
	private UnityEngine.UI.Button myButton;
	private UnityEngine.UI.Image myImage;
	private BoxCollider boxcol;
	private GuiFace guiFace;
	private PlayerMove player;
	void Start () {
		myButton = GetComponent<UnityEngine.UI.Button>();
		myImage = GetComponent<UnityEngine.UI.Image> ();
		boxcol = GetComponent<BoxCollider> ();
		guiFace = GameObject.Find("GuiFace").GetComponent<GuiFace>();
		player = GameObject.FindWithTag ("Player").GetComponent<PlayerMove> ();
		}
	
	// Update is called once per frame
	void Update () {
		if (player.catched) {
						if (guiFace.angry == false) {
								myImage.enabled = true;
						} else {
								myImage.enabled = false;
						}
				} else {
						myImage.enabled = false;
				}
				
				myButton.enabled = myImage.enabled;

	}
	
	public  void OnMouseDownUI(){
		if (myImage.enabled == true && player.yukkuri != null) {
						// Any value of 0 or less counts as no hat and becomes 1.
						if (player.yukkuri.GetComponent<HouseYMove> ().oldHat <= 0) {
								if (PlayerPrefs.GetInt ("voiceMode") == 1) {
										GetComponent<AudioSource> ().Play ();
								}
								player.yukkuri.GetComponent<HouseYMove> ().oldHat = 1;
						} else {
								player.yukkuri.GetComponent<HouseYMove> ().oldHat = 0;
						}
				}
	}
}
