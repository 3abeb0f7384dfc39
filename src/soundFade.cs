/*
 * Cross-fades and ducks the AudioSource components on the object tagged dd, addressed by index:
 * source 0 is started at Start and faded against sources 1 and 2, and sources 3 to 7 are one-shot
 * effects. Setting fade moves volume from source 0 to sources 1 and 2, and fade1 does the reverse;
 * each runs over many frames and clears itself when done. Every method looks up the tagged object
 * again.
 */
using UnityEngine;

public class soundFade : MonoBehaviour {

	public bool fade = false;
	public bool fade1 = false;

	void Start () {
	
	// Going through PlayMusic keeps source 0 silent when the mute preference is set.
	GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().PlayMusic(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0]);
	
	}
	
	void Update () {
	
	if (fade) {
	// If both flags are set, this block clears fade1 first, so fade wins.
	fade1 = false;
	if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume < 1.0f) {
	// The steps are multiplicative: a volume of 0.5 needs 8 frames to pass 1.0 (0.5·1.1^8 ≈ 1.07),
	// and Unity clamps an AudioSource volume to 1.
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume * 1.1f;
	}
	if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume < 1.0f) {
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume * 1.1f;
	}
	
		if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume > 0.1f) {
		// Fading from 1.0 to 0.1 at 0.9 per frame takes 22 frames, since 0.9^22 ≈ 0.098.
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume = GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume * 0.9f;
		} else {
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].Pause();
		}
	
		if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume <= 0.1f && GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume >= 1.0f && GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume >= 1.0f) {
		fade = false;
		
		// On completion all three volumes return to 1, so the paused source 0 resumes at full
		// volume when it is next played.
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume = 1.0f;
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = 1.0f;
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = 1.0f;
		}
	}
	
	if (fade1) {
	fade = false;
	if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume < 1.0f) {
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume = GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume * 1.1f;
	}
	
	if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume > 0.1f) {
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume * 0.9f;
		} else {
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].Pause();
		}
		if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume > 0.1f) {
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume * 0.9f;
		} else  {
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].Pause();
		}
		
		// Completion for fade1 needs source 0 at full volume and sources 1 and 2 at or below 0.1.
		if (GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume <= 0.1f && GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume >= 1.0f && GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume <= 0.1f) {
		fade1 = false;
		
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].volume = 1.0f;
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = 1.0f;
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = 1.0f;
	}
	}
	
	// While the pause menu is shown or Init.paused is set, sources 1 and 2 move 5% of the way
	// toward 0.1 each frame (1.0 becomes 0.955); this runs after the fade blocks, so it also bends
	// a fade in progress.
	if (GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pauseMenu.activeSelf || GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paused) {
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = Mathf.Lerp(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume,0.1f,0.05f);
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = Mathf.Lerp(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume,0.1f,0.05f);
	} else if (fade == false && fade1 == false) {
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume = Mathf.Lerp(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[1].volume,1.0f,0.05f);
	GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume = Mathf.Lerp(GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[2].volume,1.0f,0.05f);
	}
	}
	
	public void ClickSound() {

		// PlayerPrefs.GetInt returns 0 for a missing key, so sounds play until mute is stored as
		// non-zero.
		if (PlayerPrefs.GetInt("mute") == 0) {
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[3].Play();
		}

	}
	
	public void PlayCombo() {
		if (PlayerPrefs.GetInt("mute") == 0) {
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[4].Play();
		}

	}
	
	public void PlayOver() {
		if (PlayerPrefs.GetInt("mute") == 0) {
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[5].Play();
		}

	}
	
	public void PlayFail() {
		if (PlayerPrefs.GetInt("mute") == 0) {
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[6].Play();
		}

	}
	
	public void PlayConnect() {
		if (PlayerPrefs.GetInt("mute") == 0) {
			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[7].Play();
		}

	}
	
	public void PlayMusic(AudioSource audio) {
		if (PlayerPrefs.GetInt("mute") == 0) {
			audio.Play();
		
		}

	}
	
	/// <summary>
	/// Only source 0 is paused; sources 1 and 2 and the effect sources keep playing.
	/// </summary>
	public void muteAllSounds() {

			GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].Pause();
	}
	
	public void resumeAllSounds() {
		// This plays source 0 without checking the mute preference.
		GameObject.FindGameObjectWithTag("dd").GetComponents<AudioSource>()[0].Play();
	}
	
}
