// Stand-in for the Chartboost ad plug-in (not rebuilt, no ad network is reached): an interstitial
// cached for a location can be shown once, and showing it prints a line.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {

public class CBLocation {
	public static readonly CBLocation Default = new CBLocation("Default");
	readonly string name;

	CBLocation(string name) {
		this.name = name;
	}

	public override string ToString() {
		return name;
	}
}

public static class Chartboost {
	internal static HashSet<CBLocation> cached = new HashSet<CBLocation>();

	public static void cacheInterstitial(CBLocation location) {
		cached.Add(location);
	}

	public static bool hasInterstitial(CBLocation location) {
		return cached.Contains(location);
	}

	public static void showInterstitial(CBLocation location) {
		if (cached.Remove(location))
			Console.WriteLine("Chartboost: interstitial shown at " + location);
	}
}

}
