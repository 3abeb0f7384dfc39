/*
 * Store button: after the click sound it restores its scale and opens a publisher search through
 * the market: URL scheme.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {

	private bool wasClicked;
	private Vector3 startScale;
	
	void Start () {
		startScale = transform.localScale;
	}
	
	void OnMouseUpAsButton() {
	GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		transform.localScale = startScale;
		wasClicked = false;
		Application.OpenURL("market://search?q=pub:UAB Seltenix");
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
