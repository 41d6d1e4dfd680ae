// Stand-in for the Tapjoy offer plugin: offers are not rebuilt. The tap-point total is 0 unless a
// test's own call awarded points; GetTapPoints answers through tapPointsLoadedEvent.
using System;
using UnityEngine;

public static class TapjoyPlugin
{
	public static event Action<int> tapPointsLoadedEvent;
	static int tapPoints;

	// Only a test calls this.
	public static void AwardTapPoints(int points) { tapPoints += points; }

	public static void GetTapPoints()
	{
		if (tapPointsLoadedEvent != null)
			tapPointsLoadedEvent(tapPoints);
	}

	public static int QueryTapPoints() { return tapPoints; }

	public static void ShowOffersWithCurrencyID(string currencyId, bool enableCurrencySelector) { Debug.Log("Tapjoy : offers for " + currencyId); }

	public static void ActionComplete(string actionId) { Debug.Log("Tapjoy : action complete " + actionId); }
}
