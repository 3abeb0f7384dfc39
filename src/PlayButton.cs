/*
 * Play button: a tap starts a round unless one is already starting or a transition is running. It
 * clears the run counters on Init, bumps the Waterfall counter and picks one of two music tracks.
 * It then plays start_effect followed by end_effect, during which Init.Update spawns nothing.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {

	private bool wasClicked;
	private Vector3 startScale;
	
	
	void Start () {
		startScale = transform.localScale;
	}
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		// playPressed is set at the end of this block, so later taps are ignored while the start
		// sequence runs.
		if (!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().playPressed
			&& !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect")
			&& !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect")){
			
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().combo10 = true;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().fail=0;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().triangles50=0;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().angles=0;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().rollerStep=0;
			GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().skaitliukas++;
			GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().fade=true;
			transform.localScale=startScale;
			// The tutorial overlay appears only while the tutorial key is still 0 or lower.
			if (PlayerPrefs.GetInt("tutorial")<=0){
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tut.SetActive(true);
			}
			
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = 0.1f;
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = 0.1f;
  			// Random.Range with int bounds excludes 3, so this picks source 1 or 2 with equal
  			// odds; both were turned down to 0.1 just before.
  			GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayMusic(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[Random.Range(1, 3)]);
			
			
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.SetActive(true);
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().Play("start_effect");
			// PlayQueued starts end_effect as soon as start_effect finishes.
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().PlayQueued("end_effect");
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().enabled = true;
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().playPressed = true;
			wasClicked = false;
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
