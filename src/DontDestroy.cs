/*
 * Keeps one copy of this object alive across scene loads to hold the colour indices. At startup it
 * turns Play Games debug logging off and begins sign-in.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	public int whichCol;
	public int prevCol;
	public void Awake() {
		DontDestroyOnLoad(this);
		// When a later scene brings its own copy, two instances exist, so the newcomer destroys
		// itself.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		PlayGameServices.enableDebugLog(false);

		PlayGameServices.authenticate();
		whichCol = 0;
	}
}
