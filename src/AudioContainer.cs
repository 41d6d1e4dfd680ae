/*
 * Maps each SoundType to an inspector-assigned AudioClip and plays it, either on this object's own
 * audio source or as a one-shot at a world position. Both play methods go through GetClip, so a
 * sound with no mapping or no assigned clip is skipped without error. GetSoundTypeOfCoin chooses
 * which collection sound a coin type uses.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class AudioContainer : MonoBehaviour
{
	public AudioClip audio_bonusxp_collected;

	public AudioClip audio_coin_on_table;

	public AudioClip audio_coin_collected;

	public AudioClip audio_giant_activated;

	public AudioClip audio_levelup;

	public AudioClip audio_prize_generated;

	public AudioClip audio_regeneration;

	public AudioClip audio_prize_collected;

	public AudioClip audio_shake;

	public AudioClip audio_open_wall;

	public AudioClip audio_close_wall;

	public AudioContainer()
	{
		audio_bonusxp_collected = default(AudioClip);
		audio_coin_on_table = default(AudioClip);
		audio_coin_collected = default(AudioClip);
		audio_giant_activated = default(AudioClip);
		audio_levelup = default(AudioClip);
		audio_prize_generated = default(AudioClip);
		audio_regeneration = default(AudioClip);
		audio_prize_collected = default(AudioClip);
		audio_shake = default(AudioClip);
		audio_open_wall = default(AudioClip);
		audio_close_wall = default(AudioClip);
	}

	public virtual void Start() { }

	public virtual void Update() { }

	/// <summary>
	/// Uses the component's single audio source, so a new global sound cuts off whatever is already
	/// playing instead of overlapping it.
	/// </summary>
	public virtual void PlayGlobalAudio(SoundType a)
	{
		AudioClip audioClip = GetClip(a);
		if (audioClip != null)
		{
			if (gameObject.audio.isPlaying)
			{
				gameObject.audio.Stop();
			}
			gameObject.audio.clip = audioClip;
			gameObject.audio.Play();
		}
	}

	/// <summary>
	/// Returns null for any SoundType not listed and for slots left empty in the inspector; both
	/// play methods treat null as play nothing.
	/// </summary>
	public virtual AudioClip GetClip(SoundType a)
	{
		return a switch
		{
			SoundType.Sound_BonusXPCollected => audio_bonusxp_collected, 
			SoundType.Sound_CoinOnTable => audio_coin_on_table, 
			SoundType.Sound_CoinCollected => audio_coin_collected, 
			SoundType.Sound_GiantActivated => audio_giant_activated, 
			SoundType.Sound_Levelup => audio_levelup, 
			SoundType.Sound_PrizeGenerated => audio_prize_generated, 
			SoundType.Sound_Regeneration => audio_regeneration, 
			SoundType.Sound_PrizeCollected => audio_prize_collected, 
			SoundType.Sound_Shake => audio_shake, 
			SoundType.Sound_OpenWall => audio_open_wall, 
			SoundType.Sound_CloseWall => audio_close_wall, 
			_ => null, 
		};
	}

	/// <summary>
	/// Normal and unlisted coin types get the plain collect sound; CoinPrize and GiantCoin both get
	/// the bonus-XP sound.
	/// </summary>
	public virtual SoundType GetSoundTypeOfCoin(CoinType coin)
	{
		if (coin != CoinType.Normal)
		{
			if (coin != CoinType.CoinPrize)
			{
				if (coin != CoinType.GiantCoin)
				{
					return SoundType.Sound_CoinCollected;
				}
				return SoundType.Sound_BonusXPCollected;
			}
			return SoundType.Sound_BonusXPCollected;
		}
		return SoundType.Sound_CoinCollected;
	}

	/// <summary>
	/// PlayClipAtPoint creates a temporary source at pos, so several effects can overlap, unlike
	/// PlayGlobalAudio.
	/// </summary>
	public virtual void PlayEffect(SoundType a, Vector3 pos)
	{
		AudioClip clip = GetClip(a);
		if (clip != null)
		{
			AudioSource.PlayClipAtPoint(clip, pos);
		}
	}
}
