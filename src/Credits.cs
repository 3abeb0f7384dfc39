/*
 * Sends a credits request when a click is released over this object. It plays the click sound and
 * restores the saved scale. Then, unless creditsPressed is already set or the effect is animating,
 * it enables animControl and sets creditsPressed. It also colours the effect's first child and
 * plays start_effect, with end_effect queued after it. All shared objects are found by tag each
 * time, through Init and DontDestroy.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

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

		// The guard is the same as the one for back, but it checks creditsPressed. A credits click
		// during any transition clip does nothing.
		if(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().creditsPressed == false && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") == false && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") == false) {
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().enabled = true;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().creditsPressed = true;
			
			// The colour index comes from the persistent DontDestroy object, so the credits effect
			// matches the current palette entry in mainCol.
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.transform.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.SetActive(true);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().Play("start_effect");
			// end_effect is queued and starts only when start_effect completes.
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
