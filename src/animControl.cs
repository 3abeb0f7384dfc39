/*
 * Drives the screen changes that follow a menu or game button, timed against the two clips of the
 * shared effect animation. A button sets one of the public flags and enables this component. Each
 * Update then looks up the Init component on the object tagged init and handles each raised flag
 * in two phases. While start_effect has finished and end_effect is playing, it swaps which menus,
 * cubes and score objects are active, recoloring them from Init.mainCol at DontDestroy.whichCol.
 * Once neither clip plays, it clears the flag and disables itself; for play and retry it also
 * starts startGame, which arms play after two seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each flag is checked on its own every frame, so several raised flags are handled in one Update
/// in the order play, credits, back, retry, game over, main menu.
/// </summary>
public class animControl : MonoBehaviour {
	/// <summary>
	/// Raised by buttons outside this class; Update clears each one only after the effect animation
	/// has fully finished.
	/// </summary>
	public bool playPressed;
	public bool retryPressed;
	public bool creditsPressed;
	public bool backPressed;
	public bool gameOver;
	public bool mMenu;
	// Update is called once per frame
	void Update () {

		if(playPressed)
		{
			// Swap phase: it runs only while end_effect plays and start_effect does not. The menu
			// check makes it run at most once, since the block hides the menu itself.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.activeSelf)
			{
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().logo.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.SetActive(true);
				// Tags mini1 to mini4 each need at least four children; every child takes the
				// current theme color, as does the cube's first grandchild below.
				for(int j = 1; j < 5; j++)
				{
					for(int i = 0; i < 4; i++)
					{
						GameObject.FindGameObjectWithTag("mini"+j).transform.GetChild(i).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
					}					
				}
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(0).transform.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);

				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scores[0].SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scores[1].SetActive(true);
			}
			// Finish phase: once both clips have stopped, the flag is cleared so this block runs
			// once, and startGame begins its two-second wait before play.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && playPressed)
			{
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pause.SetActive(true);
				playPressed = false;
				GetComponent<animControl>().enabled = false;
				// The coroutine keeps running after the component is disabled, since disabling a
				// MonoBehaviour does not stop its coroutines.
				StartCoroutine(startGame());
				// PlayerPrefs.GetInt returns 0 for a missing key, so the blink hint shows until a
				// nonzero tutorial value is stored; the finger object below is shown either way.
				if(PlayerPrefs.GetInt("tutorial") == 0)
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().finger.SetActive(true);
			}
		}
		if(creditsPressed)
		{
			// Credits swap hides the menu, logo and extra buttons and shows credits with a back
			// button, guarded by menu.activeSelf so it runs once.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.activeSelf)
			{
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().logo.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().credits.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().back.SetActive(true);
			}
			// Credits needs no game start, so finishing only clears the flag and disables the
			// component.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && creditsPressed)
			{
				creditsPressed = false;
				GetComponent<animControl>().enabled = false;
			}
		}
		if(backPressed)
		{
			// Back mirrors credits: the guard is an inactive menu, and the swap restores the menu,
			// logo and extra buttons.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.activeSelf)
			{
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().logo.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().moreButtons.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().credits.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().back.SetActive(false);
			}
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && backPressed)
			{
				backPressed = false;
				GetComponent<animControl>().enabled = false;
			}
		}
		if(retryPressed)
		{
			// Retry's swap phase has no one-shot guard in this condition; the inner check below
			// serves that role.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect"))
			{
				// Resets only when the backcube is hidden, as after game over, or the pause menu
				// is open. The block itself shows the backcube and hides the pause menu, so later
				// frames of the same end_effect skip it.
				if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.activeSelf || GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pauseMenu.activeSelf)
				{
					//////RESET CUBIES
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.rotation = Quaternion.identity;
					// Both cubes go back to identity rotation with their first grandchild renderer
					// hidden, and children 1 to 4 of each are shown again.
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(0).GetChild(0).transform.renderer.enabled = false;
					for(int j = 1; j < 5; j++)
					{
						GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(j).gameObject.SetActive(true);
						GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(j).gameObject.SetActive(true);
					}
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.rotation = Quaternion.identity;
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.transform.GetChild(0).GetChild(0).transform.renderer.enabled = false;
					////////RESET SCORES
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scores[0].SetActive(true);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scores[1].SetActive(true);
					for(int i = 0; i < 2; i++)
					{
						GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(0).GetComponent<handleScore>().scoreHandle(0);
						GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(1).GetComponent<handleScore>().scoreHandle(0);
						GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(2).GetComponent<handleScore>().scoreHandle(0);
						GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(3).GetComponent<handleScore>().scoreHandle(0);
						GameObject.FindGameObjectsWithTag("scores")[i].transform.GetChild(4).GetComponent<handleScore>().scoreHandle(0);
					}
					// Each direct child of the menu and game-over objects has its first child
					// recolored to the new theme color.
					foreach(Transform btn in GameObject.FindGameObjectWithTag("init").GetComponent<Init>().menu.transform)
					{
						btn.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
					}
					foreach(Transform btn in GameObject.FindGameObjectWithTag("init").GetComponent<Init>().gover.transform)
					{
						btn.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
					}
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scoreWind.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pauseMenu.SetActive(false);

					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.SetActive(true);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.SetActive(true);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().gover.SetActive(false);
					// The minis are recolored after the cubes are reactivated so they pick up the
					// color chosen by Retry.
					for(int j = 1; j < 5; j++)
					{
						for(int i = 0; i < 4; i++)
						{
							GameObject.FindGameObjectWithTag("mini"+j).transform.GetChild(i).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);
						}					
					}
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.transform.GetChild(0).transform.GetChild(0).transform.renderer.material.SetColor("_Color", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().mainCol[GameObject.FindGameObjectWithTag("dd").GetComponent<DontDestroy>().whichCol]);

					// All eight big and backbig objects are hidden for the new round.
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big1.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big2.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big3.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().big4.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig1.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig2.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig3.SetActive(false);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backbig4.SetActive(false);
				}
			}
			// Retry finishes like play, but also shows tut alongside blink when the tutorial value
			// is 0.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && retryPressed)
			{
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().pause.SetActive(true);
				retryPressed = false;
				StartCoroutine(startGame());
				GetComponent<animControl>().enabled = false;	
				if(PlayerPrefs.GetInt("tutorial") == 0)
				{
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().tut.SetActive(true);
					GameObject.FindGameObjectWithTag("init").GetComponent<Init>().blink.SetActive(true);
				}
						GameObject.FindGameObjectWithTag("init").GetComponent<Init>().finger.SetActive(true);
			}
		}
		
		if(gameOver)
		{
			// Game over swaps once, guarded by gover being inactive, since the block activates
			// gover.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().gover.activeSelf)
			{
				// With skaitliukas at 1 from Waterfall.Start and Retry adding one per retry, the
				// first three game overs see 1, 2 and 3 and pass. The fourth sees 4, shows an
				// interstitial and resets the counter to 1; any value above 4 also triggers it.
				if(GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().skaitliukas%4==0 || GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().skaitliukas > 4)
				{
					GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().skaitliukas = 1;
					GameObject.FindGameObjectWithTag("dd").GetComponent<Waterfall>().showInterstitial();
				}

				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().gover.SetActive(true);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scoreWind.SetActive(true);
				// Shows the game-over and score window with the round's final score, then hides
				// the cubes and score displays and clears Init.playing.
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().handleScore1(GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().cube.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().backcube.SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scores[0].SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().scores[1].SetActive(false);
				GameObject.FindGameObjectWithTag("init").GetComponent<Init>().playing = false;

				// Submits the final score to the Play Games leaderboard, once per game over since
				// it sits inside the one-shot swap.
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", GameObject.FindGameObjectWithTag("init").GetComponent<Init>().score);
			}
			// Game over needs no game start, so finishing only clears the flag and stops updating.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect"))
			{
				gameOver = false;
				GetComponent<animControl>().enabled = false;
			}
		}
		if(mMenu)
		{
			// Main menu does no swap: it waits until both clips stop, then resets the theme to
			// color index 0 and loads scene 0.
			if(!GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect"))
			{
				GameObject.FindGameObjectWithTag ("dd").GetComponent<DontDestroy>().whichCol = 0;
				Application.LoadLevel (0);
				mMenu = false;
			}
		}
	}

	public IEnumerator startGame()
	{
		// WaitForSeconds uses scaled time, so the two seconds pass only while Time.timeScale is
		// above 0; Retry sets it to 1 before raising retryPressed.
		yield return new WaitForSeconds(2.0f);
		GameObject.FindGameObjectWithTag("init").GetComponent<Init>().playing = true;
		
		// A first triangle is spawned only when no trCont object exists and no effect clip plays,
		// by calling Init.restartTriangle with null.
		if(GameObject.FindGameObjectsWithTag("trCont").Length <= 0 && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("start_effect") && !GameObject.FindGameObjectWithTag("init").GetComponent<Init>().effect.GetComponent<Animation>().IsPlaying("end_effect"))
			GameObject.FindGameObjectWithTag("init").GetComponent<Init>().restartTriangle(null);
	}

}
