// A plain stand-in of the ConsoliAds ad and analytics SDK, not the SDK: no ad is shown and nothing is
// sent; each call prints one line saying which ad or analytics screen the game asked for.
using System;

public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	public void LogScreen (string screenName) {
		Console.WriteLine ("Analytics screen: " + screenName);
	}
}

public static class ConsoliGSSUtills {
	public static void showBanner () {
		Console.WriteLine ("Ad asked: banner");
	}

	public static void showAd (int placement) {
		Console.WriteLine ("Ad asked: showAd " + placement);
	}

	public static void showExitAd () {
		Console.WriteLine ("Ad asked: exit ad");
	}
}
