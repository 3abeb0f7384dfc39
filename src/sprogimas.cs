/*
 * Runs an explosion on this object and, for the first explosion to fire, the game-over sequence.
 * After a random delay of up to 0.1 s it hides parts of its parent and plays animacija. If
 * backcube's gameover animation is not yet playing, it stops and resets the cube, plays gameover
 * on both cubes and hides their other children; 4 s later it enables animControl and plays the
 * start and end effects.
 */
using UnityEngine;
using System.Collections;

public class sprogimas : MonoBehaviour {

	// Use this for initialization
	void Start () {
	StartCoroutine(sprogti());
	}
	
	 IEnumerator sprogti () {
	   	yield return new WaitForSeconds(Random.Range(0.0f,0.1f));
		// Children 1 and 5 of the parent lose their renderers and children 2 and 3 their
		// LineRenderers, so the parent needs at least six children.
		transform.parent.transform.GetChild(1).transform.renderer.enabled = false;
		transform.parent.transform.GetChild(2).transform.GetComponent<LineRenderer>().enabled = false;
		transform.parent.transform.GetChild(3).transform.GetComponent<LineRenderer>().enabled = false;
		transform.parent.transform.GetChild(5).transform.renderer.enabled = false;
		
		GetComponent<Animation>().Play("animacija");
		// Because this branch starts the same animation it tests, explosions that fire while it is
		// playing skip the game-over steps.
		if (GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(0).transform.GetComponent<Animation>().IsPlaying("gameover") == false) {
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetComponent<RotateCube>().enabled = false;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.rotation = Quaternion.identity;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(0).GetChild(0).transform.renderer.enabled = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(0).transform.GetComponent<Animation>().Play("gameover");
		
		
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.SetActive(true);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.rotation = Quaternion.identity;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(0).GetChild(0).transform.renderer.enabled = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(0).transform.GetComponent<Animation>().Play("gameover");
		
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(1).gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(2).gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(3).gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(4).gameObject.SetActive(false);
		
		// Hides cube children 1 to 4, matching backcube children 1 to 4 above.
		for (int i = 1; i < 5;i++) {
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		
		StartCoroutine(gover());
		}
	}
	
	 IEnumerator gover () {
	   
	    yield return new WaitForSeconds(4.0f);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().enabled = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().animControl.GetComponent<animControl>().gameOver = true;
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().Play("start_effect");
		// PlayQueued starts end_effect once start_effect finishes, and while either plays
		// moreButton ignores clicks.
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().PlayQueued("end_effect");
	}
}
