using UnityEngine;

public class CreateYukkuri : MonoBehaviour {

	public int roomNumber;
}
