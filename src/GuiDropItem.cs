/*
 * Spawns an item at the camera and throws it when its UI button is pressed, with a half-second
 * cooldown that Update counts down. Each of the four item flags uses its own slot on the shared
 * Item1master, so each kind has at most one tracked instance there. With no flag set, the button
 * throws a random clothing prefab that only this component tracks. Bomb buttons exist only in hard
 * mode.
 */
using UnityEngine;

public class GuiDropItem : MonoBehaviour {
	private float esaTime;
	public bool esa01;
	public bool esa02;
	public bool ball;
	public bool bomb;
	private Item1master itemMaster;
	public GameObject dropObj;
	private GameObject wear;
	public GameObject wearObj01;
	public GameObject wearObj02;
	public GameObject wearObj03;
	public GameObject wearObj04;
	public GameObject wearObj05;
	public int wearNumber;
	// Use this for initialization
	void Start () {
	if (esa01 == true || esa02 == true || ball == true || bomb == true) {
						// Destroy takes effect at the end of the frame, so the lookup below still
						// runs for a removed bomb button.
						if(bomb ==true && PlayerPrefs.GetInt("hardMode")==0){
							Destroy (gameObject);
						}
										itemMaster = GameObject.FindGameObjectWithTag ("ItemMaster").GetComponent<Item1master> ();
				}
		}
	
	// Update is called once per frame
	void Update () {
		if (esaTime > 0) {
			esaTime -= Time.deltaTime;
				}
	}

	public  void OnMouseDownUI(){

		if (esaTime <= 0) {
			// The cooldown covers every kind thrown from this button, and Update counts it down.
			esaTime = 0.5f;
			if (PlayerPrefs.GetInt ("voiceMode") == 1) {
				GetComponent<AudioSource> ().Play ();
			}
						if (esa01 == true || esa02 == true || ball == true || bomb == true) {
								if (esa01 == true) {
										if (itemMaster.item != null) {
												Destroy (itemMaster.item.gameObject);
										}
										
										itemMaster.item = Instantiate (dropObj);
										// This records the spawned item's x scale at spawn on
										// Item1master, next to the item.
										itemMaster.scale = itemMaster.item.transform.localScale.x;
										itemMaster.item.transform.position = Camera.main.transform.position;
										// Items start at the camera position and fly along the
										// forward axis of the camera's parent. The first food
										// flies at speed 10 and the other kinds at 20.
										Vector3 force = Camera.main.transform.parent.transform.forward.normalized;
										itemMaster.item.GetComponent<Rigidbody> ().velocity = force * 10.0f;
								} else if (esa02 == true) {
										if (itemMaster.item2 != null) {
												Destroy (itemMaster.item2.gameObject);
										}
										
										itemMaster.item2 = Instantiate (dropObj);
										itemMaster.scale2 = itemMaster.item2.transform.localScale.x;
										itemMaster.item2.transform.position = Camera.main.transform.position;
										Vector3 force2 = Camera.main.transform.parent.transform.forward.normalized;
										itemMaster.item2.GetComponent<Rigidbody> ().velocity = force2 * 20.0f;
								} else if (ball == true) {
									if (itemMaster.item3 != null) {
										Destroy (itemMaster.item3.gameObject);
									}
									
									itemMaster.item3 = Instantiate (dropObj);
									
									itemMaster.item3.transform.position = Camera.main.transform.position;
									Vector3 force2 = Camera.main.transform.parent.transform.forward.normalized;
									itemMaster.item3.GetComponent<Rigidbody> ().velocity = force2 * 20.0f;
								} else {
									// A previous bomb is not destroyed here. Its countDown is set
									// to 999, and item4 then points to the new bomb.
									if(itemMaster.item4!=null){
										itemMaster.item4.GetComponent<BombHouse>().countDown=999;
									}
									itemMaster.item4 = Instantiate (dropObj);
									
									itemMaster.item4.transform.position = Camera.main.transform.position;
									Vector3 force2 = Camera.main.transform.parent.transform.forward.normalized;
									itemMaster.item4.GetComponent<Rigidbody> ().velocity = force2 * 20.0f;
								}
						} else {
								if (wear != null) {
										Destroy (wear.gameObject);
								}

								// Random.Range with int bounds excludes the upper bound, so the
								// result is 1 to 5, one for each wear prefab.
								wearNumber = Random.Range (1, 6);
								if (wearNumber == 1) {
										wear = Instantiate (wearObj01);
								}
								if (wearNumber == 2) {
										wear = Instantiate (wearObj02);
								}
								if (wearNumber == 3) {
										wear = Instantiate (wearObj03);
								}
								if (wearNumber == 4) {
										wear = Instantiate (wearObj04);
								}
								if (wearNumber == 5) {
										wear = Instantiate (wearObj05);
								}
								// The thrown clothing gets the Okurumi tag and a Rigidbody here.
								// Continuous collision detection keeps a fast throw from passing
								// through thin colliders.
								wear.tag = "Okurumi";
								wear.AddComponent<Rigidbody> ();
								wear.GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Continuous;
								wear.transform.position = Camera.main.transform.position;

								Vector3 force = Camera.main.transform.parent.transform.forward.normalized;
								wear.GetComponent<Rigidbody> ().velocity = force * 10.0f;
						}
				}
		}
}
