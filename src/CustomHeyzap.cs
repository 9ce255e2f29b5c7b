using System;
using UnityEngine;

/// <summary>
/// The game's ads: interstitials, videos, rewarded videos and the banner, over the ad network. A
/// player may watch a limited number of free rewarded videos a day.
/// </summary>
public static class CustomHeyzap
{
	private const int c_freeVideoAdsPerDay = 5;

	private static bool m_isRewardedVideoFetched;

	private static string FreeVideoAdsKey
	{
		get { return "FreeVideoAdsWatched_" + DateTime.Now.ToString("yyyyMMdd"); }
	}

	public static void FetchInterstitialAd()
	{
		AdNetwork.Fetch(AdNetwork.AdFormat.Interstitial);
	}

	public static void FetchVideoAd()
	{
		AdNetwork.Fetch(AdNetwork.AdFormat.Video);
	}

	public static bool InterstitialAdAvailable()
	{
		return AdNetwork.IsAvailable(AdNetwork.AdFormat.Interstitial);
	}

	public static bool VideoAdAvailable()
	{
		return AdNetwork.IsAvailable(AdNetwork.AdFormat.Video);
	}

	/// <summary>The first use fetches a rewarded video.</summary>
	public static bool RewardedVideoAdAvailable()
	{
		if (!m_isRewardedVideoFetched)
		{
			m_isRewardedVideoFetched = true;
			AdNetwork.Fetch(AdNetwork.AdFormat.RewardedVideo);
		}
		return AdNetwork.IsAvailable(AdNetwork.AdFormat.RewardedVideo);
	}

	public static void ShowInterstitialAd()
	{
		AdNetwork.Show(AdNetwork.AdFormat.Interstitial, null);
	}

	public static void ShowVideoAd()
	{
		AdNetwork.Show(AdNetwork.AdFormat.Video, null);
	}

	public static void ShowBannerAd(string placement = "")
	{
		AdNetwork.ShowBanner(placement);
	}

	public static void HideBannerAd()
	{
		AdNetwork.HideBanner();
	}

	public static bool CanWatchFreeVideoAd()
	{
		return PlayerPrefs.GetInt(FreeVideoAdsKey, 0) < c_freeVideoAdsPerDay;
	}

	/// <summary>
	/// A video watched to its end counts as a free one and grants its reward; the next rewarded
	/// video is fetched at once.
	/// </summary>
	public static void ShowRewardedAd(eAdRewardType rewardType)
	{
		AdNetwork.Show(AdNetwork.AdFormat.RewardedVideo, completed =>
		{
			if (!completed)
				return;
			PlayerPrefs.SetInt(FreeVideoAdsKey, PlayerPrefs.GetInt(FreeVideoAdsKey, 0) + 1);
			if (rewardType == eAdRewardType.Gems)
				MenuController.GrantGems(Globals.WatchVideoGemReward);
		});
		m_isRewardedVideoFetched = true;
		AdNetwork.Fetch(AdNetwork.AdFormat.RewardedVideo);
	}
}
