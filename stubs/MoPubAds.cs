// Stand-in for the ad service: no network and no real ads. An ad that was loaded is shown (logged)
// once; showing one that is not loaded logs that it is not ready.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAds
{
    public static string _interstitialOnStartId = "interstitial-on-start";
    public static string _interstitialOnSelectionId = "interstitial-on-selection";
    public static string _interstitialOnPause = "interstitial-on-pause";
    public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
    internal static readonly HashSet<string> loaded = new HashSet<string>();

    public static void loadAd(string adUnitId) { loaded.Add(adUnitId); }

    public static void showAd(string adUnitId)
    {
        Debug.Log(loaded.Remove(adUnitId) ? "Ad shown: " + adUnitId : "Ad not ready: " + adUnitId);
    }
}
