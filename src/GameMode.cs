using System;

/// <summary>
/// The screen the game shows; Global.refreshCamerasByGameMode turns the cameras on for it.
/// </summary>
[Serializable]
public enum GameMode
{
	Welcome,
	Playing,
	Prize,
	CoinShop,
	CoinShopAlert,
	HelpPage,
	CoinKey,
	SpinWheel,
	SaleInfo
}
