using UnityEngine;

public class tts1 : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	if (Input.touchCount > 0) {
		// Any touch, in any phase, hides the finger hint.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().finger.SetActive(false);
	}
	}
}
