/*
 * Flashes a renderer's _Color between two colors and then hides the object: after each 0.05 s wait
 * it sets end, st, end and st in turn, and after a fifth wait it deactivates the GameObject, about
 * 0.25 s in all.
 */
using UnityEngine;
using System.Collections;

public class mirksejimas : MonoBehaviour {
	
	private float kaskiek = 0.05f;
		
	public void mirkseti(Color32 st, Color32 end) {
	
		StartCoroutine(blink(st,end));
	}
	
   IEnumerator blink (Color32 st, Color32 end) {
   
    yield return new WaitForSeconds(kaskiek);
	transform.GetComponent<Renderer>().material.SetColor("_Color", end);
	yield return new WaitForSeconds(kaskiek);
	transform.GetComponent<Renderer>().material.SetColor("_Color", st);
	
	yield return new WaitForSeconds(kaskiek);
	transform.GetComponent<Renderer>().material.SetColor("_Color", end);
	yield return new WaitForSeconds(kaskiek);
	transform.GetComponent<Renderer>().material.SetColor("_Color", st);
	
	yield return new WaitForSeconds(kaskiek);
	gameObject.SetActive(false);
	
	}
      
}
