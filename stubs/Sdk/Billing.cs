// Stand-ins for the billing plugins (GoogleIAB, AmazonIAP): billing is not rebuilt. Google's
// answers billing supported and owns nothing; a purchase fails as unpaid unless a test's own call
// set it to pay. Amazon's is never reached on this build and answers unpaid too.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static event Action billingSupportedEvent;
	public static event Action<string[]> queryInventorySucceededEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	// Only a test sets this.
	public static bool pays;

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB : init");
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB : query inventory " + string.Join(", ", skus));
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(new string[0]);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB : purchase " + sku);
		if (pays && purchaseSucceededEvent != null)
			purchaseSucceededEvent(sku);
		else if (!pays && purchaseFailedEvent != null)
			purchaseFailedEvent("unpaid");
	}
}

public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] items) { Debug.Log("AmazonIAP : item data " + string.Join(", ", items)); }

	public static void initiatePurchaseRequest(string sku) { Debug.Log("AmazonIAP : purchase " + sku + " failed : unpaid"); }
}
