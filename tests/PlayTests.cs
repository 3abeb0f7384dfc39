/*
 * Follows a round from the Play tap: the start, triangle spawns and headings, turning by swipes,
 * docking and scoring, sets and bonuses, a fail on a filled side and a game over on a corner.
 * Seconds measures how long an outcome takes in 60 frames per second, while the Game helpers Aim,
 * Dock and Face do the turning.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayTests {
	/// <summary>
	/// Steps at most 1200 frames, 20 seconds, until the condition holds and returns the frames
	/// stepped divided by 60, so a condition that never holds gives 20.
	/// </summary>
	static float Seconds(System.Func<bool> condition) {
		int frames = 0;
		for (; frames < 1200 && !condition(); frames++)
			Engine.Frame();
		return frames / 60f;
	}

	[Fact]
	public void PlayStartsOneRoundAfterTheTransition() {
		// The second Play tap falls inside the transition and must not start a second round; the
		// counter reaches 2.
		new Game().Do("wait 1\ntap Play\nwait 0.1\ntap Play");
		Assert.True(Until(() => Shown("Pause")));
		Assert.False(Shown("Menu") || Shown("Logo"));
		Assert.True(Shown("Cube") && Shown("BackCube") && Shown("Score1") && Shown("Score2"));
		Assert.Equal(2, GameObject.Find("NoDestroy").GetComponent<Waterfall>().skaitliukas);
		// Timed from the frame Pause shows, the first triangle is expected after about 2 s.
		Assert.InRange(Seconds(() => Triangles.Length > 0), 1.95f, 2.05f);
		Assert.Single(Triangles);
		// One of the two tracks plays at full volume, and the menu music on source 0 has stopped.
		AudioSource music = Source(1).isPlaying ? Source(1) : Source(2);
		Assert.True(music.isPlaying && music.volume == 1);
		Assert.False(Source(0).isPlaying);
	}

	[Fact]
	public void TrianglesComeOnTheTimerElevenFromTheCubeFacingAway() {
		Game game = new Game().Do("wait 1\ntap Play");
		// Seed 1 fixes the headings; seed 2 in the second run below is expected to give a
		// different first heading.
		Random.seed = 1;
		Assert.True(Until(() => Triangles.Length > 0));
		GameObject first = Triangles[0];
		float heading = first.transform.eulerAngles.y;
		game.Aim();
		float second = 1 / 60f + Seconds(() => Triangles.Any(t => t != first));
		GameObject two = Triangles.Last();
		game.Aim();
		float third = 1 / 60f + Seconds(() => Triangles.Any(t => t != first && t != two));
		// The gap between spawns is expected to shrink from about 7 s to about 4.5 s.
		Assert.InRange(second, 6.95f, 7.05f);
		Assert.InRange(third, 4.45f, 4.55f);
		foreach (GameObject t in Triangles) {
			Vector3 away = t.transform.position - State.cube.transform.position;
			// Each triangle is expected 9 to 11 from the cube and heading straight away from it.
			Assert.InRange(Vector3.Distance(t.transform.position, State.cube.transform.position), 9, 11);
			Assert.Equal(Quaternion.LookRotation(away).eulerAngles.y, t.transform.eulerAngles.y, 2);
		}
		new Game().Do("wait 1\ntap Play");
		Random.seed = 2;
		Assert.True(Until(() => Triangles.Length > 0));
		Assert.NotEqual(heading, Triangles[0].transform.eulerAngles.y);
	}

	[Fact]
	public void SwipesTurnBothCubesAndFullTurnsStepTheSpinAchievement() {
		// A swipe of dy 10 at x 740 turns the cube by 6 times atan(0.1), about 34.3 degrees, from
		// 0 to 325.7.
		Game game = new Game().Do("wait 1\ntap Play\nwait 1.5\nswipe 740 360 0 10");
		Assert.Equal(325.7f, CubeAngle, 1);
		Assert.Equal(CubeAngle, State.backcube.transform.eulerAngles.y);
		game.Do("swipe 740 360 0 -10");
		Assert.True(CubeAngle < 0.01f || CubeAngle > 359.99f);
		// Each swipe turns the cube about 34.3 degrees the other way; no step is expected after
		// nine more, and one after the tenth.
		for (int i = 0; i < 9; i++)
			game.Do("swipe 740 360 0 -10");
		Assert.DoesNotContain("stepped", game.Printed);
		game.Do("swipe 740 360 0 -10");
		Assert.Contains("achievement YOUR_ACHIEVEMENT_ID stepped by 1", game.Printed);
	}

	[Fact]
	public void ATriangleTurnedToAFreeSideDocksAndScores() {
		Game game = new Game().Do("wait 1\ntap Play");
		// Aim turns a free side straight to the triangle, and its marker is expected white within
		// 0.1 s.
		GameObject t = game.Aim();
		game.Do("wait 0.1");
		Assert.Equal(new Color32(255, 255, 255, 255), Colour(t.transform.GetChild(6).GetChild(0).gameObject));
		Assert.True(Until(() => !Triangles.Contains(t)));
		Assert.Equal(1, State.score);
		// The units place shows the cell of 1.
		Assert.All(State.scores, s => Assert.Equal(new Vector2(0.25f, 0.75f), Offset(s.transform.GetChild(4).gameObject)));
		// Side 0 fills Big2, since Big maps side x to big number (x + 1) % 4 + 1.
		Assert.True(Shown("Big2") && Shown("BackBig2") && !Shown("Big1"));
		foreach (Transform piece in GameObject.Find("Mini2").transform)
			Assert.Equal(new Color32(255, 204, 204, 255), Colour(piece.gameObject));
		Assert.True(Source(7).isPlaying);
	}

	[Fact]
	public void FourDocksMakeASetAndFromTheThirdSetABonus() {
		Game game = new Game().Do("wait 1\ntap Play");
		// Four docks fill all four sides and complete one set.
		for (int i = 0; i < 4; i++)
			game.Dock();
		Assert.Equal(1, State.combo);
		Assert.Equal(0, State.fail);
		float angle = CubeAngle;
		// Within 0.25 s the cube is expected back at scale 300, turned 45 degrees further and
		// emptied.
		Assert.True(Until(() => !State.cubeRestart, 0.25f));
		Assert.Equal(300, State.cube.transform.localScale.x);
		Assert.Equal((angle + 45) % 360, CubeAngle, 2);
		Assert.False(Shown("Big1") || Shown("Big2") || Shown("Big3") || Shown("Big4"));
		Assert.Equal(new Color32(255, 102, 153, 255), Colour(GameObject.Find("Mini2").transform.GetChild(0).gameObject));
		// Eight more docks complete sets two and three: twelve docks give 12 points, so the 27
		// expected includes 15 of bonus.
		for (int i = 0; i < 8; i++)
			game.Dock();
		Assert.Equal(3, State.combo);
		Assert.Equal(27, State.score);
		Assert.Equal(new Vector2(0, 0.875f), Offset(GameObject.Find("Combo").transform.GetChild(0).gameObject));
		Assert.True(Source(4).isPlaying);
	}

	[Fact]
	public void ATriangleOnAFilledSideCostsThePiecesAndExplodes() {
		// After one dock side 0 is filled, and the triangle is turned onto it.
		Game game = new Game().Do("wait 1\ntap Play").Dock();
		State.combo = 2;
		GameObject t = null;
		Assert.True(Until(() => (t = Triangles.FirstOrDefault()) != null));
		game.Face(t, 0);
		Assert.True(Until(() => !Shown("BackBig2")));
		Assert.True(Shown("Big2"));
		// The fail costs the point of the dock, raises fail to 1 and clears the combo.
		Assert.Equal(0, State.score);
		Assert.Equal(1, State.fail);
		Assert.Equal(0, State.combo);
		Assert.True(Source(6).isPlaying);
		// The front piece is expected to hide 0.2 to 0.3 s after the back piece.
		Assert.InRange(Seconds(() => !Shown("Big2")), 0.2f, 0.3f);
		Assert.True(t.transform.GetChild(6).GetComponent<Animation>().IsPlaying("animacija"));
		Assert.True(Until(() => !Triangles.Contains(t), 0.5f));
	}

	[Fact]
	public void ATriangleOnACornerOfTheEmptyCubeEndsTheRound() {
		Game game = new Game().Do("wait 1\ntap Play");
		// A corner on the empty cube ends the round and hides Pause.
		game.Aim(45);
		Assert.True(Until(() => !Shown("Pause")));
		game.Do("wait 0.2");
		Assert.True(State.cube.transform.GetChild(0).GetComponent<Animation>().IsPlaying("gameover"));
		Assert.True(Source(5).isPlaying);
		Assert.All(Triangles, t => Assert.True(t.transform.GetChild(6).GetComponent<sprogimas>().enabled));
		Assert.InRange(Seconds(() => Shown("GameOver")), 4.2f, 5);
		Assert.True(Shown("ScoreWindow"));
		// The score window shows 0 in all five places.
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(new Vector2(0, 0.75f), Offset(State.scoreWind.transform.GetChild(0).GetChild(i).gameObject)));
		Assert.False(Shown("Cube") || Shown("BackCube") || Shown("Score1") || Shown("Score2"));
		Assert.Contains("score 0 submitted", game.Printed);
		// At counter 2 no ad follows this game over.
		Assert.DoesNotContain("shown", game.Printed);
		Assert.DoesNotContain("played", game.Printed);
	}
}
