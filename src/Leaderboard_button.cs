/*
 * Leaderboard button: after the click sound, a tap opens the Play Games leaderboards if the player
 * is signed in. Otherwise it starts sign-in, so a second tap is needed to see them.
 */
using UnityEngine;

public class Leaderboard_button : MonoBehaviour {

	private bool wasClicked;
	private Vector3 startScale;
	
	void Start () {
		startScale = transform.localScale;
	}
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
			transform.localScale = startScale;
			wasClicked = false;
			if (PlayGameServices.isSignedIn ())
			{
				PlayGameServices.showLeaderboards ();
			}
			else
			{
				PlayGameServices.authenticate ();
			}
	}
	
	void OnMouseDown() {
		wasClicked = true;
	}

	void OnMouseExit() {
		if (wasClicked) {
			wasClicked = false;
		}
	}
}
