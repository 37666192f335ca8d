/*
 * Holds a camera z position; the kitchen sets it to -50.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	public float zPos;
}
