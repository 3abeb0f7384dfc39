// Stand-in for the Unity 4 engine's player loop (the engine is not rebuilt): it builds level 0
// through the host, runs frames of 1/60 s (Start, taps, contacts, Update, coroutines, clips, the
// end of the frame) and takes the host's taps and touches. Script messages are called by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChartboostSDK;

namespace UnityEngine {

public static class Engine {
	internal class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public double until;
	}

	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Routine> routines = new List<Routine>();
	internal static bool loadPending;
	static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static Action level;
	static double clock;
	static GameObject tapped;

	/// <summary>
	/// Starts a new run: the prefs come from the file, level 0 from build, and every stand-in
	/// starts fresh.
	/// </summary>
	public static void Boot(string prefsFile, Action build) {
		objects.Clear();
		routines.Clear();
		contacts.Clear();
		clock = 0;
		loadPending = false;
		Time.timeScale = 1;
		PlayerPrefs.Load(prefsFile);
		PlayGameServices.signedIn = false;
		Chartboost.cached.Clear();
		VungleAndroid.available = false;
		level = build;
		Build();
	}

	static void Build() {
		int first = objects.Count;
		level();
		foreach (GameObject go in objects.Skip(first).ToList())
			if (go.transform.parent == null && go.live)
				Wake(go);
	}

	/// <summary>
	/// Takes the object out of the scene: no Find returns it and none of its scripts run.
	/// </summary>
	public static void Prefab(GameObject go) {
		go.inScene = false;
	}

	public static IEnumerable<GameObject> Roots() {
		return Live().Where(g => g.transform.parent == null);
	}

	internal static IEnumerable<GameObject> Live() {
		return objects.Where(g => g.live);
	}

	/// <summary>
	/// The object became live: Awake (the first time) and OnEnable for its enabled scripts and
	/// those of its live children.
	/// </summary>
	internal static void Wake(GameObject go) {
		foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
			if (m.enabled && go.live)
				Wake(m);
		foreach (Transform child in go.transform)
			if (child.gameObject.live)
				Wake(child.gameObject);
	}

	internal static void Wake(MonoBehaviour m) {
		if (!m.awoken) {
			m.awoken = true;
			Call(m, "Awake");
		}
		Call(m, "OnEnable");
	}

	/// <summary>
	/// Calls the script's method of that name, public or not, if it has one. An exception is
	/// printed and the frame goes on, as in the engine.
	/// </summary>
	internal static void Call(MonoBehaviour m, string name, params object[] args) {
		MethodInfo method;
		if (!methods.TryGetValue((m.GetType(), name), out method))
			methods[(m.GetType(), name)] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null)
			return;
		try {
			method.Invoke(m, method.GetParameters().Length == 0 ? null : args);
		} catch (TargetInvocationException e) {
			Console.Error.WriteLine(e.InnerException);
		}
	}

	internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
		Routine r = new Routine { owner = owner, body = body };
		routines.Add(r);
		Step(r);
	}

	static void Step(Routine r) {
		bool more = false;
		try {
			more = r.body.MoveNext();
		} catch (Exception e) {
			Console.Error.WriteLine(e);
		}
		if (!more)
			routines.Remove(r);
		else
			r.until = clock + (r.body.Current is WaitForSeconds ? ((WaitForSeconds)r.body.Current).seconds : 0);
	}

	static List<MonoBehaviour> Scripts() {
		return Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
	}

	static bool Runs(MonoBehaviour m) {
		return m.enabled && m.gameObject.live;
	}

	public static void Frame() {
		Time.deltaTime = Time.timeScale / 60f;
		clock += Time.deltaTime;
		foreach (MonoBehaviour m in Scripts())
			if (!m.started && Runs(m)) {
				m.started = true;
				Call(m, "Start");
			}
		if (tapped != null && tapped.live) {
			tapped.SendMessage("OnMouseDown", null);
			tapped.SendMessage("OnMouseUpAsButton", null);
		}
		tapped = null;
		Contacts();
		foreach (MonoBehaviour m in Scripts())
			if (m.started && Runs(m))
				Call(m, "Update");
		foreach (Routine r in routines.ToList())
			if (!r.owner.gameObject.live)
				routines.Remove(r);
			else if (routines.Contains(r) && clock >= r.until - 0.0001)
				Step(r);
		foreach (Animation a in Live().SelectMany(g => g.GetComponents<Animation>()).ToList())
			a.Advance(Time.deltaTime);
		if (loadPending) {
			loadPending = false;
			foreach (GameObject go in objects)
				if (go.transform.parent == null && !go.kept)
					go.doomed = true;
			Build();
		}
		objects.RemoveAll(g => g.gone);
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Two enabled colliders on live objects that come closer than the sum of their radii send
	/// OnTriggerEnter to the enabled scripts of both, once per contact.
	/// </summary>
	static void Contacts() {
		List<Collider> all = Live().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < all.Count; i++)
			for (int j = i + 1; j < all.Count; j++)
				if (Vector3.Distance(all[i].transform.position, all[j].transform.position) < all[i].radius + all[j].radius)
					now.Add((all[i], all[j]));
		List<(Collider, Collider)> begun = now.Where(p => !contacts.Contains(p)).ToList();
		contacts = now;
		foreach ((Collider a, Collider b) in begun) {
			Trigger(a, b);
			Trigger(b, a);
		}
	}

	static void Trigger(Collider self, Collider other) {
		foreach (MonoBehaviour m in self.GetComponents<MonoBehaviour>())
			if (m.enabled)
				Call(m, "OnTriggerEnter", other);
	}

	public static void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
			Frame();
	}

	/// <summary>
	/// One frame in which the live object of that name is tapped; false when there is none.
	/// </summary>
	public static bool Tap(string name) {
		tapped = GameObject.Find(name);
		if (tapped == null)
			return false;
		Frame();
		return true;
	}

	/// <summary>
	/// One frame with one touch at that screen point, moved by delta in that frame.
	/// </summary>
	public static void Touch(Vector2 at, Vector2 delta, TouchPhase phase) {
		Input.touches = new[] { new Touch { phase = phase, position = at, deltaPosition = delta, deltaTime = 1 / 60f } };
		Frame();
	}
}

}
