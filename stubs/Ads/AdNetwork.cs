// Plain stand-in for the game's ad network (Chartboost ads and the store links), which cannot run
// here: it prints the ad it would show and builds the store addresses from the application's
// identifier and company name.
using System;
using UnityEngine;

public static class AdNetwork
{
	public static void loadAdNetwork()
	{
		Console.WriteLine("Ad: ad network loaded");
	}

	public static void showChartboost()
	{
		Console.WriteLine("Ad: Chartboost interstitial");
	}

	public static string rateUsLink()
	{
		return "https://play.google.com/store/apps/details?id=" + Application.identifier;
	}

	public static string moreAppsLink()
	{
		return "https://play.google.com/store/apps/developer?id=" + Uri.EscapeDataString(Application.companyName);
	}
}
