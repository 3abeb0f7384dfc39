// Stand-in for the Unity 4 engine's static services: Time, Screen, Input and Touch, PlayerPrefs
// (kept in the file that the host names), Application, WWW and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine {

public static class Time {
	public static float deltaTime { get; internal set; }
	public static float timeScale { get; set; } = 1;
}

public static class Screen {
	public static int width { get { return 1280; } }
	public static int height { get { return 720; } }
}

public enum TouchPhase { Began, Moved }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position, deltaPosition;
	public float deltaTime;
}

/// <summary>
/// The touches of the current frame, as the host set them.
/// </summary>
public static class Input {
	public static Touch[] touches { get; internal set; } = new Touch[0];
	public static int touchCount { get { return touches.Length; } }

	public static Touch GetTouch(int index) {
		return touches[index];
	}
}

public static class PlayerPrefs {
	static Dictionary<string, int> values = new Dictionary<string, int>();
	static string file;

	internal static void Load(string path) {
		file = path;
		values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
	}

	public static int GetInt(string key) {
		int value;
		return values.TryGetValue(key, out value) ? value : 0;
	}

	public static void SetInt(string key, int value) {
		values[key] = value;
	}

	public static void Save() {
		File.WriteAllLines(file, values.Select(p => p.Key + " " + p.Value));
	}
}

public static class Application {
	/// <summary>
	/// Level 0 is built again through the host at the end of the frame.
	/// </summary>
	public static void LoadLevel(int index) {
		Engine.loadPending = true;
	}

	public static void OpenURL(string url) {
		Console.WriteLine("Open URL: " + url);
	}
}

public class WWW {
	public static string EscapeURL(string s) {
		return WebUtility.UrlEncode(s);
	}
}

public class WaitForSeconds {
	internal float seconds;

	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

}
