/*
 * Holds four item objects and two scales; the house adds it to ItemMaster.
 */
using UnityEngine;

public class Item1master : MonoBehaviour {

	public GameObject item, item2, item3, item4;
	public float scale, scale2;
}
