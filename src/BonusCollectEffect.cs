/*
 * Shows a bonus-collected banner: a child GUI texture whose image depends on the coin type slides
 * its y from s_height down to half of it, holds for one second, then notifies the effect camera
 * script and destroys its own object. Awake places the texture, Start picks its image, and Update
 * drives the slide and then the hold through the staying flag.
 */
using System;
using UnityEngine;
[Serializable]
public class BonusCollectEffect : MonoBehaviour
{
	public GameObject g_global;

	public Global g_scr_global;

	private GUITexture main_texture;

	public EffectCameraScript effectCameraScript;

	public CoinType first_coin_type;

	public Texture t_bonuscoin1;

	public Texture t_coinwall;

	public Texture t_coinshower;

	public Texture t_coingift;

	public Texture t_xp15;

	public Texture t_xp30;

	public Texture t_xp50;

	public Texture t_coingiant;

	private bool staying;

	private float staying_start_time;

	private int coin_count;

	public BonusCollectEffect()
	{
	}

	/// <summary>
	/// The texture starts at y = s_height with size posx(398) by posx(256); without a "MainTexture"
	/// child, main_texture stays null and Update does nothing.
	/// </summary>
	public virtual void Awake()
	{
		Transform t = transform.Find("MainTexture");
		if (t != null)
		{
			GameObject o = t.gameObject;
			main_texture = o.guiTexture;
			Global.SetTextureRect(main_texture, new Rect(Global.posx(5f), Global.s_height, Global.posx(398f), Global.posx(256f)));
		}
		coin_count = 1;
	}

	public virtual void Start()
	{
		if (g_global != null)
		{
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));
		}
		updateTexture(first_coin_type);
	}

	/// <summary>
	/// Speed is s_height/1.5 per second, so covering the half-screen distance takes about 0.75 s,
	/// followed by the fixed 1 s hold before destruction.
	/// </summary>
	public virtual void Update()
	{
		if (staying)
		{
			float now = Time.time;
			if (now >= staying_start_time + 1f)
			{
				effectCameraScript.onBonusEffectDestroyed();
				global::UnityEngine.Object.Destroy(gameObject);
			}
			return;
		}
		if (main_texture != null)
		{
			Rect textureRect = Global.GetTextureRect(main_texture);
			if (!(textureRect.yMin > Global.s_height / 2f))
			{
				staying = true;
				staying_start_time = Time.time;
				return;
			}
			textureRect.y -= Time.deltaTime * (Global.s_height / 1.5f);
			Global.SetTextureRect(main_texture, textureRect);
		}
	}

	/// <summary>
	/// Coin types without a case, and unassigned textures, keep the current image; BonusCoinGiant
	/// and GiantCoin share t_coingiant.
	/// </summary>
	public virtual void updateTexture(CoinType coin_type)
	{
		if (!(main_texture == null))
		{
			Texture texture = null;
			switch (coin_type)
			{
			case CoinType.BonusCoin1:
				texture = t_bonuscoin1;
				break;
			case CoinType.CoinWall:
				texture = t_coinwall;
				break;
			case CoinType.CoinShower:
				texture = t_coinshower;
				break;
			case CoinType.CoinGift:
				texture = t_coingift;
				break;
			case CoinType.BonusCoinGiant:
				texture = t_coingiant;
				break;
			case CoinType.XP15:
				texture = t_xp15;
				break;
			case CoinType.XP30:
				texture = t_xp30;
				break;
			case CoinType.XP50:
				texture = t_xp50;
				break;
			case CoinType.GiantCoin:
				texture = t_coingiant;
				break;
			}
			if (texture != null)
			{
				main_texture.texture = texture;
			}
		}
	}
}
