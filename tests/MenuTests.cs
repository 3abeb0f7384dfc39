/*
 * Drives the main menu with taps and waits, then checks what each button shows or hides, what it
 * saves to the prefs file and what it prints. Transition reports whether the animControl component
 * is still enabled, which the tests read as a menu change still running. Several tests relaunch on
 * the same prefs file to check that a saved choice carries over.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests {
	static bool Transition() {
		return State.animControl.GetComponent<animControl>().enabled;
	}

	[Fact]
	public void CreditsAndBackSwapTheMenuForTheCreditsScreen() {
		// The second Credits tap lands inside the 0.3 s transition and must not undo the first, so
		// the credits screen still ends up shown.
		Game game = new Game().Do("wait 1\ntap Credits\nwait 0.3\ntap Credits\nwait 0.7");
		Assert.False(Transition());
		Assert.False(Shown("Menu") || Shown("Logo") || Shown("MoreButtons"));
		Assert.True(Shown("CreditsScreen") && Shown("Back"));
		game.Do("tap Back\nwait 0.3\ntap Back\nwait 0.7");
		Assert.False(Transition());
		Assert.True(Shown("Menu") && Shown("Logo") && Shown("MoreButtons"));
		Assert.False(Shown("CreditsScreen") || Shown("Back"));
	}

	[Fact]
	public void MoreSlidesThePanelOutAndBack() {
		// Of two taps in a row only the first counts: the panel ends out, at z 6.8, with the icon
		// named more.
		Game game = new Game().Do("wait 1\ntap More\ntap More\nwait 1");
		GameObject more = GameObject.Find("More");
		Assert.Equal(new Vector3(0, 1.2f, 6.8f), more.transform.localPosition);
		Assert.Equal("more", more.transform.GetChild(1).GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(new Vector3(2.02f, -1.17f, -1.19f), State.moreButtons.transform.position);
		// Sliding back returns the panel to z 2, switches the icon to less and hides MoreButtons.
		game.Do("tap More\ntap More\nwait 1");
		Assert.Equal(new Vector3(0, 1.2f, 2), more.transform.localPosition);
		Assert.Equal("less", more.transform.GetChild(1).GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(Shown("MoreButtons"));
		// A More tap right after Credits leaves the panel where it was.
		game.Do("tap Credits\ntap More\nwait 0.2");
		Assert.Equal(new Vector3(0, 1.2f, 2), more.transform.localPosition);
	}

	[Fact]
	public void MuteSilencesEverySoundAndIsKeptForTheNextRun() {
		Game game = new Game().Do("wait 1\ntap Mute");
		// The prefs file is written at once, as key and value lines, so the relaunch below reads
		// the mute flag.
		Assert.Contains("mute 1", File.ReadAllText(game.prefs));
		Assert.False(Source(0).isPlaying);
		Texture icon() => GameObject.Find("Mute").transform.GetChild(1).GetComponent<Renderer>().material.mainTexture;
		// The icon name is what the test expects while muted.
		Assert.Equal("btn_unmuted", icon().name);
		game.Launch().Do("wait 1");
		Assert.False(Source(0).isPlaying);
		Assert.Equal("btn_unmuted", icon().name);
		game.Do("tap Play").Dock();
		// During play the game sources 1, 2, 3 and 7 stay silent while muted.
		Assert.False(Source(1).isPlaying || Source(2).isPlaying || Source(3).isPlaying || Source(7).isPlaying);
		// A fresh launch and a second Mute tap store 0 and bring the menu music back.
		game.Launch().Do("wait 1\ntap Mute");
		Assert.Contains("mute 0", File.ReadAllText(game.prefs));
		Assert.True(Source(0).isPlaying);
		Assert.Equal("btn_muted", icon().name);
	}

	[Fact]
	public void RateOpensTheStoreOnceAndStaysHidden() {
		Game game = new Game().Do("wait 1\ntap Rate");
		Assert.Contains("rate 1", File.ReadAllText(game.prefs));
		Assert.Contains("Open URL: http://itunes.apple.com/app/idYOUR_APP_ID", game.Printed);
		// Neither returning from credits nor a relaunch brings Rate back, while Play still shows.
		game.Do("tap Credits\nwait 1\ntap Back\nwait 1");
		Assert.False(Shown("Rate"));
		game.Launch().Do("wait 1");
		Assert.False(Shown("Rate"));
		Assert.True(Shown("Play"));
	}

	[Fact]
	public void LinksOpenThePageTheStoreSearchAndTheScoreShare() {
		Game game = new Game().Do("wait 1\ntap More\nwait 1\ntap Facebook\ntap MoreGames");
		Assert.Contains("Open URL: http://facebook.gamestudio.example", game.Printed);
		Assert.Contains("Open URL: market://search?q=pub:", game.Printed);
		game.Do("tap More\nwait 1\ntap Play");
		Assert.True(Until(() => Shown("Pause")));
		// The score is set directly, so the share text carries 42.
		State.score = 42;
		game.Aim(45);
		Assert.True(Until(() => Shown("GameOver")));
		game.Do("wait 1\ntap Twitter");
		Assert.Matches(@"Open URL: http://twitter.com/intent/tweet\?text=Beat\+my\+score\+of\+42\+in\+\w+\.\+Check\+%40\w+\+%23\w+\+%23android\+%23GooglePlay\+%23app\+market://details\?id=", game.Printed);
	}

	[Fact]
	public void AchievementsAndLeaderboardsShowTheListsOrSignIn() {
		Game game = new Game().Do("wait 1\ntap Achievements\ntap Leaderboard");
		Assert.Contains("PlayGameServices: achievements shown", game.Printed);
		Assert.Contains("PlayGameServices: leaderboards shown", game.Printed);
		// With sign-in cleared, a Leaderboard tap is expected to sign in again, giving a second
		// signed in line after the one from launch.
		PlayGameServices.signedIn = false;
		game.Do("tap Leaderboard");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(game.Printed, "signed in").Count);
	}
}
