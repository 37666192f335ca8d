/*
 * Drives an object in a cooking scene. A random action code picks its animation, turning and
 * ground movement, while the FireSwitch heat timer advances a burn stage that swaps materials,
 * changes animator speed and finally locks it in action 17. Update runs the capture, eaten,
 * cooking, sleep and dropping rules in order, maps actionType to an animator integer, and rerolls
 * the action once nowActionTime passes 8. FixedUpdate fills grounded, which OnCollisionStay reads
 * to set the rigidbody velocity.
 */
using UnityEngine;

public class YukkuriMoveCook
	: MonoBehaviour
{
	public bool endCook;

	public bool eated = false;
	public GameObject eatSound01;
	public GameObject eatSound02;
	public GameObject eatSound03;
	public GameObject eatSound04;
	public GameObject eatSound05;
	GameObject sound;
	public GameObject forkSound;

	bool capture = false;
	float captureOkTime;
	GameObject fork;
	GameObject guiDish;

	bool tired = false;

	int yakiguai = 0;
	public Material[] otherMaterials;
	Transform sphere01;
	float yakiGuaiTime;

	public GameObject nakiSound;
	float nakiTime;

	GameObject fire;
	FireSwitch fireSwitch;

	int nerukaNobiru;

	float sleepTime;

	public AudioClip clip01;
	public AudioClip clip02;
	public AudioClip clip03;

	bool onara = false;
	public GameObject shitObj;
	int unkoAmmo;
	float nowUnkoTime;

	/// <summary>
	/// Rises by one when action 15 ends and falls by one after other rerolls. Values of 10 or more
	/// are rerolled to 10..maxKuufuku, and below -30 the voice clips in OnCollisionStay stop.
	/// </summary>
	public int kuufuku;
	public int maxKuufuku = 20;

	Transform child;
	Animator animator;

	/// <summary>
	/// Random.Range(-10, 15) yields -10 to 14, and 16 and 17 are set by the dropping and sleep
	/// rules. Update turns each value into an animator state and a turn.
	/// </summary>
	public int actionType;
	/// <summary>
	/// The action is rerolled once this exceeds 8, so a start of 0..7 lasts 1 to 8 seconds, and a
	/// negative start lengthens the action.
	/// </summary>
	public float nowActionTime;
	Vector3 moveVelocity;

	/// <summary>
	/// Sets the uniform scale every frame, the ground-check radius (half of it) and the base
	/// animator speed.
	/// </summary>
	public float taichou = 0.5f;
	public float moveScale = 1;
	public int mynumber = 0;

 	float groundedRadius = 0.25f;
	[SerializeField]
	private LayerMask whatIsGround;
	Transform groundCheck;
	public Collider[] grounded;

	void Start () 
	{
		fork = GameObject.FindWithTag ("Fork");
		guiDish = GameObject.FindWithTag ("GuiDish");
		sphere01 = transform.Find ("Yukkuri01").transform.Find ("Sphere01");

		// Burn progress starts at 0 to 21. It advances only while fireTime is 20 or more, gives
		// stages at 35, 50 and 70, and stops at 100.
		yakiGuaiTime = Random.Range (0, 22);
		nakiTime = Random.Range (0, 5);

		fire = GameObject.Find ("FireSwitch");
		fireSwitch = fire.GetComponent<FireSwitch>();

		sleepTime = Random.Range (0, 180f);
		GetComponent<AudioSource> ().pitch = Random.Range (1.1f, 1.8f);

		nowUnkoTime = Random.Range (0f, 360f);

		unkoAmmo = Random.Range (1, 6);


		kuufuku = Random.Range (0, 10);

		child = transform.Find ("Yukkuri01");
		animator = child.GetComponent<Animator> ();

		transform.rotation = Quaternion.Euler(0f, Random.Range (0, 360), 0f);
		actionType = Random.Range (-10, 15);

		groundCheck = transform.Find ("GroundCheck");
	}

	void FixedUpdate()
	{
		// For example, taichou 2 checks a sphere of radius 1.
		groundedRadius = taichou/2;
		grounded = Physics.OverlapSphere(groundCheck.position, groundedRadius, whatIsGround);
	}

	void Update () {
		if (capture) {
			captureOkTime += Time.deltaTime; 
			// && binds before ||, so a click counts after 0.5 s and the fork moves anyway after
			// 1.5 s.
			if (Input.GetMouseButtonDown (0)&&captureOkTime > 0.5f||captureOkTime > 1.5f) {
				// Writing a non-zero value makes the fork move only once per capture.
				if(fork.GetComponent<Fork>().itadakimasTime == 0){
					fork.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y - 20f, Camera.main.transform.position.z + 30f);
					fork.GetComponent<Fork> ().itadakimasTime = 0.001f;
				}
			}
		}

		if (eated) {
			eated = false;
			if (yakiguai == 0) {
				sound = Instantiate (eatSound01);
			}
			if (yakiguai == 1) {
				sound = Instantiate (eatSound02);
			}
			if (yakiguai == 2) {
				sound = Instantiate (eatSound03);
			}
			if (yakiguai == 3) {
				sound = Instantiate (eatSound04);
			}
			if (yakiguai == 4) {
				sound = Instantiate (eatSound05);
			}
			sound.transform.position = transform.position;
			// Destroy takes effect after the frame, so the rest of this Update still runs.
			Destroy (this.gameObject);
		}

		if (endCook == false) {
			if (fireSwitch.fireTime >= 20) {
				tired = true;
			}
			// Stage 1 needs only heat. Each later stage needs the previous stage plus a time
			// window, so the stages go in order, and otherMaterials needs indices 1 to 4.
			if (fireSwitch.fireTime >= 20f && yakiguai == 0) {
				yakiguai = 1;
				sphere01.GetComponent<Renderer> ().material = otherMaterials [1];
			}
			if (yakiGuaiTime >= 35f && yakiGuaiTime < 50f && yakiguai == 1) {
				yakiguai = 2;
				sphere01.GetComponent<Renderer> ().material = otherMaterials [2];
			}
			if (yakiGuaiTime >= 50f && yakiGuaiTime < 70f && yakiguai == 2) {
				yakiguai = 3;
				sphere01.GetComponent<Renderer> ().material = otherMaterials [3];
			}
			if (yakiGuaiTime >= 70f && yakiguai == 3) {
				yakiguai = 4;
				sphere01.GetComponent<Renderer> ().material = otherMaterials [4];
			}

			if (yakiGuaiTime < 100f) {

				// Larger bodies animate slower: taichou 0.8 gives 2, 2 gives 1, and 3.7 gives 0.5.
				// Values above 4 leave the speed unchanged.
				if (taichou < 1) {
					animator.speed = 2f;
				}
				if (taichou >= 1 && taichou < 1.5f) {
					animator.speed = 1.5f;
				}
				if (taichou >=1.5f && taichou < 3) {
					animator.speed = 1f;
				}
				if (taichou >= 3 && taichou < 3.5f) {
					animator.speed = 0.75f;
				}
				if (taichou >= 3.5f && taichou <= 4) {
					animator.speed = 0.5f;
				}
				// nakiTime restarts at 0 to 2, so crying repeats after about 6 to 8 s, or 3 to 5 s
				// once fireTime reaches 30.
				if (fireSwitch.fireTime >= 20f) {
					yakiGuaiTime += Time.deltaTime;
					animator.speed = 2f;
					if (yakiGuaiTime >= 70) {
						animator.speed = 0.4f;
					}
					if (yakiGuaiTime < 70) {
						nakiTime += Time.deltaTime;
						if (nakiTime > 8 && fireSwitch.fireTime < 30) {
							nakiTime = Random.Range(0, 3);
							GameObject ObjSound = Instantiate (nakiSound);
							ObjSound.transform.position = transform.position;
						}
						if (nakiTime > 5 && fireSwitch.fireTime >= 30) {
							nakiTime = Random.Range(0, 3);
							GameObject ObjSound = Instantiate (nakiSound);
							ObjSound.transform.position = transform.position;
						}
	

					}
				}



			}

			// These run after the size and heat settings, so from 35 onward they win.
			if (yakiGuaiTime >= 35) {
				animator.speed = 0.5f;
			}
			if (yakiGuaiTime >= 50) {
				animator.speed = 0.4f;
			}
			if (yakiGuaiTime >= 70) {
				animator.speed = 0.3f;
			}
			if (yakiGuaiTime >= 80) {
				animator.speed = 0.2f;
			}
		}
			

			if (yakiGuaiTime >= 100) {
			animator.speed = 0.2f;
			actionType = 17;
		} else {
				if (tired && fireSwitch.fireTime < 10) {
					tired = false;
					sleepTime = 999;
					actionType = 17;
					nowActionTime = Random.Range(-100, 0);
				}
				if (yakiGuaiTime >= 80) {
					// Past 80 the rotation constraints are cleared every frame, so the body can
					// tip over.
					transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				}
			
				// Sleep and dropping counters only run while awake and while fireTime is below 20.
				if (actionType != 17 && fireSwitch.fireTime < 20) {
					sleepTime += Time.deltaTime;
					nowUnkoTime += Time.deltaTime;
				}
			
				// After 180 s awake, the body faces the camera and sleeps for 28 to 48 s, and
				// nerukaNobiru (0 or 1) picks the sleep animation.
				if (sleepTime > 180 && actionType != 16 && actionType != 15 && actionType != 17 && actionType != 18) {
					nerukaNobiru = Random.Range (0, 2);
					transform.LookAt (Camera.main.transform.position);
					actionType = 17;
					transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					nowActionTime = Random.Range (-40f, -20f);
				}
			
				// With the fire at 20 or more, sleeping, idle (≤ 2) and dropping (16) become walk
				// type 6 every frame, and the drop timer goes to -999.
				if (fireSwitch.fireTime >= 20 && (actionType == 17 || actionType <= 2 || actionType == 16)) {
					nowUnkoTime = -999;
					sleepTime = 0;
					actionType = 6;
				}
				
				// onara is set by action 15. When the supply is empty it is refilled to 1..5 and
				// onara is cleared, but this entry into 16 still happens.
				if (onara && nowUnkoTime > 360f && actionType != 16 && actionType != 15 && actionType != 17 && actionType != 18) {
					if (unkoAmmo <= 0) {
						unkoAmmo = Random.Range (1, 6);
						onara = false;
					}
					actionType = 16;
				}
			
		}

			transform.localScale = new Vector3 (taichou, taichou, taichou);
		
			if (capture == false) {
				// While held by the fork the timer stops, so the action does not reroll.
				nowActionTime += Time.deltaTime;
			}
			
			// Types -4 to -10, 7 of the 25 rerolls, become walk type 6 with a fresh 0 to 7 s
			// timer.
			if (actionType == -4) {
			actionType = 6;
				nowActionTime = Random.Range (0, 7f);
			}
			
			if (actionType == -5) {
			actionType = 6;
				nowActionTime = Random.Range (0, 7f);
			}
			

			
			if (actionType <= -6 || actionType <= -9||actionType <= -10) {
			actionType = 6;
				nowActionTime = Random.Range (0, 7f);
			}
			
			if (actionType == -7) {
			actionType = 6;
				nowActionTime = Random.Range (0, 7f);
			}
			
			if (actionType == -8) {
			actionType = 6;
				nowActionTime = Random.Range (0, 7f);
			}
			
			// Types -3 to -1 map to animator state 5 and 0 to 2 map to state 0. Types 3 to 14 and
			// 19 map to state 1, turning ±5°/s for -2 and -1 and ±30°/s for 1, 2, 4, 5 and 9 to
			// 14.
			if (actionType == -3) {
				animator.SetInteger ("ActionType", 5);
			}
			
			if (actionType == -2) {
				animator.SetInteger ("ActionType", 5);
				transform.Rotate (Vector3.up * 5 * Time.deltaTime);
			}
			
			if (actionType == -1) {
				animator.SetInteger ("ActionType", 5);
				transform.Rotate (-Vector3.up * 5 * Time.deltaTime);
			}
			
			if (actionType == 0) {
				animator.SetInteger ("ActionType", 0);
			}
			
			if (actionType == 1) {
				animator.SetInteger ("ActionType", 0);
				transform.Rotate (Vector3.up * 30 * Time.deltaTime);
			}
			
			if (actionType == 2) {
				animator.SetInteger ("ActionType", 0);
				transform.Rotate (-Vector3.up * 30 * Time.deltaTime);
			}
			
			if (actionType == 3) {
				animator.SetInteger ("ActionType", 1);
			}
			
			if (actionType == 4) {
				animator.SetInteger ("ActionType", 1);
				transform.Rotate (Vector3.up * 30 * Time.deltaTime);
			}
			
			if (actionType == 5) {
				animator.SetInteger ("ActionType", 1);
				transform.Rotate (-Vector3.up * 30 * Time.deltaTime);
			}
			
			if (actionType >= 6 && actionType <= 8) {
				animator.SetInteger ("ActionType", 1);
			}
			if (actionType >= 9 && actionType <= 11) {
				animator.SetInteger ("ActionType", 1);
				transform.Rotate (Vector3.up * 30 * Time.deltaTime);
			}
			if (actionType >= 12 && actionType <= 14) {
				animator.SetInteger ("ActionType", 1);
				transform.Rotate (-Vector3.up * 30 * Time.deltaTime);
			}
			
			if (actionType == 15) {
				animator.SetInteger ("ActionType", 2);
				onara = true;
			}
			
			if (actionType == 16) {
				animator.SetInteger ("ActionType", 3);
			}
			
			if (actionType == 17) {
				if (nerukaNobiru == 0||yakiGuaiTime > 100) {
					animator.SetInteger ("ActionType", 4);
				} else {
					animator.SetInteger ("ActionType", 5);
					// The standing sleep locks X and Z rotation so the body stays upright.
					transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
				}
			}
			
			if (actionType == 18) {
				animator.SetInteger ("ActionType", 6);
			}
			
			if (actionType == 19) {
				animator.SetInteger("ActionType", 1);
			}



			// Rerolls stop once burn reaches 100.
			if (yakiGuaiTime < 100 && nowActionTime > 8) {
				if (actionType == 15) {
					kuufuku += 1;
		
					// For example, kuufuku 9 becomes 10 and is then rerolled to 10..20 with the
					// default maximum.
					if (kuufuku < 0) {
						kuufuku = 0;
					}
					if (kuufuku >= 10) {
						kuufuku = Random.Range (10, maxKuufuku + 1);
					}

					actionType = Random.Range (-10, 15);
					if (actionType >= -9 && actionType <= -4) {
						if (actionType == -9 && actionType == -10 || actionType <= -6 || actionType <= -4) {
							nowActionTime = Random.Range (-40, -20f);
						} else {
							nowActionTime = Random.Range (-20, -10f);
						}
					} else {
						nowActionTime = Random.Range (0, 7f);
					}
			
				} else if (actionType == 16 && unkoAmmo > 0 || nowUnkoTime > 360) {
					GameObject shit = Instantiate (shitObj);
					Vector3 shitPos = transform.position;
					shitPos.y += 2;
					shit.transform.position = shitPos;
					unkoAmmo -= 1;
					actionType = 16;
					nowActionTime = Random.Range (0, 7f);
					nowUnkoTime = Random.Range (0f, 120f);
				} else if (actionType == 17) {
					// Waking picks a random heading, relocks tilt and restarts sleepTime at 0 to
					// 119.
					transform.rotation = Quaternion.Euler(0f, Random.Range (0, 360), 0f);
					transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
					sleepTime = Random.Range (0, 120);
					actionType = Random.Range (-10, 15);
					if (actionType >= -9 && actionType <= -4) {
						if (actionType == -9 && actionType == -10 || actionType <= -6 || actionType <= -4) {
							nowActionTime = Random.Range (-40, -20f);
						} else {
							nowActionTime = Random.Range (-20, -10f);
						}
					} else {
						nowActionTime = Random.Range (0, 7f);
					}
				} else {
					// This also covers action 16 once the supply is empty.
					kuufuku -= 1;
					actionType = Random.Range (-10, 15);
					if (actionType >= -9 && actionType <= -4) {
						if (actionType == -9 && actionType == -10 || actionType <= -6 || actionType <= -4) {
							nowActionTime = Random.Range (-40, -20f);
						} else {
							nowActionTime = Random.Range (-20, -10f);
						}
					} else {
						nowActionTime = Random.Range (0, 7f);
					}
				}
			}
		}

	

	void OnCollisionStay()
	{
		// Only below burn 70, and only for ground hits found in FixedUpdate. The velocity is
		// replaced, so actions outside the moving sets stop dead.
		if (yakiGuaiTime < 70) {
			foreach (Collider hit in grounded) {
					if (hit) {
						moveVelocity = Vector3.zero;
				
						// Types 6 to 14 move at moveScale, halved from burn 60. Types -10 to -4
						// and 19 move at twice moveScale.
						if (actionType >= 6 && actionType <= 14 || actionType >= -10 && actionType <= -4 || actionType == 19) {
						if (actionType > -4 && actionType != 19) {
							if (yakiGuaiTime < 60) {
								moveVelocity += transform.forward * moveScale;
							} else {
								moveVelocity += transform.forward * (moveScale / 2);
							}
						} else {
							moveVelocity += transform.forward * (2 * moveScale);
						}

					}
				
					if (yakiGuaiTime < 35) {
						// Below burn 35, walking and jumping types add an upward velocity of 5.
						if (actionType >= 3 && actionType <= 14 || actionType == 18 || actionType >= -10 && actionType <= -5) {
							if (actionType != 19) {
								moveVelocity += new Vector3 (0, 5, 0);
							}


							// There is a 1 in 20 chance per call, with clip01 picked 7 times in
							// 10.
							if(this.GetComponent<AudioSource>().isPlaying == false && Random.Range(0,20) == 1 && kuufuku >= -30){
								int sound = Random.Range(0,10);
								if(sound <= 6){
									this.GetComponent<AudioSource>().clip = clip01;
								}else{
									this.GetComponent<AudioSource>().clip = clip02;
								}
								this.GetComponent<AudioSource>().Play();
							}
						}
					}

					GetComponent<Rigidbody>().velocity = moveVelocity;
				}
			}
		}
	}

	void OnMouseDown(){
		if (guiDish.GetComponent<Dish> ().dinner == true) {
			if (fork.GetComponent<Fork> ().Yukkuri == null) {
				// Below burn 30 a cry plays along with the fork sound.
				if (yakiGuaiTime < 30) {
					GameObject forkObj01 = Instantiate (forkSound);
					forkObj01.transform.position = transform.position;
					GameObject nakiObj = Instantiate (nakiSound);
					nakiObj.transform.position = transform.position;
				} else {
					GameObject forkObj01 = Instantiate (forkSound);
					forkObj01.transform.position = transform.position;
				}
				// Zeroing itadakimasTime lets the capture block in Update move the fork.
				fork.GetComponent<Fork> ().itadakimasTime = 0;
				fork.GetComponent<Fork> ().Yukkuri = this.gameObject;
				capture = true;
			}
		}
	}

	void OnTriggerEnter(Collider col){
	}

	void OnTriggerExit(Collider col){
	}
}
