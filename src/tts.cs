/*
 * Resumes play when a touch begins: hides the tts overlay, restores Time.timeScale to 1, shows the
 * pause button, re-enables cube rotation and collision on every trCont object, and clears
 * Init.paused, which lets soundFade stop ducking.
 */
using UnityEngine;

public class tts : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) 
			{
				if (touch.phase == TouchPhase.Began) {
				
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tts.SetActive(false);
					
					Time.timeScale =1.0f;
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pause.SetActive(true);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.GetComponent<RotateCube>().enabled = true;
					
					foreach (GameObject tr in GameObject.FindGameObjectsWithTag("trCont")) {
						tr.transform.GetChild(0).GetComponent<collision>().enabled = true;
					}
					
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().paused = false;
				}
			}
		
		}
	}
}
