/*
 * Tests of the ad waterfall on the NoDestroy object, which decides at game over whether an
 * interstitial shows and which network prints it. Each test starts a Game, sets the Waterfall's
 * skaitliukas or the random seed, and reads the printed lines. AppLovin callbacks are simulated as
 * event strings sent to NoDestroy.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class AdTests {
	static GameObject NoDestroy { get { return GameObject.Find("NoDestroy"); } }
	static Waterfall Ads { get { return NoDestroy.GetComponent<Waterfall>(); } }

	static void Event(string ev) {
		NoDestroy.SendMessage("onAppLovinEventReceived", ev);
	}

	/// <summary>
	/// True only when there are exactly eight sources and every one has the given mute flag.
	/// </summary>
	static bool Muted(bool muted) {
		return NoDestroy.GetComponents<AudioSource>().Length == 8 && NoDestroy.GetComponents<AudioSource>().All(s => s.mute == muted);
	}

	[Fact]
	public void AGameOverThatCallsForAnAdShowsOneAndAVideoMutesTheSound() {
		Game game = new Game().Do("wait 1\ntap Play");
		// With 4 the test expects an ad at game over and the counter back at 1.
		Ads.skaitliukas = 4;
		game.Aim(45);
		Assert.True(Until(() => Shown("GameOver")));
		Assert.Matches("(Chartboost|AppLovin): interstitial shown", game.Printed);
		Assert.Equal(1, Ads.skaitliukas);
		// A video start mutes every source and its stop unmutes them; hiding an interstitial after
		// a start unmutes them as well.
		Event("VIDEOBEGAN");
		Assert.True(Muted(true));
		Event("VIDEOSTOPPED");
		Assert.True(Muted(false));
		Event("VIDEOBEGAN");
		Event("HIDDENINTER");
		Assert.True(Muted(false));
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(3, false)]
	public void AGameOverShowsAnAdAboveFourAndNotBefore(int counter, bool ad) {
		Game game = new Game().Do("wait 1\ntap Play");
		Ads.skaitliukas = counter;
		game.Aim(45);
		Assert.True(Until(() => Shown("GameOver")));
		Assert.Equal(ad, game.Printed.Contains("interstitial shown"));
		// Without an ad the counter keeps its set value, so 3 stays 3.
		Assert.Equal(ad ? 1 : counter, Ads.skaitliukas);
	}

	[Theory]
	[InlineData(true, "Chartboost", "AppLovin")]
	[InlineData(false, "AppLovin", "Chartboost")]
	public void TheDrawPicksTheNetworkThatGoesFirst(bool above50, string first, string other) {
		Game game = new Game().Do("wait 1");
		int seed = 0;
		// Finds the lowest seed whose first Range(0, 101) draw, 0 to 100, lands on the wanted side
		// of 50; seeding again makes showInterstitial repeat that draw.
		for (Random.seed = seed; Random.Range(0, 101) > 50 != above50; Random.seed = ++seed) ;
		Random.seed = seed;
		Ads.showInterstitial();
		Assert.Contains(first + ": interstitial shown", game.Printed);
		Assert.DoesNotContain(other, game.Printed);
	}

	[Fact]
	public void TheWaterfallPassesOverNetworksThatAreNotReadyAndNeverLoopsBackToVungle() {
		Game game = new Game().Do("wait 1");
		// After a failed AppLovin load, Chartboost shows and then Vungle plays; showVungle then
		// shows nothing until LOADEDINTER, after which AppLovin takes it and Vungle has still
		// played only once.
		Event("LOADFAILED");
		Ads.showInterstitial();
		Assert.Contains("Chartboost: interstitial shown", game.Printed);
		Ads.showInterstitial();
		Assert.Contains("Vungle: video ad played", game.Printed);
		Ads.showVungle();
		Assert.Equal(2, game.Printed.Split('\n').Count(l => l.Contains("shown") || l.Contains("played")));
		Event("LOADEDINTER");
		Ads.showVungle();
		Assert.Contains("AppLovin: interstitial shown", game.Printed);
		Assert.Single(Regex.Matches(game.Printed, "Vungle"));
	}
}
