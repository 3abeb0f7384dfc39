/*
 * Runs whole rounds and their ends: the tutorial on a first run, pause and resume, and Retry and
 * Main Menu from both the game over and the pause menu. EndRound reaches either end with a score
 * of 3 written in, and the later tests check what a new round or level 0 restores. The Retry tests
 * fix the random seed to steer the colour draw.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RoundTests {
	static float Distance(GameObject t) {
		return Vector3.Distance(t.transform.position, State.cube.transform.position);
	}

	[Fact]
	public void TheTutorialWaitsAtTheRingUntilAFreeSideTurnsToEachTriangle() {
		// Empty prefs start the tutorial.
		Game game = new Game("").Do("wait 1\ntap Play");
		Assert.True(Shown("Tut"));
		Assert.True(Until(() => Shown("Finger") && Shown("Blink")));
		// Over 120 frames the finger is expected to swing between about 0.2 and 0.8 in x.
		float[] swing = Enumerable.Range(0, 120).Select(i => { Engine.Frame(); return GameObject.Find("Finger").transform.position.x; }).ToArray();
		Assert.InRange(swing.Min(), 0.19f, 0.2f);
		Assert.InRange(swing.Max(), 0.8f, 0.81f);
		// A touch hides the finger.
		game.Do("touch 640 360");
		Assert.False(Shown("Finger"));
		// With a corner aimed, the triangle is expected to stop at the ring, 6.2 to 6.3 from the
		// cube, and wait there with Blink shown.
		GameObject t = game.Aim(45);
		Assert.True(Until(() => Distance(t) < 6.3f));
		game.Do("wait 2");
		Assert.InRange(Distance(t), 6.2f, 6.3f);
		Assert.True(Shown("Blink"));
		// Turning a free side to it then lets it dock.
		game.Face(t, 0).Do("wait 0.1");
		Assert.Equal(new Color32(255, 255, 255, 255), Colour(t.transform.GetChild(6).GetChild(0).gameObject));
		Assert.True(Until(() => !Triangles.Contains(t)));
		Assert.Equal(1, State.score);
		// The tutorial keeps at most one triangle at a time while the set is completed.
		for (int i = 0; i < 3; i++) {
			Assert.True(Until(() => Triangles.Length == 1));
			game.Dock();
			Assert.True(Triangles.Length <= 1);
		}
		// After the cube resets, the tutorial is hidden and saved as done.
		Assert.True(Until(() => !State.cubeRestart));
		Assert.False(Shown("Tut"));
		Assert.Contains("tutorial 1", File.ReadAllText(game.prefs));
		game.Dock();
		// After the tutorial the next triangle is expected within 4.5 s.
		Assert.True(Until(() => Triangles.Length == 1, 4.5f));
		game.Launch().Do("wait 1\ntap Play");
		Assert.False(Shown("Tut"));
	}

	[Fact]
	public void PauseFreezesTheRoundAndATouchAfterResumeGoesOn() {
		Game game = new Game().Do("wait 1\ntap Play");
		Assert.True(Until(() => Triangles.Length > 0));
		GameObject t = Triangles[0];
		// While paused the triangle keeps its place and a swipe leaves the cube at 0.
		game.Do("tap Pause");
		Assert.True(Shown("PauseMenu") && !Shown("Pause"));
		Vector3 at = t.transform.position;
		game.Do("wait 2\nswipe 740 360 0 10");
		Assert.Equal(at, t.transform.position);
		Assert.Equal(0, CubeAngle);
		AudioSource music = Source(1).isPlaying ? Source(1) : Source(2);
		// The music ducks to about 0.1.
		Assert.InRange(music.volume, 0.1f, 0.11f);
		// After Resume the round stays frozen, showing Tts, until a touch.
		game.Do("tap Resume\nwait 0.5");
		Assert.True(!Shown("PauseMenu") && Shown("Tts"));
		Assert.Equal(at, t.transform.position);
		game.Do("touch 640 360\nwait 0.5\nswipe 740 360 0 10");
		// After the touch the triangle is expected to have moved more than 1 closer, and swipes
		// turn the cube again.
		Assert.True(Distance(t) < at.magnitude - 1);
		Assert.Equal(325.7f, CubeAngle, 1);
		Assert.True(Shown("Pause") && !Shown("Tts"));
		Assert.True(t.transform.GetChild(0).GetComponent<collision>().enabled);
	}

	static Game EndRound(string from) {
		Game game = new Game().Do("wait 1\ntap Play");
		Assert.True(Until(() => Shown("Pause")));
		// The score and its display are written directly, so the Retry tests can see them reset.
		State.score = 3;
		State.handleScore(3);
		if (from == "GameOver") {
			game.Aim(45);
			// A game over waits until the end_effect animation stops; otherwise 3 s of play
			// precede the pause.
			Assert.True(Until(() => Shown("GameOver")) && Until(() => !State.effect.GetComponent<Animation>().IsPlaying("end_effect")));
		} else
			game.Do("wait 3\ntap Pause");
		return game;
	}

	[Theory]
	[InlineData("GameOver")]
	[InlineData("PauseMenu")]
	public void RetryClearsTheRoundAndStartsANewOneInAnotherColour(string from) {
		Game game = EndRound(from);
		DontDestroy dd = GameObject.Find("NoDestroy").GetComponent<DontDestroy>();
		int last = dd.whichCol;
		game.Do("tap Retry");
		int colour = dd.whichCol;
		// A second Retry 0.2 s later must neither change the colour nor start another round, so
		// the counter stays 3.
		game.Do("wait 0.2\ntap Retry");
		Assert.Equal(colour, dd.whichCol);
		Assert.Equal(3, GameObject.Find("NoDestroy").GetComponent<Waterfall>().skaitliukas);
		Assert.NotEqual(last, colour);
		Assert.Empty(Triangles);
		Assert.True(Until(() => Shown("Pause")));
		Assert.Equal(0, State.score);
		Assert.All(State.scores, s => Assert.Equal(new Vector2(0, 0.75f), Offset(s.transform.GetChild(4).gameObject)));
		// The new tint is expected on the effect, the Mini3 piece and the game over panel.
		Color32 tint = State.mainCol[colour];
		Assert.Equal(tint, Colour(State.effect.transform.GetChild(0).gameObject));
		Assert.Equal(tint, Colour(GameObject.Find("Mini3").transform.GetChild(0).gameObject));
		Assert.Equal(tint, Colour(State.gover.transform.GetChild(0).GetChild(0).gameObject));
		Assert.True(Shown("Cube") && Shown("BackCube") && Shown("Mini1") && !Shown(from));
		// The first triangle is expected within 2.05 s, as in a first round.
		Assert.True(Until(() => Triangles.Length > 0, 2.05f));
	}

	[Theory]
	[InlineData("GameOver")]
	[InlineData("PauseMenu")]
	public void MainMenuPlaysTheVideoAndBuildsLevelZeroAgain(string from) {
		Game game = EndRound(from).Do("tap MainMenu");
		// The video is used up, and the rebuild of level 0 does not make a new one available.
		Assert.Contains("Vungle: video ad played", game.Printed);
		Assert.True(Source(0).isPlaying);
		AudioSource music = Source(1).isPlaying ? Source(1) : Source(2);
		Assert.True(Until(() => Source(0).volume >= 1 && !music.isPlaying, 1));
		Assert.True(Until(() => Shown("Menu"), 1));
		game.Do("wait 1");
		Assert.Equal(new Color32(255, 102, 153, 255), Colour(GameObject.Find("Play").transform.GetChild(0).gameObject));
		Assert.Single(GameObject.FindGameObjectsWithTag("dd"));
		Assert.Equal(2, GameObject.Find("NoDestroy").GetComponent<Waterfall>().skaitliukas);
		// Level 0 built again keeps one NoDestroy, resets the counter to 2 and does not sign in a
		// second time.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(game.Printed, "signed in"));
		Assert.False(VungleAndroid.isVideoAvailable());
		game.Do("tap Play");
		Assert.True(Until(() => Triangles.Length > 0));
	}

	[Fact]
	public void RetryNeverPicksTheLastColour() {
		Game game = EndRound("PauseMenu");
		DontDestroy dd = GameObject.Find("NoDestroy").GetComponent<DontDestroy>();
		for (int colour = 0; colour < 6; colour++) {
			int seed = 0;
			// Finds the lowest seed whose first Range(0, 6) draw equals colour, then sets whichCol
			// to it, so that draw would repeat the last colour; Retry must still pick another.
			for (Random.seed = seed; Random.Range(0, 6) != colour; Random.seed = ++seed) ;
			// Each pass plays 3 s and pauses again to reach Retry.
			game.Do("wait 3\ntap Pause");
			dd.whichCol = colour;
			Random.seed = seed;
			game.Do("tap Retry");
			Assert.NotEqual(colour, dd.whichCol);
		}
	}

	[Fact]
	public void InTheTutorialATriangleTurnedToAFilledSideKeepsWaiting() {
		Game game = new Game("").Do("wait 1\ntap Play").Dock();
		GameObject t = null;
		Assert.True(Until(() => (t = Triangles.FirstOrDefault()) != null && Distance(t) < 6.3f));
		// With side 0 filled by the first dock, the triangle keeps waiting at the ring instead of
		// failing.
		game.Face(t, 0).Do("wait 2");
		Assert.InRange(Distance(t), 6.2f, 6.3f);
		Assert.True(Shown("Blink"));
	}
}
