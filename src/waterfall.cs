/*
 * Initializes three interstitial ad providers, chooses which one to show, and resets skaitliukas,
 * the counter animControl reads to pace ads, to 1. AppLovin readiness comes from
 * onAppLovinEventReceived, which also mutes and unmutes the audio sources on the dd object around
 * video ads. Chartboost and Vungle are queried directly when an ad is requested.
 */
using UnityEngine;
using ChartboostSDK;

public class Waterfall : MonoBehaviour
{
	public int skaitliukas = 1;
	bool applovinReady = false;

	void Start () 
	{
		skaitliukas = 1;
		Chartboost.cacheInterstitial(CBLocation.Default);
		VungleAndroid.init("YOUR_VUNGLE_APP_ID");
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.SetUnityAdListener("NoDestroy");
		AppLovin.PreloadInterstitial();
	}

	public void showInterstitial()
	{
		// rnd runs 0 to 100, so 50 of 101 values try Chartboost first and 51 try AppLovin first.
		// If neither is ready, showVungle tries Vungle and then falls back to showRest.
		int rnd = Random.Range(0,101);
		if(rnd > 50)
		{
			if(Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
			else if(applovinReady)
				AppLovin.ShowInterstitial();
			else
				showVungle();
		}
		else
		{
			if(applovinReady)
				AppLovin.ShowInterstitial();
			else if(Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
			else
				showVungle();
		}
	}
	/// <summary>
	/// Same order as showInterstitial without the Vungle fallback, so nothing shows when no
	/// provider is ready.
	/// </summary>
	private void showRest()
	{
		int rnd = Random.Range(0,101);
		if(rnd > 50)
		{
			if(Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
			else if(applovinReady)
				AppLovin.ShowInterstitial();
		}
		else
		{
			if(applovinReady)
				AppLovin.ShowInterstitial();
			else if(Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
		}
	}

	public void showChartboost()
	{
		if(Chartboost.hasInterstitial(CBLocation.Default))
			Chartboost.showInterstitial(CBLocation.Default);
	}

	public void showVungle()
	{
		if (VungleAndroid.isVideoAvailable())
			VungleAndroid.playAd(false, string.Empty);
		else
			showRest();
	}

	public void showApplovin()
	{
		if(applovinReady)
			AppLovin.ShowInterstitial();
	}

	/// <summary>
	/// Event strings are compared exactly; readiness turns on when an interstitial loads and off
	/// when loading fails.
	/// </summary>
	void onAppLovinEventReceived(string ev) 
	{
		if( string.Equals(ev, "LOADEDINTER") )
		{
			applovinReady = true;
		}

		if( string.Equals(ev, "LOADFAILED") )
		{
			applovinReady = false;
		}

		if( string.Equals(ev, "VIDEOBEGAN") )
		{
			AudioSource[] allAudioSources = GameObject.FindGameObjectWithTag ("dd").GetComponents<AudioSource>();
			foreach(AudioSource audioS in allAudioSources)
				audioS.mute = true;
		}
			
		if( string.Equals(ev, "VIDEOSTOPPED") || string.Equals(ev, "HIDDENINTER"))
		{
			AudioSource[] allAudioSources = GameObject.FindGameObjectWithTag ("dd").GetComponents<AudioSource>();
			foreach(AudioSource audioS in allAudioSources)
				audioS.mute = false;
		}
	}
}
