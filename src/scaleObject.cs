using UnityEngine;

public class ScaleObject : MonoBehaviour
{
	float scaleRatio = 4.0f/3.0f;

	// Use this for initialization
	void Awake ()
	{
		float scaleVal = 25.0f/Screen.width;
		// On 1280x720, wax = 1280 - 720/(4/3) = 740, so x grows with extra width.
		float wax = Screen.width - Screen.height/scaleRatio;
		transform.localScale = new Vector3(transform.localScale.x+((wax*scaleVal)/scaleRatio), 10, transform.localScale.z);
	}
}
