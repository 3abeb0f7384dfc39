using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the start on level 0 with its own prefs file: commands go through the start's own
/// command loop, and what the run prints is kept.
/// </summary>
public class Game {
	public readonly string prefs = Path.GetTempFileName();
	public readonly StringWriter printed = new StringWriter();

	public Game(string savedPrefs = "tutorial 1") {
		File.WriteAllText(prefs, savedPrefs);
		Launch();
	}

	/// <summary>
	/// Starts the program again on the same prefs file.
	/// </summary>
	public Game Launch() {
		Console.SetOut(printed);
		Engine.Boot(prefs, Level0.Build);
		return this;
	}

	public Game Do(string commands) {
		foreach (string line in commands.Split('\n'))
			Program.Command(line);
		return this;
	}

	public string Printed { get { return printed.ToString(); } }
	public static Init State { get { return GameObject.FindGameObjectWithTag("init").GetComponent<Init>(); } }
	public static GameObject[] Triangles { get { return GameObject.FindGameObjectsWithTag("trCont"); } }
	public static float CubeAngle { get { return State.cube.transform.eulerAngles.y; } }

	public static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	public static AudioSource Source(int index) {
		return GameObject.Find("NoDestroy").GetComponents<AudioSource>()[index];
	}

	public static Color32 Colour(GameObject go) {
		return go.GetComponent<Renderer>().material.color;
	}

	public static Vector2 Offset(GameObject go) {
		return go.GetComponent<Renderer>().material.mainTextureOffset;
	}

	/// <summary>
	/// Frames until the condition holds, at most the given seconds; true when it held.
	/// </summary>
	public static bool Until(Func<bool> condition, float seconds = 15) {
		for (int i = (int)(seconds * 60); i > 0 && !condition(); i--)
			Engine.Frame();
		return condition();
	}

	/// <summary>
	/// A swipe to the right of the screen centre that turns the cube by about degrees (at most 180
	/// either way).
	/// </summary>
	public Game Turn(float degrees) {
		double dy = 100 * Math.Tan(-degrees / 6 * Math.PI / 180);
		return Do("swipe 740 360 0 " + dy.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Turns side x (at the cube's angle + 45 + 90x) to the triangle's heading, or to an angle.
	/// </summary>
	public Game Face(GameObject triangle, int side) {
		return Face(triangle.transform.eulerAngles.y, side);
	}

	public Game Face(float heading, int side) {
		float turn = (heading - 45 - 90 * side - CubeAngle + 720) % 360;
		return Turn(turn > 180 ? turn - 360 : turn);
	}

	/// <summary>
	/// Waits for the nearest triangle that still flies, once the cube is not resetting, and turns a
	/// free side to it, or past it by off degrees: 45 puts a corner on it.
	/// </summary>
	public GameObject Aim(float off = 0) {
		GameObject t = null;
		Assert.True(Until(() => !State.cubeRestart && (t = Flying()) != null));
		Face(t.transform.eulerAngles.y - off, Enumerable.Range(0, 4).First(x => !Big(x).activeSelf));
		return t;
	}

	/// <summary>
	/// Aims a free side at the next triangle and waits until it has docked.
	/// </summary>
	public Game Dock() {
		GameObject t = Aim();
		Assert.True(Until(() => !Triangles.Contains(t)));
		return this;
	}

	/// <summary>
	/// The big piece that side x fills.
	/// </summary>
	public static GameObject Big(int side) {
		return (GameObject)typeof(Init).GetField("big" + ((side + 1) % 4 + 1)).GetValue(State);
	}

	static GameObject Flying() {
		return Triangles.OrderBy(t => Vector3.Distance(t.transform.position, State.cube.transform.position))
			.FirstOrDefault(t => t.transform.GetChild(0).GetComponent<collision>().enabled && t.transform.GetChild(0).GetComponent<Collider>().enabled);
	}
}
