// The start: builds level 0, then runs the commands of standard input, one a line, as the player's
// taps, touches and swipes and the engine's frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		Engine.Boot(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "level0.prefs"), Level0.Build);
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[w.Length];
		bool numbers = w.Skip(1).Select((s, i) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])).All(ok => ok);
		if (w.Length == 2 && w[0] == "tap") {
			if (!Engine.Tap(w[1]))
				Console.WriteLine("There is no live object named " + w[1]);
		} else if (w.Length == 3 && w[0] == "touch" && numbers)
			Engine.Touch(new Vector2(n[0], n[1]), new Vector2(0, 0), TouchPhase.Began);
		else if (w.Length == 5 && w[0] == "swipe" && numbers)
			Engine.Touch(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), TouchPhase.Moved);
		else if (w.Length == 2 && w[0] == "wait" && numbers)
			Engine.Wait(n[0]);
		else if (w.Length == 1 && w[0] == "show")
			foreach (GameObject root in Engine.Roots())
				Show(root, "");
		else if (w.Length > 0)
			Console.WriteLine("Unknown command: " + line);
	}

	/// <summary>
	/// The object with its position, y angle and, where it has a Renderer, its colour and texture
	/// offset and texture, or that it is hidden, as it is when its GUITexture is off; its audio
	/// sources; then its live children, indented.
	/// </summary>
	static void Show(GameObject go, string indent) {
		Vector3 p = go.transform.position;
		string line = indent + go.name + " (" + N(p.x) + ", " + N(p.y) + ", " + N(p.z) + ") y " + N(go.transform.eulerAngles.y);
		Renderer r = go.GetComponent<Renderer>();
		if (r != null) {
			Color32 c = r.material.color;
			Vector2 o = r.material.mainTextureOffset;
			line += " colour (" + c.r + ", " + c.g + ", " + c.b + ")" + (o.x != 0 || o.y != 0 ? " offset (" + N(o.x) + ", " + N(o.y) + ")" : "")
				+ (r.material.mainTexture != null ? " texture " + r.material.mainTexture.name : "") + (r.enabled ? "" : " hidden");
		}
		GUITexture g = go.GetComponent<GUITexture>();
		Console.WriteLine(line + (g != null && !g.enabled ? " hidden" : ""));
		AudioSource[] sources = go.GetComponents<AudioSource>();
		for (int i = 0; i < sources.Length; i++)
			Console.WriteLine(indent + "  audio " + i + " volume " + N(sources[i].volume) + (sources[i].isPlaying ? " playing" : " silent") + (sources[i].mute ? " muted" : ""));
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf)
				Show(child.gameObject, indent + "  ");
	}

	static string N(float f) {
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
