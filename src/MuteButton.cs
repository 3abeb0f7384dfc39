/*
 * Mute toggle stored in the mute preference, where 1 means muted and any other value means
 * unmuted. Start picks the texture for the saved state. Each tap flips the preference, saves it,
 * tells soundFade to mute or resume, and swaps the texture.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour {

	public Texture btn_muted;
	public Texture btn_unmuted;
	private bool wasClicked;
	private Vector3 startScale;
	
	void Start () {
		// The texture shows the opposite of the current state: while muted, the button shows
		// btn_unmuted.
		if (PlayerPrefs.GetInt("mute")==1){
			transform.GetChild(1).renderer.material.mainTexture = btn_unmuted;
		}
		else { 
			transform.GetChild(1).renderer.material.mainTexture = btn_muted;
		}
		startScale = transform.localScale;
	}
	
	void OnMouseUpAsButton() {
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		transform.localScale = startScale;
		wasClicked = false;
		if (PlayerPrefs.GetInt("mute")==1){
			UnmuteAllAudio();
			transform.GetChild(1).renderer.material.mainTexture = btn_muted;
		}
		else {
			StopAllAudio();
			transform.GetChild(1).renderer.material.mainTexture = btn_unmuted;
		}
	}
	
	void StopAllAudio() {

		PlayerPrefs.SetInt("mute", 1);
		PlayerPrefs.Save();
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().muteAllSounds();
	}
	
	void UnmuteAllAudio() {

		PlayerPrefs.SetInt("mute", 0);
		PlayerPrefs.Save();
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().resumeAllSounds();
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
