// Stand-in for the ad network's SDK: no ad is served. A fetched ad is available, showing it uses it
// up, and a rewarded video completes at once.
using System;
using System.Collections.Generic;

public static class AdNetwork
{
	public enum AdFormat
	{
		Interstitial,
		Video,
		RewardedVideo
	}

	private static readonly HashSet<AdFormat> s_fetched = new HashSet<AdFormat>();

	/// <summary>What was shown, in order, and whether the banner is up.</summary>
	public static readonly List<AdFormat> Shown = new List<AdFormat>();
	public static bool BannerVisible { get; private set; }

	public static void Fetch(AdFormat format)
	{
		s_fetched.Add(format);
	}

	public static bool IsAvailable(AdFormat format)
	{
		return s_fetched.Contains(format);
	}

	/// <summary>Calls back with whether the ad was watched to its end.</summary>
	public static void Show(AdFormat format, Action<bool> onComplete)
	{
		bool shown = s_fetched.Remove(format);
		if (shown)
			Shown.Add(format);
		if (onComplete != null)
			onComplete(shown);
	}

	public static void ShowBanner(string placement)
	{
		BannerVisible = true;
	}

	public static void HideBanner()
	{
		BannerVisible = false;
	}
}
