/*
 * Turns a completed click into a back transition. It plays the click sound and puts back the saved
 * scale. Then, if the request is allowed, it switches on the animControl component reached through
 * Init, sets its backPressed flag, tints the effect object and plays the effect animation. The
 * object tagged init must exist, and its Init must reference both the animControl and effect
 * objects.
 */
using UnityEngine;

public class Back : MonoBehaviour {

	bool wasClicked = false;
	Vector3 startScale;

	// Use this for initialization
	void Start () {
		startScale = transform.localScale;
	}
	
	void OnMouseUpAsButton () {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		transform.localScale = startScale;
		wasClicked = false;

		// Extra clicks are ignored once backPressed is set or while start_effect or end_effect is
		// playing, so a transition cannot be started twice.
		if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().backPressed == false && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") == false && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") == false) {
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().enabled = true;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().backPressed = true;

			// The tint is Init.mainCol at index DontDestroy.whichCol, so whichCol must stay within
			// mainCol's bounds. For example, whichCol 0 uses the first colour.
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.transform.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.SetActive(true);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().Play("start_effect");
			// PlayQueued waits until start_effect finishes before end_effect runs, so the two
			// clips play in order rather than one cutting off the other.
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().PlayQueued("end_effect");
		}
	}
	
	void OnMouseDown () {
		wasClicked = true;
	}
	
	void OnMouseExit () {
		if(wasClicked == true) {
			wasClicked = false;
		}
	}
}
