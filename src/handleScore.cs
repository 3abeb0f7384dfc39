/*
 * Sets a material's texture offset and scale so a renderer shows one decimal digit of a score,
 * taken as one cell of a 4×4 atlas. The public field which picks the digit position: 6 is the ones
 * digit, 5 the tens, and so on down to 2 for the ten-thousands. A position beyond the score's
 * length shows the cell for 0, and a score over 99999 puts every position on one fixed cell.
 */
using UnityEngine;
using System;

public class handleScore : MonoBehaviour {

	/// <summary>
	/// For scores up to 99999, any value other than 2 to 6 leaves the material unchanged.
	/// </summary>
	public int which = 6;


	public void scoreHandle (int score) {
		
		// Decimal text of the score; each branch reads one character counted from its end, for
		// example ss.Length - 2 for the tens digit.
		string ss = String.Empty + score;

		// The cell at (0.25, 0.25) is the one the formula below gives for digit 9, so an
		// over-range score shows as all nines.
		if (score > 99999) {
						GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f, 0.25f));
						GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
				} else {

					if (which == 6) {
						if (score > 9) {
								// Digit d maps to column d mod 4 and to row floor(d/4) counted
								// from the top: x = 0.25·d − floor(d/4) and y = 0.75 −
								// 0.25·floor(d/4). For d = 5 this gives x = 1.25 − 1 = 0.25 and y
								// = 0.5.
								GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * int.Parse (ss.Substring ((ss.Length - 1), 1)) - 1.0f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 1), 1)) / 4f), 0.75f - 0.25f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 1), 1)) / 4f)));
								GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						} else {
								// This is the same cell formula for a one-digit score, since 1 −
								// (0.25·row + 0.25) equals 0.75 − 0.25·row.
								GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * score - 1.0f * Mathf.FloorToInt (score / 4f), 1.0f - (0.25f * Mathf.FloorToInt (score / 4f) + 0.25f)));
								GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						}
				} else if (which == 5) {
						//visada kaip 0 rodyt, 0 1 // 1 1 // 2 2
						if (score < 10) {
							// The score is too short to have this digit, so the cell for 0 at (0,
							// 0.75) is shown.
							GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.0f, 0.75f));
							GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						} else {
								GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * int.Parse (ss.Substring ((ss.Length - 2), 1)) - 1.0f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 2), 1)) / 4f), 0.75f - 0.25f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 2), 1)) / 4f)));
								GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						}
				} else if (which == 4) {
						//visada kaip 0 rodyt, 0 2 // 1 2 // 2 3
						if (score < 100) {
							GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.0f, 0.75f));
							GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						} else {
								GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * int.Parse (ss.Substring ((ss.Length - 3), 1)) - 1.0f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 3), 1)) / 4f), 0.75f - 0.25f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 3), 1)) / 4f)));
								GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						}
				} else if (which == 3) {
						//visada kaip 0 rodyt, 0 3 // 1 3 // 2 4
						if (score < 1000) {
							GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.0f, 0.75f));
							GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						} else {
								GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * int.Parse (ss.Substring ((ss.Length - 4), 1)) - 1.0f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 4), 1)) / 4f), 0.75f - 0.25f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 4), 1)) / 4f)));
								GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						}
				} else if (which == 2) {
						//visada kaip 0 rodyt, 0 4 // 1 4 // 2 5
						if (score < 10000) {
							GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.0f, 0.75f));
							GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						} else {
								GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * int.Parse (ss.Substring ((ss.Length - 5), 1)) - 1.0f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 5), 1)) / 4f), 0.75f - 0.25f * Mathf.FloorToInt (int.Parse (ss.Substring ((ss.Length - 5), 1)) / 4f)));
								GetComponent<Renderer>().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
						}
				}
		}
	}

}
