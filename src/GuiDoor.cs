/*
 * Turns a click on a door into a scene change, and first saves to PlayerPrefs the state the next
 * scene needs. Start sets the room capacity and finds the player. Update runs a timer that
 * SeneChange checks: doors 999 and 1000 load at once, and the other doors act only once the timer
 * reaches 2 seconds. myNumber selects the door: forest doors (0, 2) and room doors (1, 5, 6) can
 * copy the carried creature into cap* keys and rewrite room counts, door 4 recounts the occupied
 * id slots, and door 3 only loads its scene. Creature ids live in keys "myId"+n, where a value of
 * 0 marks a free slot.
 */
using UnityEngine;

public class GuiDoor : MonoBehaviour {
	private bool load2;
	public bool thisIsRestaurant;
	private float limiter;
	public int myNumber;
	private PlayerMove player;
	private GameObject creatYukkuri;
	/// <summary>
	/// Room capacity is 20 when the maxYukkuri preference is 0 or unset, and 40 otherwise. At 40
	/// the second id blocks (61 to 120) are also searched and counted.
	/// </summary>
	int maxnum;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("maxYukkuri") == 0) {
			maxnum = 20;
		} else {
			maxnum = 40;
		}
		// This needs an object tagged Player that has a PlayerMove, because the carry branches of
		// SeneChange read its catched and yukkuri fields.
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerMove> ();

		}
	
	// Update is called once per frame
	void Update () {
	// The timer stops growing near 4 seconds. SeneChange only compares it with 2, and sets it to 0
	// for doors 999 and 1000.
	if (limiter < 4) {
			limiter += Time.deltaTime;
				}
	}

	/// <summary>
	/// This is the entry point for UI buttons. Unlike OnMouseDown, it has no distance check.
	/// </summary>
	public  void OnMouseDownUI(){
		SeneChange ();

	}
	
	void  OnMouseDown(){
		// A click on the door object counts only when the main camera is within 10 units of it.
		if (Vector3.Distance (Camera.main.transform.position, transform.position) <= 10) {
		// A door with exactly this child count stores the Christmas flag and removes itself
		// instead of changing scene.
		if(transform.childCount==99999){
			PlayerPrefs.SetInt("Christmas",1);
				Destroy(gameObject);
			}else{
				SeneChange();
			}
			}
	}


	void SeneChange () {
		 // Doors 999 and 1000 ignore the timer. Setting limiter to 0 also makes the limiter >= 2
		 // test below fail, so the rest of this call does nothing for them.
		 if (myNumber == 999) {
			limiter = 0;
			Application.LoadLevel("NewTitle");
		}
		if(myNumber ==1000){
			limiter=0;
			Application.LoadLevel("house");
		}
		// The branches below use this object's child count as the number of creatures in the
		// current scene. The -1 in the carry branches treats the carried creature as one of those
		// children.
		creatYukkuri = GameObject.Find("CreateYukkuri");
		// limiter starts at 0 when this object is created, so clicks in its first two seconds do
		// nothing here.
		if (limiter >= 2) {
						// Door 0 picks a forest scene by time of day and door 2 loads the snow
						// forest. Both first save any carried creature into cap* keys.
						if (myNumber == 0 || myNumber==2) {
								if (player.catched && player.yukkuri != null) {
									     // A creature that already has an id keeps it in capMyId.
									     // Its slot key is reset to 0, which frees that slot.
									     if(player.yukkuri.GetComponent<HouseYMove>().myId!=0){
											PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
										int i = 0;
										int ii=0;
										for(i=1;i<=20 && ii==0;i++){
											if(PlayerPrefs.GetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId)==player.yukkuri.GetComponent<HouseYMove>().myId){
												PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId,0);
												ii=1;
											}
										}
										if(ii==0){
											for(i=61;i<=80 && ii==0 ;i++){
												if(PlayerPrefs.GetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId)==player.yukkuri.GetComponent<HouseYMove>().myId){
													PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId,0);
													ii=1;
												}
											}
										}
									} else {
										// A creature without an id gets the first free slot,
										// searching 1 to 20 and then 61 to 80 whatever maxnum is.
										// Only capMyId is written, so the slot itself stays free.
										PlayerPrefs.SetInt("capMyId",0);
										int i = 0;
										int ii=0;
										for(i=1;i<=20 && ii==0;i++){
											if(PlayerPrefs.GetInt("myId"+i)==0){
												PlayerPrefs.SetInt("capMyId", i);
												ii=1;
											}
										}
										if(ii==0){
											for(i=61;i<=80 && ii==0;i++){
												if(PlayerPrefs.GetInt("myId"+i)==0){
													PlayerPrefs.SetInt("capMyId", i);
													ii=1;
												}
											}
										}

									}

									// If every searched slot is taken, capMyId falls back to a
									// random id from 1 to 20, because Random.Range with int bounds
									// excludes the upper bound.
									if(PlayerPrefs.GetInt("capMyId")==0){
										PlayerPrefs.SetInt("capMyId",Random.Range(1,21));
									}
									
									// This saves a snapshot of the carried creature's fields.
									// Booleans are stored as 0 or 1 because PlayerPrefs holds only
									// ints, floats and strings.
									PlayerPrefs.SetInt("capMyNumber",player.yukkuri.GetComponent<HouseYMove> ().myNumber);
										PlayerPrefs.SetInt ("capRequestHat", player.yukkuri.GetComponent<HouseYMove> ().requestHat);
										if (player.yukkuri.GetComponent<HouseYMove> ().kashikoi != true) {
											PlayerPrefs.SetInt ("capKashikoi", 0);
										} else {
											PlayerPrefs.SetInt ("capKashikoi", 1);
										}

										if (player.yukkuri.GetComponent<HouseYMove> ().kashikoiLV2 != true) {
											PlayerPrefs.SetInt ("capKashikoiLV2", 0);
										} else {
											PlayerPrefs.SetInt ("capKashikoiLV2", 1);
										}
										if (player.yukkuri.GetComponent<HouseYMove> ().seiYokuMajin != true) {
											PlayerPrefs.SetInt ("capSeiYokuMajin", 0);
										} else {
											PlayerPrefs.SetInt ("capSeiYokuMajin", 1);
										}
										if (player.yukkuri.GetComponent<HouseYMove> ().jusei != true) {
											PlayerPrefs.SetInt ("capJusei", 0);
										} else {
											PlayerPrefs.SetInt ("capJusei", 1);
										}
										PlayerPrefs.SetFloat ("capTaichou", player.yukkuri.GetComponent<HouseYMove> ().taichou);
										
										PlayerPrefs.SetFloat ("capUnchiMamireTime", player.yukkuri.GetComponent<HouseYMove> ().unchiMamireTime);
										PlayerPrefs.SetFloat ("capJumyouTime", player.yukkuri.GetComponent<HouseYMove> ().jumyouTime);
										PlayerPrefs.SetFloat ("capKuufukuTime", player.yukkuri.GetComponent<HouseYMove> ().kuufukuTime);
										PlayerPrefs.SetFloat ("capFiredTime", player.yukkuri.GetComponent<HouseYMove> ().firedTime);
										PlayerPrefs.SetInt ("capHoshokuKowai", player.yukkuri.GetComponent<HouseYMove> ().hoshokuKowai);
										PlayerPrefs.SetInt ("capOldHat", player.yukkuri.GetComponent<HouseYMove> ().oldHat);
										PlayerPrefs.SetInt ("capBodyType", player.yukkuri.GetComponent<HouseYMove> ().bodyTypeSave);
										// The carried creature leaves this scene, so the saved
										// count is one less than the number of CreateYukkuri
										// children. With nothing carried, the full child count is
										// saved.
										PlayerPrefs.SetInt ("yukkuriCount", creatYukkuri.transform.childCount - 1);
								} else {
										PlayerPrefs.SetInt ("yukkuriCount", creatYukkuri.transform.childCount);
								}
				if (myNumber == 0) {					
					                       // The scene follows the SkysSystem hour: 4 to 11 loads
					                       // forest, 12 to 17 forestSunset, and 18 or later or 3
					                       // or earlier forestNight. For example, hour 15 loads
					                       // forestSunset.
					                       if(Camera.main.GetComponent<SkysSystem>().hour>=4&& Camera.main.GetComponent<SkysSystem>().hour<=11 ){
						                               Application.LoadLevel ("forest");
					                              }else if(Camera.main.GetComponent<SkysSystem>().hour>=12 && Camera.main.GetComponent<SkysSystem>().hour<=17 ){
						        									Application.LoadLevel ("forestSunset");
					        									}else if(Camera.main.GetComponent<SkysSystem>().hour>=18 ||Camera.main.GetComponent<SkysSystem>().hour<=3 ){				               
																		Application.LoadLevel ("forestNight");
				         		                       }
				
				} else {					
					Application.LoadLevel ("snowForest");
				}

						} else if (myNumber == 1 || myNumber == 5 || myNumber == 6) {
						// 1 once the carried creature is saved: it leaves, so the counts below drop by one.
						int carried = 0;
						// Door 1 leads to house, 5 to JpRoom and 6 to KidsRoom. A creature is
						// moved only when this door is not the restaurant's and the target room's
						// saved count is below maxnum. Otherwise the scene still loads, no
						// creature data is saved, and carried stays 0.
						if (thisIsRestaurant == false) {
								if ((PlayerPrefs.GetInt ("yukkuriCount") < maxnum && myNumber == 1) || (PlayerPrefs.GetInt ("yukkuriCountJpRoom") < maxnum && myNumber == 5) || (PlayerPrefs.GetInt ("yukkuriCountKidsRoom") < maxnum && myNumber == 6)) {
										
										if (player.catched && player.yukkuri != null) {

											
											// An existing id moves into the target room's block:
											// the first free slot becomes the new id, the old slot
											// key is set to 0, and capMyId gets the new id. Door 1
											// uses 1 to 20, door 5 uses 21 to 40 and door 6 uses
											// 41 to 60, each extended by 61 to 80, 81 to 100 or
											// 101 to 120 when maxnum is 40. The new slot key is
											// not written here. If no slot is free, the creature
											// keeps its id and capMyId is left as it was.
											if(player.yukkuri.GetComponent<HouseYMove>().myId!=0){
												if(myNumber ==1){
													bool ok = false;
													for(int i = 1;i<21 && ok==false;i++){
														if(PlayerPrefs.GetInt("myId"+i)==0){
															PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId, 0);
															player.yukkuri.GetComponent<HouseYMove>().myId=i;
															ok = true;
															PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
														}
														
													}
													if(maxnum==40&&ok==false){
														for(int i = 61;i<81 && ok==false;i++){
															if(PlayerPrefs.GetInt("myId"+i)==0){
																PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId, 0);
																player.yukkuri.GetComponent<HouseYMove>().myId=i;
																ok = true;
																PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
															}
															
														}
													}
												}else if(myNumber ==5){
													bool ok = false;
													for(int i = 21;i<41 && ok==false;i++){
														if(PlayerPrefs.GetInt("myId"+i)==0){
															PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId, 0);
															player.yukkuri.GetComponent<HouseYMove>().myId=i;
															ok = true;
															PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
														}
														
													}
													if(maxnum==40&&ok==false){
														for(int i = 81;i<101 && ok==false;i++){
															if(PlayerPrefs.GetInt("myId"+i)==0){
																PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId, 0);
																player.yukkuri.GetComponent<HouseYMove>().myId=i;
																ok = true;
																PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
															}											
														}
													}
												}else if(myNumber ==6){
													bool ok = false;
													for(int i = 41;i<61 && ok==false;i++){
														if(PlayerPrefs.GetInt("myId"+i)==0){
															PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId, 0);
															player.yukkuri.GetComponent<HouseYMove>().myId=i;
															ok = true;
															PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
														}
														
													}
													if(maxnum==40&&ok==false){
														for(int i = 101;i<121 && ok==false;i++){
															if(PlayerPrefs.GetInt("myId"+i)==0){
																PlayerPrefs.SetInt("myId"+player.yukkuri.GetComponent<HouseYMove>().myId, 0);
																player.yukkuri.GetComponent<HouseYMove>().myId=i;
																ok = true;
																PlayerPrefs.SetInt("capMyId",player.yukkuri.GetComponent<HouseYMove>().myId);
															}
															
														}
													}
												}
												
											} else {
												// A creature with no id only reserves an id of the
												// target room in capMyId; the slot is not marked
												// taken here.
												PlayerPrefs.SetInt("capMyId",0);
												int i = 0;
												int ii=0;
												// This is the offset of the target room's block. For
												// example, door 6 gives 40, so ids 41 to 60 are
												// tried, then 101 to 120 when maxnum is 40.
												int room = myNumber == 5 ? 20 : myNumber == 6 ? 40 : 0;
												for(i=room+1;i<=room+20 && ii==0;i++){
													if(PlayerPrefs.GetInt("myId"+i)==0){
														PlayerPrefs.SetInt("capMyId", i);
														ii=1;
													}
												}
												if(maxnum==40 &&ii==0){
													for(i=room+61;i<=room+80 && ii==0;i++){
														if(PlayerPrefs.GetInt("myId"+i)==0){
															PlayerPrefs.SetInt("capMyId", i);
															ii=1;
														}
													}
												}
												
											}

											// This writes the same snapshot of the creature's
											// fields as the forest branch does.
											PlayerPrefs.SetInt("capMyNumber",player.yukkuri.GetComponent<HouseYMove> ().myNumber);
											PlayerPrefs.SetInt ("capRequestHat", player.yukkuri.GetComponent<HouseYMove> ().requestHat);
											if (player.yukkuri.GetComponent<HouseYMove> ().kashikoi != true) {
												PlayerPrefs.SetInt ("capKashikoi", 0);
											} else {
												PlayerPrefs.SetInt ("capKashikoi", 1);
											}
											
											if (player.yukkuri.GetComponent<HouseYMove> ().kashikoiLV2 != true) {
												PlayerPrefs.SetInt ("capKashikoiLV2", 0);
											} else {
												PlayerPrefs.SetInt ("capKashikoiLV2", 1);
											}
											if (player.yukkuri.GetComponent<HouseYMove> ().seiYokuMajin != true) {
												PlayerPrefs.SetInt ("capSeiYokuMajin", 0);
											} else {
												PlayerPrefs.SetInt ("capSeiYokuMajin", 1);
											}
											if (player.yukkuri.GetComponent<HouseYMove> ().jusei != true) {
												PlayerPrefs.SetInt ("capJusei", 0);
											} else {
												PlayerPrefs.SetInt ("capJusei", 1);
											}
											PlayerPrefs.SetFloat ("capTaichou", player.yukkuri.GetComponent<HouseYMove> ().taichou);
											
											PlayerPrefs.SetFloat ("capUnchiMamireTime", player.yukkuri.GetComponent<HouseYMove> ().unchiMamireTime);
											PlayerPrefs.SetFloat ("capJumyouTime", player.yukkuri.GetComponent<HouseYMove> ().jumyouTime);
											PlayerPrefs.SetFloat ("capKuufukuTime", player.yukkuri.GetComponent<HouseYMove> ().kuufukuTime);
											PlayerPrefs.SetFloat ("capFiredTime", player.yukkuri.GetComponent<HouseYMove> ().firedTime);
											PlayerPrefs.SetInt ("capHoshokuKowai", player.yukkuri.GetComponent<HouseYMove> ().hoshokuKowai);
											PlayerPrefs.SetInt ("capOldHat", player.yukkuri.GetComponent<HouseYMove> ().oldHat);
											PlayerPrefs.SetInt ("capBodyType", player.yukkuri.GetComponent<HouseYMove> ().bodyTypeSave);



											// This lowers the count of the room being left. Doors
											// 5 and 6 write yukkuriCount, the count door 1
											// compares with maxnum. Door 1 writes the JpRoom count
											// when roomNumber is 50, and the KidsRoom count for
											// any other roomNumber.
											if(myNumber ==5 ||myNumber ==6){
												PlayerPrefs.SetInt ("yukkuriCount", creatYukkuri.transform.childCount - 1);

											}else{
												if(creatYukkuri.GetComponent<CreateYukkuri> ().roomNumber == 50){
													PlayerPrefs.SetInt ("yukkuriCountJpRoom", creatYukkuri.transform.childCount - 1);
												}else{
													PlayerPrefs.SetInt ("yukkuriCountKidsRoom", creatYukkuri.transform.childCount - 1);
												}
											}
											carried = 1;
											
										}

								}
						}

							// The source count is written again using carried, so it also holds
							// when nothing moved. For example, 7 children and a moved creature
							// save 6.
							if (myNumber == 5) {				
								PlayerPrefs.SetInt ("yukkuriCount", creatYukkuri.transform.childCount - carried);
								Application.LoadLevel ("JpRoom");
							} else if (myNumber == 6) {
								PlayerPrefs.SetInt ("yukkuriCount", creatYukkuri.transform.childCount - carried);
								Application.LoadLevel ("KidsRoom");
							} else if (myNumber == 1) {
										
			
								// Here only roomNumber 50 or 51 updates a count, while the branch
								// above treats any number other than 50 as KidsRoom.
								if (creatYukkuri != null) {
									if(creatYukkuri.GetComponent<CreateYukkuri> ().roomNumber == 50){
										PlayerPrefs.SetInt ("yukkuriCountJpRoom", creatYukkuri.transform.childCount - carried);
									}
									if(creatYukkuri.GetComponent<CreateYukkuri> ().roomNumber == 51){
										PlayerPrefs.SetInt ("yukkuriCountKidsRoom", creatYukkuri.transform.childCount - carried);
									}
								}
								Application.LoadLevel ("house");
											
							}
				} else if (myNumber == 3) {

								Application.LoadLevel ("Restaurant01");
						} else if (myNumber == 4) {
			// The three room counts are rebuilt from the id slots instead of the saved counts: a
			// nonzero key counts as occupied, and the id's block decides the room. For example,
			// with maxnum 40 and myId5, myId25 and myId85 set, the hall gets 1, JpRoom 2 and
			// KidsRoom 0.
			int cntJp=0;int cntKid=0;int cnthall=0;
			for(int i = 1;i<61;i++){
				if(PlayerPrefs.GetInt("myId"+i)!=0){
					if(i<=20){
						cnthall++;
					}else if(i<=40){
						cntJp++;
					}else{
						cntKid++;
					}
				}
			}
			if(maxnum==40){
				for(int i = 61;i<121;i++){
					if(PlayerPrefs.GetInt("myId"+i)!=0){
						if(i<=80){
							cnthall++;
						}else if(i<=100){
							cntJp++;
						}else{
							cntKid++;
						}
					}
				}
			}
			PlayerPrefs.SetInt("yukkuriCountJpRoom",cntJp);
			PlayerPrefs.SetInt("yukkuriCountKidsRoom",cntKid);


			PlayerPrefs.SetInt("yukkuriCount",cnthall);
			Application.LoadLevel ("YukkuriShop");
		}

						
				}
	}
}
