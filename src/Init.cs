/*
 * Runs the round: Awake fills the two colour lists, Start hides the gameplay objects and tints the
 * menus with the player's colour, and Update spawns triangles through restartTriangle and plays
 * the cube's shrink-and-reset whenever cubeRestart is set. Other scripts reach this component
 * through the object tagged init and drive it through its public fields: PauseGame sets paused,
 * PlayButton clears the run counters, and restartTriangle sets playing. Update has two modes,
 * chosen by the tutorial preference. During the tutorial a triangle spawns only when no trCont
 * object exists; after it, triangles spawn on a timer that keeps getting shorter.
 */
using UnityEngine;
using System.Collections.Generic;

public class Init : MonoBehaviour {
	
	public int combo;
	/// <summary>
	/// Seconds between timed spawns. It starts at 7, and Update only ever lowers it, never below
	/// 0.35.
	/// </summary>
	public float sek=7;
	public int incre=1;
	/// <summary>
	/// Raised by 0.02 on each timed spawn once sek has reached 1 second or less.
	/// </summary>
	public float speed=3.6f;
	public GameObject cube, tts, backcube, logo, menu, gover, pause, pauseMenu, big1, big2, big3, big4, finger, blink, credits, back;
	public int fail=0;
	public int triangles50=0;
	public float angles=0;
	public int rollerStep=0;
	public GameObject backbig1, backbig2, backbig3, backbig4, obj, effect, animControl, moreButtons, scoreWind;
	public float prevSpeed = 0;
	/// <summary>
	/// Both spawn paths in Update require playing to be true, and restartTriangle sets it.
	/// </summary>
	public bool combo10=true, playing, slowMo=false;
	public int score=0;
	public List<Color32> mainCol;
	public List<Color32> jointCol;
	public List<GameObject> scores;
	/// <summary>
	/// atstumas is the radius of the circle around the origin on which triangles spawn.
	/// </summary>
	public float atstumas=11, paklaida=15;
	public GameObject tut;
	/// <summary>
	/// Index into mainCol, copied in Start from the DontDestroy component on the dd object.
	/// </summary>
	public int whichCol;
	/// <summary>
	/// Starts the shrink-and-reset sequence in Update, which clears it once the cube is back to
	/// full size.
	/// </summary>
	public bool cubeRestart = false;
	/// <summary>
	/// Seconds since the last timed spawn. It counts scaled time, so it stops while Time.timeScale
	/// is 0.
	/// </summary>
	public float timeToInit = 0;
	public bool paused = false;
	
	void Awake(){
		// Time.timeScale carries over between scene loads and PauseGame sets it to 0, so it is
		// reset before anything else runs.
		Time.timeScale=1;
		// Each list gets six colours appended, and entry i of mainCol pairs with entry i of
		// jointCol. whichCol indexes mainCol.
		mainCol.Add(new Color32(255, 102, 153, 255));
		mainCol.Add(new Color32(204, 204, 51, 255));
		mainCol.Add(new Color32(51, 204, 153, 255));
		mainCol.Add(new Color32(0, 204, 255, 255));
		mainCol.Add(new Color32(255, 193, 102, 255));
		mainCol.Add(new Color32(255, 117, 102, 255));
		
		jointCol.Add(new Color32(255, 204, 204, 255));
		jointCol.Add(new Color32(255, 255, 102, 255));
		jointCol.Add(new Color32(102, 255, 204, 255));
		jointCol.Add(new Color32(153, 255, 255, 255));
		jointCol.Add(new Color32(255, 251, 204, 255));
		jointCol.Add(new Color32(255, 226, 204, 255));
	}
	// Use this for initialization
	void Start () {
		tut.SetActive(false);
		finger.SetActive(false);
		blink.SetActive(false);
		credits.SetActive(false);
		back.SetActive(false);
		// Makes sure the tutorial and rate keys exist: a missing key reads as 0, a negative value
		// is rewritten to 0, and 1 is left alone.
		if (PlayerPrefs.GetInt("tutorial")<=0){
			PlayerPrefs.SetInt("tutorial", 0);
			PlayerPrefs.Save();
		}
		if (PlayerPrefs.GetInt("rate")<=0){
			PlayerPrefs.SetInt("rate", 0);
			PlayerPrefs.Save();
		}
		// This must run before scores[0] and scores[1] are hidden, because handleScore finds its
		// targets by tag and a tag search returns only active objects.
		handleScore(0);
		scores[0].SetActive(false);
		scores[1].SetActive(false);
		whichCol = GameObject.FindGameObjectWithTag("dd").transform.GetComponent<DontDestroy>().whichCol;
		// The gover, pWind and mMenu lookups are also by tag, so each is tinted while it is still
		// active; gover itself is hidden further down.
		foreach (Transform child in  GameObject.FindGameObjectWithTag("gover").transform)
		(child.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("init").GetComponent<Init>().whichCol]);
		
		foreach (Transform child in  moreButtons.transform)
		(child.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("init").GetComponent<Init>().whichCol]);
		
		foreach (Transform child in  GameObject.FindGameObjectWithTag("pWind").transform)
		(child.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("init").GetComponent<Init>().whichCol]);
		
		// Hidden only after its children have been tinted above.
		moreButtons.SetActive(false);
		(effect.transform.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
		// end_effect plays on entry, and Update holds back spawning while it runs.
		effect.SetActive(true);
		(effect.transform).GetComponent<Animation>().Play("end_effect");
		
		cube.SetActive(false);
		tts.SetActive(false);
		backcube.SetActive(false);
		scoreWind.SetActive(false);
		gover.SetActive(false);
		pause.SetActive(false);
		pauseMenu.SetActive(false);
		big1.SetActive(false);
		big2.SetActive(false);
		big3.SetActive(false);
		big4.SetActive(false);
		backbig1.SetActive(false);
		backbig2.SetActive(false);
		backbig3.SetActive(false);
		backbig4.SetActive(false);
		foreach (Transform child in  GameObject.FindGameObjectWithTag("mMenu").transform)
		(child.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("init").GetComponent<Init>().whichCol]);
	}
	
	/// <summary>
	/// Sends the same value to children 0 to 4 of the first two active objects tagged scores, so it
	/// needs at least two such objects with five children each. The order the tag search returns
	/// them in does not matter, since both get sc.
	/// </summary>
	public void handleScore(int sc){
		for (int i=0; i<2; i++){
			(GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(0)).GetComponent<handleScore>().scoreHandle(sc);
			(GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(1)).GetComponent<handleScore>().scoreHandle(sc);
			(GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(2)).GetComponent<handleScore>().scoreHandle(sc);
			(GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(3)).GetComponent<handleScore>().scoreHandle(sc);
			(GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(4)).GetComponent<handleScore>().scoreHandle(sc);
		}
	}
	
	/// <summary>
	/// Updates only the display inside scoreWind, through each child of its first child.
	/// </summary>
	public void handleScore1(int sc){
		foreach (Transform child in  scoreWind.transform.GetChild(0).transform)
		child.GetComponent<handleScore>().scoreHandle(sc);
	}
	
	// Update is called once per frame
	void Update () {
	
	// A non-zero tutorial key means the tutorial is done and spawns follow the timer; a 0 selects
	// the tutorial branch further down.
	if (PlayerPrefs.GetInt("tutorial")!=0){ 
	if (!paused && cube.activeSelf && !gover.activeSelf && !(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect"))
		&& !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && playing){
			timeToInit += Time.deltaTime;
			// When the timer passes sek, a triangle spawns and sek shrinks. The first 7 becomes 5
			// and then 4.5. It then drops by 0.5 per spawn to exactly 1.0. From there, each spawn
			// removes 0.004 and adds 0.02 to speed, reaching the 0.35 floor after about 163 more
			// spawns while speed keeps rising.
			if (timeToInit > sek){
			if (sek == 7)
				sek=5;
			if (sek>1)
				sek-=0.5f;
			else {
				speed += 0.02f;
				sek-=0.004f;
			}
			sek = Mathf.Max(0.35f, sek);
			restartTriangle(null);
			timeToInit = 0;
			}
		}
		
	// Unlike the tutorial branch, the timed spawn above is not held back while cubeRestart is set.
	if(cubeRestart){
		// The shrink runs per frame, not per second. From 300 the cube loses 10 on x and z each
		// frame, so it takes 10 frames to reach 200. Meanwhile y is flattened to 1 and backcube is
		// kept 106 larger.
		if (cube.transform.localScale.x > 200){
			slowMo = true;

			cube.transform.localScale = new Vector3(cube.transform.localScale.x - 10, 1, cube.transform.localScale.z - 10);
			backcube.transform.localScale = cube.transform.localScale + new Vector3(106, 106, 106);
		}
		else {
			
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cubeRestart = false;
			// Back at full size, both cubes turn 45 degrees and the big pieces are hidden for the
			// next round.
			cube.transform.localScale = new Vector3(300, 300, 300);
			backcube.transform.localScale = cube.transform.localScale + new Vector3(106, 106, 106);
			cube.transform.Rotate(0, 45, 0);
			backcube.transform.Rotate(0, 45, 0);
			big1.SetActive(false);
			big2.SetActive(false);
			big3.SetActive(false);
			big4.SetActive(false);
			backbig1.SetActive(false);
			backbig2.SetActive(false);
			backbig3.SetActive(false);
			backbig4.SetActive(false);
			
			// Recolours the four children of each object tagged mini1 to mini4 with the player's
			// main colour.
			for (int i=1; i<5; i++){
				for (int j=0; j<4; j++)
				(GameObject.FindGameObjectWithTag("mini"+i).transform.GetChild(j)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
			}
		}
	}
	}
	else {
		// Tutorial mode spawns a new triangle only once no trCont object is left, so there is one
		// on screen at a time, and never during a restart.
		if (!cubeRestart && !paused && cube.activeSelf && !gover.activeSelf && !(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect"))
				&& !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && playing
			   && GameObject.FindGameObjectsWithTag("trCont").Length<=0){ 
			restartTriangle(null);
		}
		
		if (cubeRestart){
			if (cube.transform.localScale.x > 200){
				slowMo = true;
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(false);

				cube.transform.localScale = new Vector3(cube.transform.localScale.x - 10, 1, cube.transform.localScale.z - 10);
				backcube.transform.localScale = cube.transform.localScale + new Vector3(106, 106, 106);
			}
			else {
				
				// The first completed restart ends the tutorial. The key is saved as 1, so Update
				// uses the timed branch from the next frame, and a triangle spawns at once.
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tut.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cubeRestart = false;
				cube.transform.localScale = new Vector3(300, 300, 300);
				backcube.transform.localScale = cube.transform.localScale + new Vector3(106, 106, 106);
				cube.transform.Rotate(0, 45, 0);
				backcube.transform.Rotate(0, 45, 0);
				big1.SetActive(false);
				big2.SetActive(false);
				big3.SetActive(false);
				big4.SetActive(false);
				backbig1.SetActive(false);
				backbig2.SetActive(false);
				backbig3.SetActive(false);
				backbig4.SetActive(false);
				PlayerPrefs.SetInt("tutorial", 1);
				PlayerPrefs.Save();
				restartTriangle(null);
				for (int i=1; i<5; i++){
					for (int j=0; j<4; j++)
					(GameObject.FindGameObjectWithTag("mini"+i).transform.GetChild(j)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
				}
			}
		}
	}
	}
	
	/// <summary>
	/// Returns the point at angleDegrees on a circle of the given radius around the origin; for 90
	/// degrees and radius 11 that is about (0, 11).
	/// </summary>
	Vector2 GetUnitOncircle(float angleDegrees, float radius){
		float x=0; float y=0; float rotate=0;
		rotate = angleDegrees*Mathf.Deg2Rad;
		x = radius * Mathf.Cos(rotate);
		y = radius * Mathf.Sin(rotate);
		return new Vector2(x, y);
	}
	
	/// <summary>
	/// Destroys the given triangle if there is one, then spawns a clone of obj on the circle of
	/// radius atstumas, turned to face away from the cube.
	/// </summary>
	public void restartTriangle(GameObject trikampis){
		if (trikampis != null){
			Destroy(trikampis);
		}

		// Positions, scale and rotation are worked out on the obj template, and the new instance
		// takes them at the end. Until then it holds the previous spawn's place for the check below.
		GameObject clone = (GameObject)Instantiate(obj);
		obj.transform.localScale = new Vector3(210, 210, 210);
		// With more than one trCont object, angles are re-rolled until obj sits at least 3 units
		// from the last object the tag search returns. On a radius-11 circle that gap is an arc of
		// about 16 degrees. If obj is already far enough, the loop body does not run at all.
		if (GameObject.FindGameObjectsWithTag("trCont").Length > 1){
			while (Vector3.Distance(obj.transform.position, GameObject.FindGameObjectsWithTag("trCont")[GameObject.FindGameObjectsWithTag("trCont").Length-1].transform.position) < 3){
				// Random.Range with int bounds excludes the maximum, so angles are whole degrees
				// from 1 to 359.
				Vector2 pos = GetUnitOncircle(Random.Range(1, 360), atstumas);
				obj.transform.position = new Vector3(pos.x, 1, pos.y);
			}
		}
		else {
			Vector2 pos = GetUnitOncircle(Random.Range(1, 360), atstumas);
			obj.transform.position = new Vector3(pos.x, 1, pos.y);
		}
		
		// This is the direction from the cube to the spawn point, so LookRotation points the
		// triangle's forward axis away from the cube.
		Vector3 targetDir = (obj.transform.position - cube.transform.position).normalized;
		
		obj.transform.rotation = Quaternion.LookRotation(targetDir);
		clone.transform.position = obj.transform.position;
		clone.transform.rotation = obj.transform.rotation;
		clone.transform.localScale = obj.transform.localScale;
		// Marks the round as running, which both spawn paths in Update require.
		playing=true;

	}
}
