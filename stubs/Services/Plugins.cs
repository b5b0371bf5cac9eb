// Plain stand-ins of the game's ad, app-store and analytics plug-ins (AdMob, IAP, Flurry, Google Analytics):
// they print what they are asked. AdMob receives a requested interstitial at once. The app store answers
// unpaid: it lists the products asked for, and nothing is ever bought.
using System;
using System.Collections.Generic;
using System.Linq;

public enum AdMobBanner { Smart_Banner }

public enum AdMobLocation { Bottom_Center }

public static class AdMob
{
	public static event Action interstitialReceivedAdEvent;

	public static void init(string androidPublisherId, string iosPublisherId) => Console.WriteLine("[AdMob] started");
	public static void setTestDevices(string[] testDevices) => Console.WriteLine("[AdMob] test devices: " + string.Join(", ", testDevices));
	public static void createBanner(string androidUnitId, string iosUnitId, AdMobBanner type, AdMobLocation location) => Console.WriteLine("[AdMob] " + type + " banner shown at " + location);

	public static void requestInterstital(string androidUnitId, string iosUnitId)
	{
		Console.WriteLine("[AdMob] interstitial requested");
		interstitialReceivedAdEvent?.Invoke();
	}

	public static void displayInterstital() => Console.WriteLine("[AdMob] interstitial shown");
}

public class IAPProduct
{
	public string productId;
}

public static class IAP
{
	public static void init(string androidPublicKey) => Console.WriteLine("[IAP] started");

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		Console.WriteLine("[IAP] products asked: " + string.Join(", ", androidSkus));
		// Every SKU asked for comes back with only its id set, known or not; iosProductIdentifiers
		// is ignored.
		completionHandler(androidSkus.Select(sku => new IAPProduct { productId = sku }).ToList());
	}
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInAppPurchases, bool enableTestAds) => Console.WriteLine("[Flurry] session started");
}

public static class GoogleAnalytics
{
	public static void LogScreen(string title) => Console.WriteLine("[GoogleAnalytics] screen '" + title + "'");
}
