/*
 * Main-menu button: a tap plays the click sound and, unless start_effect or end_effect is already
 * running, switches the music and plays the transition that animControl follows with its mMenu
 * flag set. The click sound plays even when the tap is otherwise ignored.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	private bool wasClicked;
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		// Ignoring taps during either transition keeps a second press from restarting it halfway
		// through.
		if (!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect")
			&& !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect")){
			GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().showVungle();
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume = 0.1f;
  				GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().fade1=true;
			GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayMusic(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0]);
			(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.transform.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[0]);
			// Time.timeScale may still be 0 from PauseGame, and without this reset the effect
			// animation would not advance.
			Time.timeScale=1;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.SetActive(true);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().Play("start_effect");
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().enabled = true;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().mMenu = true;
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
