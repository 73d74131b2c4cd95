// Stand-in for the advertising SDK (no SDK is named by the game): it prints the interstitial or the
// banner it would show or hide.
using System;

public static class Advertising
{
	public static void ShowInterstitial(int spot)
	{
		Console.WriteLine("ad: interstitial " + spot);
	}

	public static void SetBannerVisible(bool visible)
	{
		Console.WriteLine("ad: banner " + (visible ? "shown" : "hidden"));
	}
}
