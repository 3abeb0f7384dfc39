/*
 * On release, plays the click sound, restores the scale saved in Start and opens a tweet intent
 * URL. The tweet text is the escaped fixed phrases, the current Init.score and a store link. Press
 * and exit only set and clear wasClicked.
 */
using UnityEngine;

public class TwitterButton : MonoBehaviour {

	bool wasClicked;
	Vector3 startScale; 
	void Start()
	{
		startScale = transform.localScale;
	}

	void OnMouseUpAsButton()
	{		
		GameObject.FindGameObjectWithTag("dd").GetComponent<soundFade>().ClickSound ();
		transform.localScale = startScale;
		wasClicked = false;
		string android_link = "market://details?id=seltenix.reshape";
		Application.OpenURL("http://twitter.com/intent/tweet?text="+WWW.EscapeURL("Beat my score of ")+
		                     GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score + 
		                     WWW.EscapeURL(" in Reshape. Check @Seltenix #reshape #android #GooglePlay #app ")
		                     + android_link);
	}
	
	void OnMouseDown()
	{
		wasClicked = true;
	}
	
	void OnMouseExit()
	{
		if (wasClicked)
			wasClicked = false;
	}
}
