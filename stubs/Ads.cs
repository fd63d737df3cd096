// Ad stand-ins: the AdMob (GoogleMobileAds.Api), i-mobile and reward-video SDKs are not
// rebuilt; each call prints what the real SDK would show. The reward video, when played,
// reports to its source object as a finished video would.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		string adUnitId;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("[AdMob] banner loaded " + adUnitId); }
		public void Show() { Debug.Log("[AdMob] banner shown"); }
		public void Hide() { Debug.Log("[AdMob] banner hidden"); }
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Debug.Log("[AdMob] interstitial shown " + adUnitId); loaded = false; }
	}
}

public static class IMobileSdkAdsUnityPlugin
{
	static HashSet<string> started = new HashSet<string>();
	static int lastView;

	public static void registerInline(string pid, string mid, string sid) { Debug.Log("[i-mobile] inline spot " + sid); }
	public static void registerFullScreen(string pid, string mid, string sid) { Debug.Log("[i-mobile] full screen spot " + sid); }
	public static void start(string sid) { started.Add(sid); }

	/// <summary>Shows a started spot and returns the id of its view (0 when the spot was never started).</summary>
	public static int show(string sid)
	{
		if (!started.Contains(sid)) return 0;
		Debug.Log("[i-mobile] show " + sid);
		return ++lastView;
	}

	public static void setVisibility(int view, bool visible) { Debug.Log("[i-mobile] view " + view + (visible ? " shown" : " hidden")); }
}

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { PREPARE_SUCCESS, PREPARE_FAILURE, REWARD_NOTIFICATION, MOVIE_EVENT, CLOSE_FINISHED }

	GameObject source;

	public void setMovieRewardSrcObject(GameObject obj) { source = obj; }

	public void playMovieReward()
	{
		Debug.Log("[Adfurikun] reward video played");
		foreach (ADF_MovieStatus status in new[] { ADF_MovieStatus.REWARD_NOTIFICATION, ADF_MovieStatus.CLOSE_FINISHED })
			source.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "stand-in", "0" });
	}
}
