using System;

/// <summary>
/// The four kinds of each prize; field names are built from the value + 1.
/// </summary>
[Serializable]
public enum PrizeSubType
{
	PrizeSub_1, PrizeSub_2, PrizeSub_3, PrizeSub_4
}
