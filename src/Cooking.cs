/*
 * Holds a food's ingredient number; the kitchen gives 1 to 3.
 */
using UnityEngine;

public class Cooking : MonoBehaviour {

	public int materialNumber;
}
