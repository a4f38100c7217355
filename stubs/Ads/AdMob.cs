// Plain stand-in for the AdMob ad service, which cannot run here: it prints the ad it would show.
using System;

public static class AdMob
{
	public static void showInterstitial()
	{
		Console.WriteLine("Ad: AdMob interstitial");
	}
}
