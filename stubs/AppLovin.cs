// Stand-in for the AppLovin ad plug-in (not rebuilt, no ad network is reached): its events go by
// message to onAppLovinEventReceived on the listener object, as the SDK sends them; a preload
// reports LOADEDINTER, and a shown interstitial prints a line and reports HIDDENINTER when it closes.
using System;
using UnityEngine;

public static class AppLovin {
	static string listener;

	public static void SetSdkKey(string sdkKey) {
	}

	public static void InitializeSdk() {
	}

	public static void SetUnityAdListener(string gameObjectName) {
		listener = gameObjectName;
	}

	public static void PreloadInterstitial() {
		Report("LOADEDINTER");
	}

	public static void ShowInterstitial() {
		Console.WriteLine("AppLovin: interstitial shown");
		Report("HIDDENINTER");
	}

	static void Report(string ev) {
		GameObject go = GameObject.Find(listener);
		if (go != null)
			go.SendMessage("onAppLovinEventReceived", ev);
	}
}
