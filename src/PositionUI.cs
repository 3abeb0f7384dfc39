/*
 * Spreads the first kiek children in a centred row at height yy, in a space where the screen spans
 * 0 to 1.
 */
using UnityEngine;

public class PositionUI : MonoBehaviour {

	public int kiek;
	public float yy = 0.2f, tarpas = 10;
	
	void Start () {
		float vieno = transform.GetChild(0).transform.localScale.x;
		// Widths are fractions of the screen and tarpas is a gap in pixels. For a 1000-pixel
		// width, kiek 3, width 0.2 and tarpas 10, x is 0.29 and the children land at 0.29, 0.5 and
		// 0.71.
		float x = ((Screen.width) - kiek*vieno*Screen.width-(kiek-1)*tarpas)/ Screen.width / 2 + vieno/2;
		transform.GetChild(0).transform.position = new Vector3(x, yy, 0);
		for (int i=1; i<kiek; i++){
			transform.GetChild(i).transform.position = new Vector3(x + i*vieno + i*tarpas/Screen.width, yy, 0);
		}
	}
}
