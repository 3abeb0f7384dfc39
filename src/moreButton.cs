/*
 * Toggles a sliding panel of extra buttons held in Init.moreButtons. A click either slides this
 * button and the panel forward along z and shows the panel, or slides both back and hides it. The
 * click handler only picks a direction by setting pressed or buttons1; Update then moves both
 * objects each frame with one shared, decaying speed and clears the flag when they arrive. Clicks
 * are ignored while either flag is set or while Init's effect is playing start_effect or
 * end_effect.
 */
using UnityEngine;

public class moreButton : MonoBehaviour {
	
	private Vector3 pos;
	public Texture2D more;
	public Texture2D less;
	private Vector3 startPos;
	private Vector3 pos1;
	private bool pressed = false;
	private bool wasClicked = false;
	private Vector3 startScale;
	private Vector3 startButtonPos;
	private bool buttons1 = false;
	private float speed = 1.4f;
	
	// Use this for initialization
	void Start () {
		
		startPos = transform.localPosition;
		// The panel's world position at start, which the collapse slides it back to.
		startButtonPos = GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position;
		pos = new Vector3(0f,1.2f,6.8f);
		pos1 = new Vector3(2.02f,-1.17f, -1.19f);
		startScale = transform.localScale;
		
	}
	
	void OnMouseUpAsButton() {

		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound();
		transform.localScale = startScale;
		wasClicked = false;
		
		if (!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect")) {
		
		if (pressed == false && buttons1 == false) {
			
		// Child 1's texture tells the state: more means the panel is out, so collapse; any other
		// texture means expand.
		if (transform.GetChild(1).renderer.material.mainTexture == more) {
			
		buttons1 = true;
		pressed = false;
		} else {
		buttons1 = false;	
		pressed = true;
		}
		
		}
		
		}
	}
	
	void OnMouseDown() {
		wasClicked = true;
	}
	
	void OnMouseExit() {
		if (wasClicked == true) {
			wasClicked = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (pressed) {

			if (transform.localPosition.z < pos.z - 0.5f) {
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z + speed);

			// Speed shrinks by 9% per frame down to a floor of 0.35: from 1.4 it reaches the floor
			// on frame 15, since 1.4·0.91^15 ≈ 0.34.
			speed = speed*0.91f;
			speed =	Mathf.Max(0.35f, speed);

			} else {
				// Once the button is within 0.5 of its target it snaps there, swaps its label
				// texture and shows the panel, and this repeats each frame until the panel also
				// arrives.
				transform.localPosition = pos;

				transform.GetChild(1).renderer.material.mainTexture = more;
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.SetActive(true);

			}
			
			if (GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.z < pos1.z - 0.5f) {
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position = new Vector3(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.x,GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.y,GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.z + speed);
			} else {
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position = pos1;
				// Only the panel's arrival ends the expand and resets the speed for the next
				// slide.
				speed = 1.4f;
				pressed = false;
				
			}
		}
		
		if (buttons1) {
			
			if (GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.z > startButtonPos.z) {
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position = new Vector3(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.x,GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.y,GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position.z - speed);
			speed = speed*0.91f;
			speed =	Mathf.Max(0.35f, speed);
			
			} else {
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.transform.position = startButtonPos;
				
			}
			
			if (transform.localPosition.z > startPos.z) {
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z - speed);

			} else {
				// The collapse ends when the button is back home, and the panel is hidden then
				// whether or not it has reached startButtonPos.
				transform.localPosition = startPos;
				speed = 1.4f;
				transform.GetChild(1).renderer.material.mainTexture = less;
				buttons1 = false;

				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.SetActive(false);
			}
		}
	}
}
