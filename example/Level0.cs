// Level 0, the engine's scene, built as objects with the real scripts of src/ on them (the scene
// file is not written). All art is a blank placeholder: a Renderer with no texture.
using System.Collections.Generic;
using UnityEngine;

public static class Level0 {

	/// <summary>
	/// Engine.Boot runs this, and Engine.Frame runs it again on a pending load. Engine.Build wakes
	/// the new live roots only after it returns, so every Init field set here is in place before
	/// any Awake or OnEnable runs.
	/// </summary>
	public static void Build() {
		GameObject noDestroy = New("NoDestroy", null, "dd");
		noDestroy.AddComponent<DontDestroy>();
		noDestroy.AddComponent<soundFade>();
		noDestroy.AddComponent<Waterfall>();
		for (int i = 0; i < 8; i++)
			noDestroy.AddComponent<AudioSource>();

		Init init = New("Init", null, "init").AddComponent<Init>();
		init.mainCol = new List<Color32>();
		init.jointCol = new List<Color32>();
		init.animControl = New("AnimControl");
		// Disabled before the wake, so Engine.Wake skips it and Engine.Frame neither starts nor
		// updates it. Setting enabled to true later wakes it through Behaviour.enabled.
		init.animControl.AddComponent<animControl>().enabled = false;
		init.effect = New("Effect");
		// Clip returns the Animation, so the second clip lands on the same component; both clips
		// last 0.5 s.
		Clip(init.effect, "start_effect", 0.5f).AddClip("end_effect", 0.5f);
		Art("Fill", init.effect);
		init.logo = New("Logo");
		init.logo.AddComponent<ScaleObject>();
		init.credits = New("CreditsScreen");
		init.credits.AddComponent<ScaleX>();
		init.back = New("Back");
		init.back.AddComponent<Back>();

		init.menu = New("Menu", null, "mMenu");
		Button<PlayButton>("Play", init.menu);
		Button<Credits>("Credits", init.menu);
		Button<AchievementsButton>("Achievements", init.menu);
		Button<Leaderboard_button>("Leaderboard", init.menu);
		// Button returns the GameObject, so the script it added is fetched back to fill its
		// texture fields.
		MuteButton mute = Button<MuteButton>("Mute", init.menu).GetComponent<MuteButton>();
		Art("Icon", mute.gameObject);
		mute.btn_muted = Blank("btn_muted");
		mute.btn_unmuted = Blank("btn_unmuted");
		Button<RateButton>("Rate", init.menu);
		moreButton more = Button<moreButton>("More", init.menu).GetComponent<moreButton>();
		more.transform.localPosition = new Vector3(0, 1.2f, 2);
		more.more = Blank("more");
		more.less = Blank("less");
		Art("Icon", more.gameObject).GetComponent<Renderer>().material.mainTexture = more.less;
		init.moreButtons = New("MoreButtons");
		init.moreButtons.transform.position = new Vector3(2.02f, -1.17f, -10);
		Button<FacebookButton>("Facebook", init.moreButtons);
		Button<MoreGamesButton>("MoreGames", init.moreButtons);

		init.gover = New("GameOver", null, "gover");
		init.gover.AddComponent<PositionUI>().kiek = 3;
		Button<Retry>("Retry", init.gover);
		Button<MainMenu>("MainMenu", init.gover);
		Button<TwitterButton>("Twitter", init.gover);
		init.pauseMenu = New("PauseMenu", null, "pWind");
		Button<ResumeGame>("Resume", init.pauseMenu);
		Button<Retry>("Retry", init.pauseMenu);
		Button<MainMenu>("MainMenu", init.pauseMenu);
		init.pause = New("Pause");
		init.pause.AddComponent<PauseGame>();
		Art("Art", New("Icon", init.pause));

		init.scoreWind = New("ScoreWindow");
		Digits(New("Digits", init.scoreWind));
		// Two separate holders tagged scores, each with its own five digits. Digits returns the
		// holder it fills, so it can go straight into the list.
		init.scores = new List<GameObject> { Digits(New("Score1", null, "scores")), Digits(New("Score2", null, "scores")) };
		init.tts = New("Tts");
		init.tts.AddComponent<tts>();
		init.finger = New("Finger");
		init.finger.AddComponent<finger_move>();
		init.finger.AddComponent<tts1>();
		init.blink = New("Blink");
		init.blink.AddComponent<blinking>();
		init.blink.AddComponent<GUITexture>();
		init.tut = New("Tut");
		init.tut.transform.position = new Vector3(0, 1, 0);
		// Tut shares the centre (0, 1, 0) with the cube's collider: distance 0 is under 6 + 1.5,
		// so Engine.Contacts reports that pair once, on the first frame. Each big, 2.5 away, also
		// meets Tut, since 2.5 is under 6 + 0.8.
		init.tut.AddComponent<Collider>().radius = 6;

		init.cube = New("Cube", null, "maincube");
		init.cube.transform.position = new Vector3(0, 1, 0);
		init.cube.transform.localScale = new Vector3(300, 300, 300);
		init.cube.AddComponent<RotateCube>();
		// The bigs sit 2.5 from this centre and 1.5 + 0.8 is only 2.3, so no contact starts
		// between the cube and a big. The 300 scale moves and grows nothing in these stubs.
		init.cube.AddComponent<Collider>().radius = 1.5f;
		Body(init.cube);
		for (int i = 1; i < 5; i++) {
			GameObject mini = New("Mini" + i, init.cube, "mini" + i);
			for (int j = 0; j < 4; j++)
				Art("Piece", mini);
		}
		// Side x of collision, at the cube's angle + 45 + 90x, meets big(x+2).
		float[] angles = { 315, 45, 135, 225 };
		for (int i = 1; i < 5; i++) {
			GameObject big = Art("Big" + i, init.cube);
			big.AddComponent<mirksejimas>();
			big.AddComponent<Collider>().radius = 0.8f;
			// Angle 315 gives (-1.77, 0, 1.77), 45 gives (1.77, 0, 1.77), 135 gives (1.77, 0,
			// -1.77) and 225 gives (-1.77, 0, -1.77).
			big.transform.localPosition = new Vector3(2.5f * Mathf.Sin(angles[i - 1] * Mathf.Deg2Rad), 0, 2.5f * Mathf.Cos(angles[i - 1] * Mathf.Deg2Rad));
			// Init needs public fields big1 to big4. Type.GetField finds only public fields and
			// returns null for a missing name, and SetValue on null throws NullReferenceException,
			// stopping the build.
			typeof(Init).GetField("big" + i).SetValue(init, big);
		}
		init.backcube = New("BackCube");
		init.backcube.transform.position = new Vector3(0, 1, 0);
		init.backcube.transform.localScale = new Vector3(406, 406, 406);
		Body(init.backcube);
		for (int i = 1; i < 5; i++)
			typeof(Init).GetField("backbig" + i).SetValue(init, New("BackBig" + i, init.backcube));
		Art("Picture", Clip(New("Combo", null, "combo"), "combo", 1).gameObject);

		// A template: Engine.Prefab below takes it out of the scene, so it is never woken, found
		// or hit. Only copies made by Instantiate, named Triangle(Clone), live and run.
		init.obj = New("Triangle", null, "trCont");
		init.obj.transform.position = new Vector3(0, 1, 11);
		GameObject hit = New("Hit", init.obj);
		hit.AddComponent<collision>();
		// A copy's Hit touches a big once their centres are under 0.3 + 0.8 = 1.1 apart.
		hit.AddComponent<Collider>().radius = 0.3f;
		Art("Shape", init.obj);
		New("Ray", init.obj).AddComponent<LineRenderer>();
		New("Link", init.obj).AddComponent<LineRenderer>();
		New("Point", init.obj);
		Art("Glow", init.obj);
		GameObject explosion = New("Explosion", init.obj);
		// Both explosion scripts start disabled, so they get no Awake, Start or Update until
		// enabled.
		explosion.AddComponent<sprogimas>().enabled = false;
		explosion.AddComponent<sprogimas1>().enabled = false;
		Art("Fill", Clip(explosion, "animacija", 0.5f).gameObject);
		// Only the root needs the flag, since GameObject.live of each child follows its parent's.
		Engine.Prefab(init.obj);
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects. A child keeps localPosition
	/// zero, so it sits at its parent's position until moved.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Art(string name, GameObject parent) {
		GameObject go = New(name, parent);
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// Returns the button object, not its script; the Renderer lives on the Art child, so the
	/// script's own object has none.
	/// </summary>
	static GameObject Button<T>(string name, GameObject parent) where T : Component, new() {
		GameObject go = New(name, parent);
		go.AddComponent<T>();
		Art("Art", go);
		return go;
	}

	static Texture2D Blank(string name) {
		return new Texture2D { name = name };
	}

	/// <summary>
	/// An existing Animation is reused, so all clips of one object share one component. A name
	/// added twice keeps only the later length.
	/// </summary>
	static Animation Clip(GameObject go, string name, float length) {
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		a.AddClip(name, length);
		return a;
	}

	static void Body(GameObject cube) {
		Art("Fill", Clip(New("Body", cube), "gameover", 2).gameObject);
	}

	/// <summary>
	/// Five digits: children 0 to 4 show places 2 to 6 (6 is the ones).
	/// </summary>
	static GameObject Digits(GameObject holder) {
		for (int i = 0; i < 5; i++) {
			GameObject digit = New("Digit" + i, holder);
			digit.AddComponent<handleScore>().which = i + 2;
			digit.AddComponent<Renderer>();
		}
		return holder;
	}
}
