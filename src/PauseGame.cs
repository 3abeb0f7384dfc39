/*
 * Pause button: a tap hides the button, shows the pause menu and freezes play. It does this by
 * setting Init.paused, disabling the cube's RotateCube and each triangle's collision, and setting
 * Time.timeScale to 0. During the tutorial it also hides the tutorial overlays, which ResumeGame
 * shows again.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	private bool wasClicked;
	private Vector3 startScale;
	
	void Start () {
		startScale = transform.localScale;
		// Pins the button near the top-left corner, 5 pixels from the left and 10 from the top, in
		// a space where the screen spans 0 to 1. With a 1000-pixel width, the left offset is 0.005
		// plus half the button width.
		transform.position = new Vector3(5.0f/Screen.width + transform.localScale.x/2, 1-10.0f/Screen.height-transform.localScale.y/2, 0);
	}
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		gameObject.SetActive(false);
		transform.localScale = startScale;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().finger.SetActive(false);
		if (PlayerPrefs.GetInt("tutorial")<=0){
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tut.SetActive(false);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(false);
		}
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paused = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pauseMenu.SetActive(true);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.GetComponent<RotateCube>().enabled=false;
		// Only the first child of each trCont object has its collision component switched off.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("trCont")){
			go.transform.GetChild(0).GetComponent<collision>().enabled=false;
		}
		foreach (Transform child in  GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pause.transform)
		(child.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
		
		foreach (Transform child in  GameObject.FindGameObjectWithTag("pWind").transform)
		(child.GetChild(0)).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
		
		// Set last. A zero time scale also stops Init's spawn timer, since Time.deltaTime becomes
		// 0.
		Time.timeScale=0;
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
