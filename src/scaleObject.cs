using UnityEngine;

public class ScaleObject : MonoBehaviour
{
	float scaleRatio = 4.0f/3.0f;

	// Use this for initialization
	void Awake ()
	{
		float scaleVal = 25.0f/Screen.width;
		// On 1280x720, extraWidth = 1280 - 720/(4/3) = 740, and x grows with it.
		float extraWidth = Screen.width - Screen.height/scaleRatio;
		transform.localScale = new Vector3(transform.localScale.x+((extraWidth*scaleVal)/scaleRatio), 10, transform.localScale.z);
	}
}
