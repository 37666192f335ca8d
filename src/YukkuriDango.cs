/*
 * Gives each instance a random animation speed and plays a cry at random intervals. The first cry
 * comes within 2 s and later ones 1 to 5 s apart, and a cry is skipped while the AudioSource is
 * still playing.
 */
using UnityEngine;

public class YukkuriDango : MonoBehaviour {
	public int myPoint=1;

	float eatTime;

	Transform oldParent;
	Quaternion oldRotation;
	Vector3 kushiPos;

	bool eatTarget;
	public bool dangoBall;
	public bool kushi;
	public bool move;

	public AudioClip sound01;
	public AudioClip sound02;

	Animator animator;

	float moveTime;
	float nakiTime;
	// Use this for initialization
	void Start () {
		moveTime = Random.Range (0.0f, 2.0f);
		nakiTime = Random.Range (0.0f, 2.0f);
		animator = GetComponent<Animator> ();
		animator.speed = Random.Range (0.5f, 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
		moveTime -= Time.deltaTime;

		nakiTime -= Time.deltaTime;

		if (nakiTime <= 0.0f) {
			nakiTime = Random.Range (1.0f, 5.0f);
			if (!GetComponent<AudioSource> ().isPlaying) {
				// The int overload excludes its upper bound, so this is a coin flip between the
				// two clip and pitch pairs.
				if (Random.Range (0, 2) == 0) {
					GetComponent<AudioSource> ().pitch = 2.5f;
					GetComponent<AudioSource> ().clip = sound01;
				} else {
					GetComponent<AudioSource> ().pitch = 3.0f;
					GetComponent<AudioSource> ().clip = sound02;
				}

				GetComponent<AudioSource> ().Play ();
			}
		}
			
	}

}
