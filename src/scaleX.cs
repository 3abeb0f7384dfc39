/*
 * Sets the x scale on wake to scaleRatio × screen height × y scale / screen width (for example 1 ×
 * 720 × 2 / 1280 = 1.125) and z to 0.
 */
using UnityEngine;

public class ScaleX : MonoBehaviour {

	public float scaleRatio;
	// Use this for initialization
	void Awake()
	{
		transform.localScale = new Vector3((scaleRatio*Screen.height*transform.localScale.y)/Screen.width, transform.localScale.y);
	}
}
