/*
 * Rate button that stays hidden once used: OnEnable deactivates it when the rate key is 1. A tap
 * sets that key, saves it, opens the store page and hides the button.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {

	private bool wasClicked;
	private Vector3 startScale;
	
	void Start () {
		startScale = transform.localScale;
	}
	
	void OnEnable () {
		if (PlayerPrefs.GetInt("rate")==1){
			gameObject.SetActive(false);
		}
	}
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		transform.localScale = startScale;
		wasClicked = false;
		PlayerPrefs.SetInt("rate", 1);
		PlayerPrefs.Save();
		Application.OpenURL("http://itunes.apple.com/app/idYOUR_APP_ID");
		gameObject.SetActive(false);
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
