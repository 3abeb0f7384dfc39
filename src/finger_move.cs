/*
 * Swings the object along x, moving 9% of the remaining gap per frame toward 0.19 or 0.81 and
 * turning back once it passes 0.2 or 0.8.
 */
using UnityEngine;

public class finger_move : MonoBehaviour {
	
	private bool toleft = true;

	/// <summary>
	/// Each enable restarts the swing at x = 0.5, heading left.
	/// </summary>
	private void OnEnable () {
	transform.position = new Vector3 (0.5f, transform.position.y, 0.0f);
	toleft = true;
	}

	// Update is called once per frame
	void Update () {

		if (toleft) {
			transform.position = new Vector2(Mathf.Lerp(transform.position.x, 0.19f, 0.09f), transform.position.y);
			if(transform.position.x < 0.2) {	
			toleft = false;
			}
		} else {
			transform.position = new Vector2(Mathf.Lerp(transform.position.x, 0.81f, 0.09f), transform.position.y);
			if(transform.position.x > 0.8) {	
			toleft = true;
			}

		}
	}
}
