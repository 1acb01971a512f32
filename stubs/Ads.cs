// Stand-ins for the ad services (Chartboost's ChartboostSDK, Unity Ads' UnityAdsHelper, AdMob's
// AdmobScript), not rebuilt: they show no ad. Each call prints one line, and the queries answer false.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation MainMenu = new CBLocation ("MainMenu");
		public static readonly CBLocation Pause = new CBLocation ("Pause");
		readonly string name;

		CBLocation (string name) => this.name = name;

		public override string ToString () => name;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location) => Debug.Log ("Chartboost: no ad cached at " + location);

		public static void showInterstitial (CBLocation location) => Debug.Log ("Chartboost: no ad shown at " + location);

		public static bool isInitialized () => false;

		public static bool hasInterstitial (CBLocation location) => false;
	}
}

public static class UnityAdsHelper
{
	public static void ShowAd () => Debug.Log ("Unity Ads: no ad shown");
}

public class AdmobScript
{
	public static readonly AdmobScript instance = new AdmobScript ();

	public void showInterstitial () => Debug.Log ("AdMob: no interstitial shown");
}
