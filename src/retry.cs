/*
 * Handles the retry button: on release it plays the click sound, restores normal time and restores
 * the scale saved in Start. Unless a retry is already pending or an effect clip is playing, it
 * resets the shared Init game state, picks a new theme color and plays start_effect followed by
 * end_effect. It enables animControl with retryPressed set, so animControl performs the screen
 * swap and game start as those clips reach their phases.
 */
using UnityEngine;

public class Retry : MonoBehaviour {
	bool wasClicked;  
	Vector3 startScale; 

	void Start()
	{	
		startScale = transform.localScale;
	}

	void OnMouseUpAsButton()
	{
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound ();
		// Time.timeScale returns to 1 so a paused game resumes and scaled-time waits, such as
		// startGame's two seconds, can elapse.
		Time.timeScale = 1;
		transform.localScale = startScale;
		wasClicked = false;
		// Retry proceeds only if no retry is pending and neither clip plays, so repeated taps
		// during a transition are ignored.
		if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().retryPressed && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect"))
		{
			restartGame();
		}
	}

	void OnMouseDown()
	{
		wasClicked = true;
	}
	
	void OnMouseExit()
	{
		if (wasClicked)
			wasClicked = false;
	}

	void restartGame()
	{
		// Existing trCont objects are destroyed, so animControl.startGame later finds none and
		// spawns a fresh triangle.
		StopAllCoroutines();
		foreach(GameObject trCont in GameObject.FindGameObjectsWithTag("trCont"))
			Destroy(trCont);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo10 = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().fail = 0;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().triangles50 = 0;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().angles = 0;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().rollerStep = 0;
		// skaitliukas counts retries toward animControl's ad check on the next game over.
		GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().skaitliukas++;
		// Enabling animControl with gameOver cleared and retryPressed set hands the transition to
		// its Update.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().enabled = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().gameOver = false;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().retryPressed = true;
		int lastCol = GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol;
		// Random.Range(0,6) gives 0 to 5, so mainCol needs at least six entries. Rerolling until
		// the value differs from lastCol, for example 3, then 3, then 1, guarantees a new color.
		GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol = Random.Range(0,6);
		while(lastCol == GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol)
			GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol = Random.Range(0,6);
		// The effect is tinted with the new color before it plays.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.transform.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.SetActive(true);
		// PlayQueued starts end_effect after start_effect ends; animControl's two phases depend on
		// this order.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().Play("start_effect");
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().PlayQueued("end_effect");
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.GetComponent<RotateCube>().enabled = true;
		// Round values return to their starting settings: speed 3.6, sek 7, and the combo, score
		// and pause state cleared.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().speed = 3.6f;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().sek = 7.0f;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().prevSpeed = 0;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cubeRestart = false;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().timeToInit = 0;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paused = false;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo = 0;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score = 0;
	}
}
