// Plain stand-in for the MoPub ad service: it shows no ad; each call is logged and kept in calls.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static readonly List<string> calls = new List<string>();

	public static void hideBanner() { Call("hideBanner"); }
	public static void showBanner() { Call("showBanner"); }
	public static void loadAd(string id) { Call("loadAd " + id); }
	public static void showAd(string id) { Call("showAd " + id); }

	static void Call(string call)
	{
		calls.Add(call);
		Debug.Log("MoPubAds." + call);
	}
}
