/*
 * Edge cases of the play rules, reached by writing Init's fields directly and then watching the
 * outcome: the matching tolerance across the 0 and 360 seam, the fail-streak unlocks, the cap on
 * the combo bonus and the floor of the spawn interval.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class PlayRuleTests {
	[Theory]
	[InlineData(0, 350, true)]
	[InlineData(350, 5, true)]
	[InlineData(350, 6, false)]
	public void ASideMatchesWithinFifteenDegreesAcrossTheSeam(float heading, float side, bool docks) {
		Game game = new Game().Do("wait 1\ntap Play");
		// Places the first triangle on the ring of radius 11 at the given heading, x from the sine
		// and z from the cosine, and turns it away from the cube.
		Vector3 at = new Vector3(11 * Mathf.Sin(heading * Mathf.Deg2Rad), 1, 11 * Mathf.Cos(heading * Mathf.Deg2Rad));
		Assert.True(Until(() => Triangles.Length > 0));
		Triangles[0].transform.position = at;
		Triangles[0].transform.rotation = Quaternion.LookRotation(at - State.cube.transform.position);
		// Side 0 is turned to the given angle: 0 against 350 is 10 degrees apart, 350 against 5 is
		// 15 across the seam, both dock; 350 against 6 is 16 and does not.
		game.Face(side, 0);
		Assert.True(Until(() => State.score > 0 || State.paused));
		Assert.Equal(docks, State.score == 1);
	}

	/// <summary>
	/// Fills side 0 and turns it to a triangle that can still collide; one fail is expected, and
	/// the piece is expected to go.
	/// </summary>
	static void Fail(Game game) {
		int fail = State.fail;
		Big(0).SetActive(true);
		GameObject t = null;
		Assert.True(Until(() => (t = Triangles.FirstOrDefault(x => x.transform.GetChild(0).GetComponent<collision>().enabled)) != null));
		game.Face(t, 0);
		Assert.True(Until(() => State.fail == fail + 1) && Until(() => !Big(0).activeSelf));
	}

	[Fact]
	public void TheFailStreakUnlocksAtExactlyFiveAndTen() {
		Game game = new Game().Do("wait 1\ntap Play");
		// From 4 the two fails reach 5 and 6, and from 9 they reach 10 and 11, so each unlock must
		// print exactly once.
		State.fail = 4;
		Fail(game);
		Fail(game);
		State.fail = 9;
		Fail(game);
		Fail(game);
		Assert.Single(Regex.Matches(game.Printed, "FAIL_5 unlocked"));
		Assert.Single(Regex.Matches(game.Printed, "FAIL_10 unlocked"));
	}

	[Fact]
	public void TheComboBonusStopsGrowingAtComboTen() {
		Game game = new Game().Do("wait 1\ntap Play");
		Assert.True(Until(() => Triangles.Length > 0));
		// With combo 10 and sides 1 to 3 filled, the dock completes a set: combo 11, one point and
		// a bonus of 50, as at combo 10.
		State.combo = 10;
		for (int side = 1; side < 4; side++)
			Big(side).SetActive(true);
		game.Dock();
		Assert.Equal(11, State.combo);
		Assert.Equal(1 + 50, State.score);
		Assert.Equal(new Vector2(0, 0), Offset(GameObject.Find("Combo").transform.GetChild(0).gameObject));
	}

	[Fact]
	public void TheSpawnIntervalNeverFallsUnderTheFloor() {
		new Game().Do("wait 1\ntap Play");
		Assert.True(Until(() => Triangles.Length > 0));
		// Set just above the floor, the interval is expected at 0.35 after the next spawn.
		State.sek = 0.352f;
		Assert.True(Until(() => Triangles.Length > 1, 1));
		Assert.Equal(0.35f, State.sek);
		Assert.Equal(3.62f, State.speed, 4);
	}
}
