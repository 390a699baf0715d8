// Stand-in for the ad service's plug-in (HeyzapAds, HZBannerAd, HZInterstitialAd, HZVideoAd). Not the service:
// no ad is shown; each request prints what was asked, and a video is ready from its fetch until it is shown.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) { Console.WriteLine("Heyzap start"); }
}

public static class HZBannerAd
{
	public const string POSITION_BOTTOM = "bottom";
	public static void show(string position) { Console.WriteLine("Heyzap banner " + position); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Console.WriteLine("Heyzap interstitial " + tag); }
}

public static class HZVideoAd
{
	internal static readonly HashSet<string> fetched = new HashSet<string>();
	public static void fetch(string tag) { fetched.Add(tag); }
	public static bool isAvailable(string tag) { return fetched.Contains(tag); }

	public static void show(string tag)
	{
		if (fetched.Remove(tag))
			Console.WriteLine("Heyzap video " + tag);
	}
}
