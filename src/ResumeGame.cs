/*
 * Resume button on the pause menu: a tap hides the menu and activates tts. While the tutorial key
 * is 0 or lower, it also brings back the tut, finger and blink overlays that PauseGame hid.
 */
using UnityEngine;

//// Toliau žaisti (jei nuspaustas pause mygtukas) /////
public class ResumeGame : MonoBehaviour {

	private bool wasClicked;
	private Vector3 startScale;
	
	void Start () {
		startScale = transform.localScale;
	}
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		transform.localScale = startScale;
		// It does not clear Init.paused or restore Time.timeScale itself.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tts.SetActive(true);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pauseMenu.SetActive(false);
		if (PlayerPrefs.GetInt("tutorial")<=0){
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tut.SetActive(true);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().finger.SetActive(true);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(true);
		}
		wasClicked = false;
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
