// Stand-in for the Android native plug-in's GoogleMobileAd (ad service): a blank ad. Each call is written to the
// standard output. A rewarded video loads on the next frame; showing it rewards and closes at once.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
	public static event Action OnRewardedVideoLoaded;
	public static event Action<string, int> OnRewarded;
	public static event Action OnRewardedVideoAdClosed;
	public static event Action<int> OnRewardedVideoAdFailedToLoad;

	public static bool IsInited { get; private set; }
	public static bool IsInterstitialReady { get; private set; }

	static int loadFrame = -1;

	public static void Init()
	{
		Console.WriteLine("GoogleMobileAd: Init");
		IsInited = true;
	}

	public static void LoadInterstitialAd()
	{
		Console.WriteLine("GoogleMobileAd: LoadInterstitialAd");
		IsInterstitialReady = true;
	}

	public static void ShowInterstitialAd()
	{
		Console.WriteLine("GoogleMobileAd: ShowInterstitialAd");
		IsInterstitialReady = false;
	}

	public static void LoadRewardedVideo()
	{
		Console.WriteLine("GoogleMobileAd: LoadRewardedVideo");
		loadFrame = Time.frameCount;
		Engine.TweenStep -= Step;
		Engine.TweenStep += Step;
	}

	public static void ShowRewardedVideo()
	{
		Console.WriteLine("GoogleMobileAd: ShowRewardedVideo");
		if (OnRewarded != null) OnRewarded("reward", 1);
		if (OnRewardedVideoAdClosed != null) OnRewardedVideoAdClosed();
	}

	static void Step()
	{
		if (loadFrame < 0 || Time.frameCount <= loadFrame) return;
		loadFrame = -1;
		Console.WriteLine("GoogleMobileAd: OnRewardedVideoLoaded");
		if (OnRewardedVideoLoaded != null) OnRewardedVideoLoaded();
	}
}
