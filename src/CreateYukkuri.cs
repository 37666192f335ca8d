using UnityEngine;

public class CreateYukkuri : MonoBehaviour {

	public int roomNumber;
	public GameObject yukkuriObj;

	// Rebuilds the creature that GuiDoor saved with the "cap" prefix, in the room it was taken to.
	// Its slot is marked taken and capMyId goes back to 0, so it is built only once.
	void Start () {
		int id = PlayerPrefs.GetInt ("capMyId");
		if (id != 0) {
			GameObject yukkuri = Instantiate (yukkuriObj, transform.position, transform.rotation);
			yukkuri.name = yukkuriObj.name;
			yukkuri.transform.parent = transform;
			HouseYMove traits = yukkuri.GetComponent<HouseYMove> ();
			traits.myId = id;
			traits.myNumber = PlayerPrefs.GetInt ("capMyNumber");
			traits.requestHat = PlayerPrefs.GetInt ("capRequestHat");
			traits.kashikoi = PlayerPrefs.GetInt ("capKashikoi") == 1;
			traits.kashikoiLV2 = PlayerPrefs.GetInt ("capKashikoiLV2") == 1;
			traits.seiYokuMajin = PlayerPrefs.GetInt ("capSeiYokuMajin") == 1;
			traits.jusei = PlayerPrefs.GetInt ("capJusei") == 1;
			traits.taichou = PlayerPrefs.GetFloat ("capTaichou");
			traits.unchiMamireTime = PlayerPrefs.GetFloat ("capUnchiMamireTime");
			traits.jumyouTime = PlayerPrefs.GetFloat ("capJumyouTime");
			traits.kuufukuTime = PlayerPrefs.GetFloat ("capKuufukuTime");
			traits.firedTime = PlayerPrefs.GetFloat ("capFiredTime");
			traits.hoshokuKowai = PlayerPrefs.GetInt ("capHoshokuKowai");
			traits.oldHat = PlayerPrefs.GetInt ("capOldHat");
			traits.bodyTypeSave = PlayerPrefs.GetInt ("capBodyType");
			PlayerPrefs.SetInt ("myId" + id, id);
			PlayerPrefs.SetInt ("capMyId", 0);
		}
	}
}
