// Stand-in for the PlayGameServices plug-in, the sign-in service for achievements and
// leaderboards (not rebuilt, no service is reached): it keeps the sign-in and prints one line for
// each call that a player would notice.
using System;

public static class PlayGameServices {
	internal static bool signedIn;

	public static void enableDebugLog(bool shouldEnable) {
	}

	public static void authenticate() {
		signedIn = true;
		Console.WriteLine("PlayGameServices: signed in");
	}

	public static bool isSignedIn() {
		return signedIn;
	}

	public static void showAchievements() {
		Console.WriteLine("PlayGameServices: achievements shown");
	}

	public static void showLeaderboards() {
		Console.WriteLine("PlayGameServices: leaderboards shown");
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) {
		Console.WriteLine("PlayGameServices: achievement " + achievementId + " unlocked");
	}

	public static void incrementAchievement(string achievementId, int numSteps) {
		Console.WriteLine("PlayGameServices: achievement " + achievementId + " stepped by " + numSteps);
	}

	public static void submitScore(string leaderboardId, long score) {
		Console.WriteLine("PlayGameServices: score " + score + " submitted to " + leaderboardId);
	}
}
