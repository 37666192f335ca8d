/*
 * Moves a 2D body that is affected by belt surfaces. FixedUpdate tests two overlap circles at the
 * "GroundCheck" child against two layer masks and stores the results as flags. Update reads those
 * flags to apply timed forces: a hop each second on the main belt layer, a push every 0.1 s scaled
 * by the camera's BeltSystem2D.beltSpeed, and a vertical push on the second layer. It also flips
 * facing at random intervals and sets the animator integer from whether the belt speed is zero.
 */
using UnityEngine;

public class YukkuriMove2D
    : MonoBehaviour
{ 

		float BeltRadius = 0.5f;       

		private BeltSystem2D beltSystem;

		[SerializeField]
		private LayerMask whatIsBeltLeftUp;
		bool BeltLeftUpOn;

		[SerializeField]
		private LayerMask whatIsBelt;
		bool BeltOn;

		Transform groundCheck;

		float beltTime;
		float beltLeftUpTime;

		Animator animator;

		float moveTime;

		float mukiTime;

		void Start()
		{
	
				animator = GetComponent<Animator> ();
				// Random.Range(0, 5) with ints yields 0 to 4. A flip happens once this passes 5,
				// so the first flip comes after 1 to 5 seconds.
				mukiTime = Random.Range (0, 5);

				groundCheck = transform.Find ("GroundCheck");

				beltSystem = Camera.main.GetComponent<BeltSystem2D> ();

				// The sign of localScale.x stores facing, and its size scales the hop forces.
				float scale = Random.Range (0.2f, 1.5f);

				transform.localScale = new Vector3 (scale, scale, scale);

		}

		void FixedUpdate()
		{
				BeltOn = Physics2D.OverlapCircle (groundCheck.position, BeltRadius, whatIsBelt);
				BeltLeftUpOn = Physics2D.OverlapCircle (groundCheck.position, BeltRadius, whatIsBeltLeftUp);
		}

		void Update()
		{

				mukiTime += Time.deltaTime;
				if (mukiTime > 5) {
						mukiTime = Random.Range (0, 5);
					Vector3 temp = transform.localScale;
					temp.x *= -1;
					transform.localScale = temp;
				}

				if (BeltOn) {
						
						moveTime -= Time.deltaTime;
						if (moveTime <= 0) {
								moveTime = 1;
								if (transform.localScale.x > 0) {
										GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 50 * transform.localScale.x);
								} else {
							GetComponent<Rigidbody2D> ().AddForce (-1*Vector2.up * 50 * transform.localScale.x);
						}
						if (transform.localScale.x > 0) {
							GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 50 * transform.localScale.x);
						} else {
							GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 50 * transform.localScale.x);
						}
								
						}

						beltTime -= Time.deltaTime;
						if (beltTime <= 0) {
								beltTime = 0.1f;
								GetComponent<Rigidbody2D> ().AddForce (Vector2.right * beltSystem.beltSpeed * 20);
						}
						
				} else {
						// Zeroing the timer while off the belt makes the push fire on the first
						// frame back on it.
						beltTime = 0;
				}

				if (BeltLeftUpOn) {
						beltLeftUpTime -= Time.deltaTime;
						if (beltLeftUpTime <= 0) {
								beltLeftUpTime = 0.1f;
								// With a positive beltSpeed this pushes downward, at half the
								// strength of the sideways belt push.
								GetComponent<Rigidbody2D> ().AddForce (Vector2.up * -1 * beltSystem.beltSpeed * 10);
						}
				} else {
						beltLeftUpTime = 0;
				}


			

				if (beltSystem.beltSpeed == 0) {
						animator.SetInteger ("AnimInt", 0);
				} else {
						animator.SetInteger ("AnimInt", 1);
				}


		}


}
