/*
 * Toggles a hard-mode angry state from a face button and swaps which item buttons are visible.
 * Outside hard mode the object removes itself; otherwise it starts smiling with the bomb hidden.
 * Pressing it while calm hides the ball and hat, shows the bomb and decopin, sets the angry sprite
 * and picks one of four voices; pressing again restores the calm layout.
 */
using UnityEngine;

public class GuiFace : MonoBehaviour {
	public	Sprite s_smile;
	public	Sprite s_angry;
	public	GameObject itemBall;
	public	GameObject itemBomb;
	public	GameObject guiHat;
	public  GameObject guiDecopin;

	public  AudioClip voice01;
	public	AudioClip voice02;
	public  AudioClip voice03;
	public  AudioClip voice04;
	public bool angry;
	private Animator animator;
	// Use this for initialization
	void Start () {
		itemBomb.SetActive(false);
		if(PlayerPrefs.GetInt("hardMode")==0){
			Destroy(gameObject);
		}
		GetComponent<UnityEngine.UI.Image>().sprite = s_smile;
		}
	
	void Update () {
	}

	public  void OnMouseDownUI(){
		if (angry == false) {
			angry=true;
			itemBall.SetActive(false);
			guiHat.SetActive(false);
			itemBomb.SetActive(true);
			guiDecopin.SetActive(true);
			GetComponent<UnityEngine.UI.Image>().sprite = s_angry;
			// Random.Range(0,4) returns 0 to 3, one value for each voice clip.
			int i = Random.Range(0,4);
			if(i==0){
				GetComponent<AudioSource>().clip = voice01;
			}
			if(i==1){
				GetComponent<AudioSource>().clip = voice02;
			}
			if(i==2){
				GetComponent<AudioSource>().clip = voice03;
			}
			if(i==3){
				GetComponent<AudioSource>().clip = voice04;
			}
			if (PlayerPrefs.GetInt ("voiceMode") == 1) {
				GetComponent<AudioSource>().Play();
			}
		}else{
			angry=false;
			itemBall.SetActive(true);
			guiHat.SetActive(true);
			itemBomb.SetActive(false);
			guiDecopin.SetActive(false);
			GetComponent<UnityEngine.UI.Image>().sprite = s_smile;
		}

	}

}
