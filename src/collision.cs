/*
 * Drives one incoming triangle against the central cube. Every frame it pulls the triangle's
 * parent object across the ground toward the cube, tests which of the cube's four sides its yaw
 * lines up with, tints it, and draws its two guide lines. On trigger contact it settles the
 * outcome: a lined-up hit adds score, fills the matching one of four slot pieces and destroys the
 * triangle, and filling all four raises the combo. Hitting a slot piece, or arriving with no side
 * lined up, empties the filled slots, takes points off and resets the combo; when every slot is
 * already empty, the round ends instead. Scores, counters and settings are shared through the Init
 * component tagged "init", and colours through the DontDestroy index on the object tagged "dd".
 * The PlayerPrefs "tutorial" value picks the path: 0 selects the branches that toggle Init.blink
 * and call restartTriangle, and any other value selects the branches that move every frame and end
 * the round.
 */
using UnityEngine;

public class collision : MonoBehaviour {
	GameObject cube;
	GameObject triangle;
	/// <summary>
	/// big1..big4 are the four slot pieces and backbig1..backbig4 their paired objects, copied from
	/// Init in Start. Side x of the cube maps to slot x+2, with 5 wrapping to 1, so side 0 fills
	/// big2 and side 3 fills big1.
	/// </summary>
	GameObject big1, big2, big3, big4;
	GameObject backbig1, backbig2, backbig3, backbig4;
	/// <summary>
	/// Read only when tutorial is 0. While false, the triangle keeps moving toward the cube in
	/// every case; once set, it moves only while lined up with an empty slot. Start sets it for any
	/// nonzero tutorial value, and a contact with Init.tut sets it.
	/// </summary>
	bool triggered;
	public Texture2D txt;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("tutorial")==0){
			triggered=false;
		}	else {
			triggered=true;
		}

		// Init's fields are read here only once, so they must already hold the slot objects when
		// this Start runs; later comparisons in OnTriggerEnter rely on these being the same
		// objects.
		big1=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big1;
		big2=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big2;
		big3=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big3;
		big4=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big4;
		backbig1=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig1;
		backbig2=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig2;
		backbig3=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig3;
		backbig4=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig4;

		cube=GameObject.FindGameObjectWithTag("maincube");
		// The script sits on a child of the triangle, and every move, tint and child lookup below
		// goes through this parent, so the order of its children 2, 3, 5 and 6 is relied on
		// throughout.
		triangle=transform.parent.gameObject;
		triangle.transform.GetChild(5).transform.renderer.enabled=false;
		// Child 6's first child starts in the main colour picked by DontDestroy.whichCol; Update
		// switches it between this colour and white.
		triangle.transform.GetChild(6).GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
	}
	
	// Update is called once per frame
	void Update () {
		// missed counts sides tested without a match. A match breaks out before the increment, so
		// missed reaches 4 only when none of the four sides lines up.
		int missed=0;
		for (int x = 0; x < 4; x++) {
			// Side x sits at the cube's yaw plus 45 plus 90·x degrees, folded back under 360. For
			// example, a cube yaw of 300 gives 345, 75, 165 and 255 for x = 0..3.
			if(getCubeAndTriangle(convertAngle(cube.transform.eulerAngles.y+45+90*x))){
				missed=0;
				// True when the lined-up side's slot is still empty (side 0 → big2, 1 → big3, 2 →
				// big4, 3 → big1). The triangle turns white and, with tutorial 0, hides Init.blink
				// and moves toward the cube even when triggered is set.
				if(x==0 && !big2.activeSelf || x==1 && !big3.activeSelf || x==2 && !big4.activeSelf || x==3 && !big1.activeSelf){
					triangle.transform.GetChild(6).GetChild(0).transform.renderer.material.SetColor("_Color", Color.white);
					if(PlayerPrefs.GetInt("tutorial")==0){
						GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(false);
						float distCovered=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed*Time.deltaTime;
						// The target keeps the triangle's own height, so it slides only in x and
						// z. MoveTowards steps at most speed·deltaTime and stops on the target
						// rather than overshooting.
						triangle.transform.position=Vector3.MoveTowards(triangle.transform.position, new Vector3(cube.transform.position.x, triangle.transform.position.y, cube.transform.position.z), distCovered);
					}
				}	else {
					// Lined up with a slot that is already filled: the triangle keeps its main
					// colour and, with tutorial 0, Init.blink is shown.
					if(PlayerPrefs.GetInt("tutorial")==0){
						if(!triggered){
							float distCovered=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed*Time.deltaTime;
							triangle.transform.position=Vector3.MoveTowards(triangle.transform.position, new Vector3(cube.transform.position.x, triangle.transform.position.y, cube.transform.position.z), distCovered);
						}
						GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(true);
					}
					triangle.transform.GetChild(6).GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
				}
				break;
			}
			missed++;
		}
		// No side lined up gets the same handling as a side whose slot is already filled.
		if(missed==4){
			if(PlayerPrefs.GetInt("tutorial")==0){
				if(!triggered){
					float distCovered=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed*Time.deltaTime;
					triangle.transform.position=Vector3.MoveTowards(triangle.transform.position, new Vector3(cube.transform.position.x, triangle.transform.position.y, cube.transform.position.z), distCovered);
				}
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(true);
			}
			triangle.transform.GetChild(6).GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
		}
		// Draws child 3's line to another trCont object within 100 units, at height -2. Each match
		// overwrites both ends, so with several in range the last one returned wins, and with none
		// the line keeps its previous ends.
		GameObject[] allTr= GameObject.FindGameObjectsWithTag ("trCont");
		foreach (GameObject x in allTr) {
			if(x.transform!=triangle.transform && Vector3.Distance(x.transform.position, transform.position)<100){
				triangle.transform.GetChild (3).GetComponent<LineRenderer> ().SetPosition (0, new Vector3(x.transform.localPosition.x, -2, x.transform.localPosition.z));
				triangle.transform.GetChild (3).GetComponent<LineRenderer> ().SetPosition (1, new Vector3(triangle.transform.localPosition.x, -2, triangle.transform.localPosition.z));
			}
		}
		// Child 2's line always runs from the origin to the triangle's current x and z.
		triangle.transform.GetChild (2).GetComponent<LineRenderer> ().SetPosition (0, new Vector3(0, 0, 0));
		triangle.transform.GetChild (2).GetComponent<LineRenderer> ().SetPosition (1, new Vector3(triangle.transform.position.x, 0, triangle.transform.position.z));

		// With any nonzero tutorial value the triangle advances every frame regardless of
		// alignment, after the tint checks above.
		if (PlayerPrefs.GetInt ("tutorial") != 0){
			float distCovered=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed*Time.deltaTime;
			triangle.transform.position=Vector3.MoveTowards(triangle.transform.position, new Vector3(cube.transform.position.x, triangle.transform.position.y, cube.transform.position.z), distCovered);
		}
	}

	/// <summary>
	/// Subtracts 360 at most once, which is enough for the callers: eulerAngles.y is below 360, so
	/// the largest input, just under 675, folds to just under 315, and an input of exactly 360
	/// gives 0. Every result therefore lies in [0, 360).
	/// </summary>
	float convertAngle(float angle){
		if (angle >= 360) {
			return angle-360;
		}
		return angle;
	}

	/// <summary>
	/// A contact with Init.tut only sets triggered. While Init.gover is active, any other contact
	/// is ignored.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject!=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tut){
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().gover.activeSelf){
				// Turning off the collider on the triangle's first child stops it from raising
				// further trigger events, so each triangle's contact is settled once.
				triangle.transform.GetChild(0).transform.collider.enabled=false;
				// Hitting a slot piece counts as a failure whatever the alignment.
				if(other.gameObject==big1 || other.gameObject==big2 || other.gameObject==big3 || other.gameObject==big4){
					int lost=0;
					// Each filled slot gets mirkseti with the joint colour and white, its back
					// piece is hidden, and lost counts it. The big objects themselves are not
					// deactivated in this method.
					if(big1.activeSelf){
						big1.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
						backbig1.SetActive(false);
						lost++;
					}
					if(big2.activeSelf){
						big2.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
						backbig2.SetActive(false);
						lost++;
					}
					if(big3.activeSelf){
						big3.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
						backbig3.SetActive(false);
						lost++;
					}
					if(big4.activeSelf){
						big4.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
						backbig4.SetActive(false);
						lost++;
					}
					// rollerStep is advanced before combo is reset below, so it records a failure
					// that broke a combo of 4 or more.
					if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().combo>=4){
						GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().rollerStep++;
					}
					GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().fail++;
					// fail counts failures since the last completed set, because it is zeroed when
					// all four slots fill. The achievements fire only at exactly 5 and 10.
					if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().fail==5){
						PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_FAIL_5", true);
					}	else if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().fail==10){
						PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_FAIL_10", true);
					}
					GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().combo10=false;
					GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().triangles50=0;
					GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayFail();
					// Score drops by one per emptied slot and is clamped at zero. For example, a
					// score of 1 with 3 filled slots becomes 0 rather than -2.
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score-=lost;
					GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score=Mathf.Max( GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score,0);
					GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().handleScore(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score);
					// Resets all four children of each object tagged mini1 to mini4 to the main
					// colour, undoing the joint colour set when slots filled.
					for(int a=1;a<5;a++){
						for(int x=0;x<4;x++){
							GameObject.FindGameObjectWithTag ("mini"+a).transform.GetChild(x).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
						}
					}
					triangle.transform.GetChild(6).transform.GetComponent<sprogimas1>().enabled=true;
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo=0;
					// Only with tutorial 0 is a replacement triangle requested here.
					if(PlayerPrefs.GetInt("tutorial")==0){
						GameObject.FindGameObjectWithTag("init").GetComponent<Init>().restartTriangle(null);
					}
				}	else {
					int missed=0;
					// missed is incremented before the test and reset on a match. It therefore
					// ends at 4 only when no side lined up.
					for (int x = 0; x < 4; x++) {
						missed++;
						// A matching side scores Init.incre, counts toward the run of 50 and fills
						// its slot if empty. A slot that is already filled still scores but
						// changes nothing else.
						if(getCubeAndTriangle(convertAngle(cube.transform.eulerAngles.y+45+90*x))){
							GameObject.FindGameObjectWithTag("init").GetComponent<Init>().triangles50++;
							if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().triangles50==50){
								PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_TRIANGLES_50", true);
							}
							GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score+=GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().incre;
							missed=0;
							GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayConnect();

							// The side-to-slot mapping matches Update: 3 → big1/mini1, 0 →
							// big2/mini2, 1 → big3/mini3, 2 → big4/mini4.
							if(x==3){
								if(!big1.activeSelf){
									big1.SetActive(true);
									backbig1.SetActive(true);
									big1.transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									for(int a=0;a<4;a++){
										GameObject.FindGameObjectWithTag ("mini1").transform.GetChild(a).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									}
								}
							}	else if(x==0){
								if(!big2.activeSelf){
									big2.SetActive(true);
									backbig2.SetActive(true);
									big2.transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									for(int a=0;a<4;a++){
										GameObject.FindGameObjectWithTag ("mini2").transform.GetChild(a).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									}
								}
							}	else if(x==1){
								if(!big3.activeSelf){
									big3.SetActive(true);
									backbig3.SetActive(true);
									big3.transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									for(int a=0;a<4;a++){
										GameObject.FindGameObjectWithTag ("mini3").transform.GetChild(a).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									}
								}
							}	else if(x==2){
								if(!big4.activeSelf){
									big4.SetActive(true);
									backbig4.SetActive(true);
									big4.transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									for(int a=0;a<4;a++){
										GameObject.FindGameObjectWithTag ("mini4").transform.GetChild(a).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
									}
								}
							}

							// All four slots filled completes a set: combo rises, fail resets, and
							// Init.cubeRestart is raised with the current speed saved in
							// prevSpeed. The slots are not emptied in this method.
							if(big1.activeSelf && big2.activeSelf && big3.activeSelf && big4.activeSelf){
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().prevSpeed=GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed;
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cubeRestart=true;
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo+=1;
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().fail=0;
								// rollerStep is raised by failures that broke combos of 4 or more.
								// After two of these and a combo back at 4, the achievement
								// unlocks and the count restarts.
								if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().rollerStep>=2 && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo >= 4){
									PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_ROLLER", true);
									GameObject.FindGameObjectWithTag("init").GetComponent<Init>().rollerStep=0;
								}
								GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayCombo();
								// The bonus starts from the third set in a row at 5 points per
								// combo level, capped at 10, so combo 3 adds 15 and combo 12 adds
								// 50.
								if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().combo>2){
									if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo >=10){
										PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_COMBO_10", true);
										if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo10){
											PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_COMBO_10_STREAK", true);
											GameObject.FindGameObjectWithTag ("init").GetComponent<Init>().combo10=false;
										}
									}	else if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo ==5){
										PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_COMBO_5", true);
									}

									GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score+=Mathf.Min(10, GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo)*5;
									// The material shows one eighth of the texture height, shifted
									// by (10 − capped combo) eighths. Combo 3 gives an offset of
									// 0.875, and combo 10 and above give 0.
									GameObject.FindGameObjectWithTag("combo").transform.GetChild(0).transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, (10f-Mathf.Min(10, GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo))*0.125f));
									GameObject.FindGameObjectWithTag("combo").transform.GetChild(0).transform.renderer.material.SetTextureScale("_MainTex", new Vector2(1, 0.125f));
									GameObject.FindGameObjectWithTag("combo").transform.GetComponent<Animation>().Play("combo");
								}
							}
							// Destroy takes effect at the end of the frame, so the score update
							// and break below still run.
							Destroy(transform.parent.gameObject);
							GameObject.FindGameObjectWithTag("init").GetComponent<Init>().handleScore(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score);
							break;
						}
					}
					// Reached only when no side lined up and no slot piece was hit.
					if(missed==4){
						// With every slot empty there is nothing to take away, so this ends the
						// round or clears the board instead of scoring a failure.
						if(!big1.activeSelf && !big2.activeSelf && !big3.activeSelf && !big4.activeSelf){
							GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo10=false;
							if(PlayerPrefs.GetInt("tutorial")!=0){
								// Game-over path: speed goes back to 7, this triangle and every
								// trCont triangle stop checking collisions and enable their
								// sprogimas component, and the slots are emptied before the game
								// is paused.
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed=7;
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cubeRestart=false;
								GetComponent<collision>().enabled=false;
								triangle.transform.GetChild(6).transform.GetComponent<sprogimas>().enabled=true;
								GameObject[] allTr= GameObject.FindGameObjectsWithTag ("trCont");
				 				foreach (GameObject x in allTr) {
									x.transform.GetChild(0).transform.GetComponent<collision>().enabled=false;
									x.transform.GetChild(6).transform.GetComponent<sprogimas>().enabled=true;
								}
								big1.SetActive(false);
								big2.SetActive(false);
								big3.SetActive(false);
								big4.SetActive(false);
								backbig1.SetActive(false);
								backbig2.SetActive(false);
								backbig3.SetActive(false);
								backbig4.SetActive(false);
								// Both score achievements are checked independently, so 500 or
								// more unlocks both.
								if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score>=500){
									PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_500", true);
								}
								if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score>=100){
									PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_100", true);
								}
								GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayOver();
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paused=true;
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pause.SetActive(false);
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().finger.SetActive(false);
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(false);
							} else {
								// With tutorial 0 the triangles are cleared through sprogimas1
								// instead, and a new triangle is requested without pausing.
								GameObject[] allTr= GameObject.FindGameObjectsWithTag ("trCont");
								foreach (GameObject x in allTr) {
									x.transform.GetChild(0).transform.GetComponent<collision>().enabled=false;
									x.transform.GetChild(6).transform.GetComponent<sprogimas1>().enabled=true;
								}
								big1.SetActive(false);
								big2.SetActive(false);
								big3.SetActive(false);
								big4.SetActive(false);
								backbig1.SetActive(false);
								backbig2.SetActive(false);
								backbig3.SetActive(false);
								backbig4.SetActive(false);
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().restartTriangle(null);
							}
						}	else if(missed==4){
							if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo >=4){
								GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().rollerStep++;
							}
							GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().triangles50=0;
							GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().fail++;
							if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().fail==5){
								PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_FAIL_5", true);
							}	else if(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().fail==10){
								PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_FAIL_10", true);
							}
							GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().combo10=false;
							int lost=0;
							if(big1.activeSelf){
								big1.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
								backbig1.SetActive(false);
								lost++;
							}
							if(big2.activeSelf){
								big2.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
								backbig2.SetActive(false);
								lost++;
							}
							if(big3.activeSelf){
								big3.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
								backbig3.SetActive(false);
								lost++;
							}
							if(big4.activeSelf){
								big4.transform.GetComponent<mirksejimas>().mirkseti(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().jointCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol],Color.white);
								backbig4.SetActive(false);
								lost++;
							}
							// lost counts the filled slots that are emptied. For example, 2 active
							// pieces take 2 points off, and the result is clamped at zero below.
							GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score-=lost;
							GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score=Mathf.Max( GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score,0);
							GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().handleScore(GameObject.FindGameObjectWithTag( "init").GetComponent<Init>().score);
							for(int a=1;a<5;a++){
								for(int x=0;x<4;x++){
									GameObject.FindGameObjectWithTag ("mini"+a).transform.GetChild(x).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
								}
							}
							GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo=0;
							triangle.transform.GetChild(6).transform.GetComponent<sprogimas1>().enabled=true;
							if(PlayerPrefs.GetInt("tutorial")==0){
								GameObject.FindGameObjectWithTag("init").GetComponent<Init>().restartTriangle(null);
							}
							GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayFail();
						}
					}
				}
			}
		} else {
			triggered=true;
		}
	}

	/// <summary>
	/// Tests whether box, a side angle in [0, 360), lies within Init.paklaida degrees of the
	/// triangle's yaw. The first two cases handle the 0/360 seam, when one angle is near 0 and the
	/// other near 360.
	/// </summary>
	bool getCubeAndTriangle(float box){
		// Triangle near 360, side near 0: the side is lifted by 360. For example, yaw 355, box 5
		// and paklaida 15 give 365, which lies in [340, 370], so the result is true.
		if(triangle.transform.eulerAngles.y>=345 && box>=0 && box<=15){
			if(box+360>=triangle.transform.eulerAngles.y-GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paklaida){
				if(box+360<=triangle.transform.eulerAngles.y+GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paklaida){
					return true;
				}
			}
			return false;
		}	else if(triangle.transform.eulerAngles.y<=15 && box>=345){
			if(box>=triangle.transform.eulerAngles.y-GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paklaida+360){
				if(box<=triangle.transform.eulerAngles.y+GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paklaida+360){
					return true;
				}
			}
			return false;
		}	else {
			// Every other pair is compared directly. For example, yaw 100, box 110 and paklaida 15
			// give the window [85, 115], which holds 110.
			if(box>=triangle.transform.eulerAngles.y-GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paklaida){
				if(box<=triangle.transform.eulerAngles.y+GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paklaida){
					return true;
				}
			}
		}
		return false;
	}
}
