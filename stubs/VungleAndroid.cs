// Stand-in for the Vungle video ad plug-in (not rebuilt, no ad network is reached): init makes one
// video available, and playing it prints a line and uses it up.
using System;

public static class VungleAndroid {
	internal static bool available;

	public static void init(string appId) {
		available = true;
	}

	public static bool isVideoAvailable() {
		return available;
	}

	public static void playAd(bool isIncentivized, string user) {
		available = false;
		Console.WriteLine("Vungle: video ad played");
	}
}
