/*
 * Checks what a fresh launch shows, starts and prints, and how the score displays map each digit
 * onto a cell of the digit sheet.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LaunchTests {
	[Fact]
	public void LaunchShowsTheMenuWithMusicSignInAndAdsReady() {
		// Empty prefs make this a first run.
		Game game = new Game("").Do("wait 1");
		foreach (string name in new[] { "Play", "Credits", "Achievements", "Leaderboard", "Mute", "Rate", "More" })
			Assert.Equal(new Color32(255, 102, 153, 255), Colour(GameObject.Find(name).transform.GetChild(0).gameObject));
		Assert.True(Shown("Logo") && Shown("Combo"));
		foreach (string name in new[] { "Cube", "BackCube", "Pause", "PauseMenu", "GameOver", "ScoreWindow", "Score1", "Score2", "CreditsScreen", "Back", "MoreButtons", "Tut", "Finger", "Blink", "Tts" })
			Assert.False(Shown(name), name);
		Assert.True(Source(0).isPlaying);
		Assert.Single(GameObject.FindGameObjectsWithTag("dd"));
		Assert.Contains("signed in", game.Printed);
		Assert.True(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default));
		Assert.True(VungleAndroid.isVideoAvailable());
		// A tap on a name with no live object prints a message instead of failing.
		game.Do("tap Nothing");
		Assert.Contains("no live object named Nothing", game.Printed);
	}

	[Fact]
	public void ScoreDisplaysShowEachPlaceOnTheDigitSheet() {
		new Game().Do("wait 1");
		State.scores.ForEach(s => s.SetActive(true));
		State.handleScore(12096);
		// For 12096 the five children, highest place first, take the cells of 1, 2, 0, 9 and 6.
		Vector2[] cells = { new Vector2(0.25f, 0.75f), new Vector2(0.5f, 0.75f), new Vector2(0, 0.75f), new Vector2(0.25f, 0.25f), new Vector2(0.5f, 0.5f) };
		foreach (GameObject display in State.scores)
			Assert.Equal(cells, Enumerable.Range(0, 5).Select(i => Offset(display.transform.GetChild(i).gameObject)));
		// Shorter numbers fill the leading places with the 0 cell.
		State.handleScore(96);
		Assert.Equal(new Vector2(0, 0.75f), Offset(State.scores[0].transform.GetChild(2).gameObject));
		// A score of 100000 shows the 9 cell in every place, as 99999.
		State.handleScore(100000);
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(new Vector2(0.25f, 0.25f), Offset(State.scores[1].transform.GetChild(i).gameObject)));
	}
}
