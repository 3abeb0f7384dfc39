/*
 * Plays the explosion on this object without the game-over sequence, then destroys the whole
 * parent once the animacija clip has had time to finish.
 */
using UnityEngine;
using System.Collections;

public class sprogimas1 : MonoBehaviour {

	
	void Start () {
	StartCoroutine(sprogti());
	
	// The parent's child 0 stops colliding at once, before the random delay.
	transform.parent.gameObject.transform.GetChild(0).GetComponent<collision>().enabled = false;
	}
	
	 IEnumerator sprogti () {
	 
	   	yield return new WaitForSeconds(Random.Range(0.0f,0.1f));
		
		transform.parent.transform.GetChild(1).transform.renderer.enabled = false;
		transform.parent.transform.GetChild(2).transform.GetComponent<LineRenderer>().enabled = false;
		transform.parent.transform.GetChild(3).transform.GetComponent<LineRenderer>().enabled = false;
		transform.parent.transform.GetChild(5).transform.renderer.enabled = false;
		
		GetComponent<Animation>().Play("animacija");
		
		// Disabling this component does not stop its running coroutines, so the destroy below
		// still happens.
		this.enabled = false; 
		
		StartCoroutine(WaitThenDoThings(GetComponent<Animation>()["animacija"].length));
		
	}
	
	 IEnumerator WaitThenDoThings (float time) {
	   
	    yield return new WaitForSeconds( time );
		
		Destroy(transform.parent.gameObject);
	}
	}
