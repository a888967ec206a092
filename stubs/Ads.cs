// Plain stand-ins for the Heyzap and AdMob ad SDKs: no ad network is reached and no ad is ever
// shown; each call prints one line saying what it did.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int flags) => Console.WriteLine("HeyzapAds.start: started " + publisherId + ", flags " + flags);
}

public static class HZInterstitialAd {
	public static void fetch () => Console.WriteLine("HZInterstitialAd.fetch: fetched");
	public static void show () => Console.WriteLine("HZInterstitialAd.show: no ad to show");
}

public static class AdMob {
	public static void loadInterstitial () => Console.WriteLine("AdMob.loadInterstitial: loaded");
	public static void showInterstitial () => Console.WriteLine("AdMob.showInterstitial: no ad to show");
}
