using System;

/// <summary>
/// Kinds of coin on the bed. The scripts cast numbers to it (random bonuses 1..8, the gift 2..5,
/// the XP bonus 6), so the values must stay as they are.
/// </summary>
[Serializable]
public enum CoinType
{
	Normal = 0,
	BonusCoin1 = 1,
	CoinWall = 2,
	CoinShower = 3,
	CoinGift = 4,
	BonusCoinGiant = 5,
	XP15 = 6,
	XP30 = 7,
	XP50 = 8,
	GiantCoin = 9,
	CoinPrize = 10
}
