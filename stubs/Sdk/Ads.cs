// Stand-ins for the ad, analytics and offer plugins (Chartboost, MoPub, Flurry, PlayHaven): each
// logs what it was asked and shows nothing.
using UnityEngine;

public enum MoPubAdPlacement { BottomCenter }

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature) { Debug.Log("Chartboost : init " + appId); }

	public static void cacheInterstitial(string location) { Debug.Log("Chartboost : cache interstitial " + location); }

	public static void cacheMoreApps() { Debug.Log("Chartboost : cache more apps"); }

	public static void showInterstitial(string location) { Debug.Log("Chartboost : show interstitial " + location); }

	public static void showMoreApps() { Debug.Log("Chartboost : show more apps"); }
}

public static class MoPubAndroid
{
	public static void createBanner(string adUnitId, MoPubAdPlacement placement) { Debug.Log("MoPub : banner " + adUnitId + " at " + placement); }
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInMainThread, bool enableTestAds) { Debug.Log("Flurry : session " + apiKey); }
}

public class PlayHavenContentRequester : MonoBehaviour
{
	public void RequestPlayHavenContent() { Debug.Log("PlayHaven : content request from " + name); }
}
