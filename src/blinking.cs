/*
 * Blinks this object's GUITexture: shown while the timer is under half a second, hidden until it
 * passes one second, then restarts.
 */
using UnityEngine;
public class blinking: MonoBehaviour
{
    private float timeToBlink;
	
		// Update is called once per frame
	void Update () {
		
        timeToBlink += Time.deltaTime;
        if(timeToBlink >= 0.5f)
        {
        	transform.GetComponent<GUITexture>().enabled = false;
        }
        else
        {
        	transform.GetComponent<GUITexture>().enabled = true;
        }
		
        // Resetting to zero drops any overshoot, so each cycle lasts slightly over one second.
        if(timeToBlink > 1.0f)
        timeToBlink = 0.0f;
	}

}
