/*
 * When a click is released over this object, it plays the click sound and restores the scale saved
 * in Start. It then calls Application.OpenURL, which opens an external web page in the device's
 * browser.
 */
using UnityEngine;

public class FacebookButton : MonoBehaviour {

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
		
		Application.OpenURL("http://facebook.gamestudio.example");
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
