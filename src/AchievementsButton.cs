/*
 * Handles a click released over this object: it plays the click sound held by the object tagged
 * dd, puts back the scale saved in Start, then shows the Play Games achievements list if the
 * player is signed in, or starts sign-in if not.
 */
using UnityEngine;

public class AchievementsButton : MonoBehaviour {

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
		
		if (PlayGameServices.isSignedIn())
			{
				PlayGameServices.showAchievements();
			}
			else
			{
				PlayGameServices.authenticate();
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
