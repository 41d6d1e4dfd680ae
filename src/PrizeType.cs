using System;

/// <summary>
/// The ten prizes; field names such as prefab_prize3_1 are built from the value + 1.
/// </summary>
[Serializable]
public enum PrizeType
{
	Prize1, Prize2, Prize3, Prize4, Prize5, Prize6, Prize7, Prize8, Prize9, Prize10
}
