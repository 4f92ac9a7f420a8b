using System;
using UnityEngine;

/// <summary>
/// Stand-in for the ad service (rewarded videos and interstitials). There is no ad network here:
/// every rewarded video is reported as watched to the end, so the game's reward code runs, and an
/// interstitial only writes a log line.
/// </summary>
public static class AdService
{
	public static void ShowRewardedVideo(Action<bool> alTerminar)
	{
		Debug.Log("Ads: rewarded video watched to the end");
		alTerminar(true);
	}

	public static void ShowInterstitial()
	{
		Debug.Log("Ads: interstitial shown");
	}
}
