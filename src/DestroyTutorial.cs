/*
 * Fades a GUIText tutorial once the player holds a mouse button without moving the cursor.
 * moveOkTime measures that still hold and is clamped to 0..0.35. Below 0.2 the text is tinted
 * yellow and keeps its alpha; from 0.2 up it turns white and loses 0.02 alpha every 0.05 seconds
 * until it is destroyed.
 */
using UnityEngine;

public class DestroyTutorial : MonoBehaviour {

	private float moveOkTime;
	private float destroyTime;
	private Vector3 oldMousePos;

	void Start () {
	
	}

	void Update () {
		if (moveOkTime >= 0.2f) {
			destroyTime += Time.deltaTime;
			if (destroyTime > 0.05f) {
				destroyTime = 0f;
				GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, GetComponent<GUIText> ().color.a - 0.02f);
				if (GetComponent<GUIText> ().color.a <= 0f) {
					Destroy (gameObject);
				}
			}
		} else {
			GetComponent<GUIText> ().color = new Color (1f, 1f, 0f, GetComponent<GUIText> ().color.a);
		}
		if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1)) {
			oldMousePos = Input.mousePosition;
		}
		// && binds tighter than ||, so either button held still counts. oldMousePos is refreshed
		// on each press and at the end of every frame, so equality means no cursor movement since
		// the previous frame.
		if (Input.GetMouseButton (0) && oldMousePos == Input.mousePosition || Input.GetMouseButton (1) && oldMousePos == Input.mousePosition) {
			moveOkTime += Time.deltaTime;
		} else {
			// Below 0.2, a break in the still hold resets the timer. Past 0.2, moving with a
			// button held leaves it unchanged, and releasing drains it: from the 0.35 cap that
			// gives 0.15 seconds more fading, then a reset to 0.
			if (moveOkTime < 0.2f) {
				moveOkTime = 0;
			} else if (!Input.GetMouseButton (0) && !Input.GetMouseButton (1)) {
				moveOkTime -= Time.deltaTime;
			}
		}
		oldMousePos = Input.mousePosition;

		if (moveOkTime > 0.35f) {
			moveOkTime = 0.35f;
		} 
		if (moveOkTime < 0f) {
			moveOkTime = 0;
		}
	}
}
