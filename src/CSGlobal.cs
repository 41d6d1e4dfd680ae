using UnityEngine;

/// <summary>
/// Platform checks that Global forwards to. This is the Google Play free build: not Amazon, not
/// the paid version, with the second Tapjoy offer wall.
/// </summary>
public class CSGlobal
{
	public static string tapjoy_currency_iphone = "YOUR_TAPJOY_CURRENCY_ID_IPHONE";

	public static string tapjoy_currency_ipad = "YOUR_TAPJOY_CURRENCY_ID_IPAD";

	public static string tapjoy_currency_android = "YOUR_TAPJOY_CURRENCY_ID_ANDROID";

	public static string tapjoy_currency_amazon = "YOUR_TAPJOY_CURRENCY_ID_AMAZON";

	public static string tapjoy_currency_amazonhd = "YOUR_TAPJOY_CURRENCY_ID_AMAZONHD";

	public static bool IsIOS()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}

	public static bool IsAndroid()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public static bool IsOSX()
	{
		return Application.platform == RuntimePlatform.OSXPlayer;
	}

	// An iPad screen is near 3:4; an iPhone's is 2:3, or longer from the iPhone 5 on.
	public static bool IsIpad()
	{
		return IsIOS() && ShortSide() / LongSide() > 0.7f;
	}

	public static bool IsIphone()
	{
		return IsIOS() && !IsIpad();
	}

	public static bool IsIphone5()
	{
		return IsIphone() && LongSide() / ShortSide() > 1.7f;
	}

	public static bool IsAmazon()
	{
		return false;
	}

	public static bool IsAmazonHD()
	{
		return false;
	}

	public static bool IsAmazonOS()
	{
		return IsAmazon() || IsAmazonHD();
	}

	public static bool IsPaidVersion()
	{
		return false;
	}

	public static bool IsFreeVersion()
	{
		return !IsPaidVersion();
	}

	public static bool IsVersion2Tapjoy()
	{
		return true;
	}

	public static void consumeGoogleIABProduct(string id)
	{
		GoogleIAB.purchaseProduct(id);
	}

	static float ShortSide()
	{
		return System.Math.Min(Screen.width, Screen.height);
	}

	static float LongSide()
	{
		return System.Math.Max(Screen.width, Screen.height);
	}
}
