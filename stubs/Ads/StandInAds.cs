using System;

// Not an SDK: the one setting the ad SDK stand-ins share. The environment variable AD_NETWORKS_WITH_ADS
// names the networks that have an ad to show (e.g. "admob flurry"); the others answer "no ad".
public static class StandInAds
{
	public static bool HasAd(string network)
	{
		string networks = Environment.GetEnvironmentVariable("AD_NETWORKS_WITH_ADS") ?? "";
		return Array.IndexOf(networks.ToLower().Split(' ', ','), network) >= 0;
	}

	public static void Show(string network, string ad)
	{
		Console.WriteLine(network + " shows " + ad);
	}
}
