using System;

/// <summary>
/// The sounds that AudioContainer maps to its clips; Sound_None plays nothing.
/// </summary>
[Serializable]
public enum SoundType
{
	Sound_None,
	Sound_BonusXPCollected,
	Sound_CoinOnTable,
	Sound_CoinCollected,
	Sound_GiantActivated,
	Sound_Levelup,
	Sound_PrizeGenerated,
	Sound_Regeneration,
	Sound_PrizeCollected,
	Sound_Shake,
	Sound_OpenWall,
	Sound_CloseWall
}
