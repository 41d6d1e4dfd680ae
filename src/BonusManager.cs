/*
 * Spawns coins, bonus coins and prize coins on the table and applies the effect of each collected
 * special coin. createCoin is the factory: it instantiates a prefab chosen by coin type, with
 * prize prefabs looked up by field name through reflection, fills in its CoinAction and returns
 * it; callers then register the coin with Global.addCoin. Random bonuses and prizes are gated by
 * caps and parameters read from Global, and onBonusItemCollected chains further spawns, prizes and
 * XP bonuses. Start must run before any spread spawn, since it builds the two ten-slot position
 * arrays those spawns index.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class BonusManager : MonoBehaviour
{
	public GameObject g_global;

	public Global g_scr_global;

	public GameObject prefab_bonus1;

	public GameObject prefab_coingiant;

	public GameObject prefab_coingift;

	public GameObject prefab_coinshower;

	public GameObject prefab_coinwalls;

	public GameObject prefab_coinxp15;

	public GameObject prefab_coinxp30;

	public GameObject prefab_coinxp50;

	public GameObject prefab_giantcoin;

	public GameObject giantcoin_pos;

	public GameObject coinWall_left;

	public GameObject coinWall_right;

	public GameObject prefab_coinnormal;

	/// <summary>
	/// The 40 prize prefabs are read by name as prefab_prize{type+1}_{subtype+1}, so each field
	/// name must keep that exact pattern for generatePrize and createCoin to find it.
	/// </summary>
	public GameObject prefab_prize1_1;

	public GameObject prefab_prize1_2;

	public GameObject prefab_prize1_3;

	public GameObject prefab_prize1_4;

	public GameObject prefab_prize2_1;

	public GameObject prefab_prize2_2;

	public GameObject prefab_prize2_3;

	public GameObject prefab_prize2_4;

	public GameObject prefab_prize3_1;

	public GameObject prefab_prize3_2;

	public GameObject prefab_prize3_3;

	public GameObject prefab_prize3_4;

	public GameObject prefab_prize4_1;

	public GameObject prefab_prize4_2;

	public GameObject prefab_prize4_3;

	public GameObject prefab_prize4_4;

	public GameObject prefab_prize5_1;

	public GameObject prefab_prize5_2;

	public GameObject prefab_prize5_3;

	public GameObject prefab_prize5_4;

	public GameObject prefab_prize6_1;

	public GameObject prefab_prize6_2;

	public GameObject prefab_prize6_3;

	public GameObject prefab_prize6_4;

	public GameObject prefab_prize7_1;

	public GameObject prefab_prize7_2;

	public GameObject prefab_prize7_3;

	public GameObject prefab_prize7_4;

	public GameObject prefab_prize8_1;

	public GameObject prefab_prize8_2;

	public GameObject prefab_prize8_3;

	public GameObject prefab_prize8_4;

	public GameObject prefab_prize9_1;

	public GameObject prefab_prize9_2;

	public GameObject prefab_prize9_3;

	public GameObject prefab_prize9_4;

	public GameObject prefab_prize10_1;

	public GameObject prefab_prize10_2;

	public GameObject prefab_prize10_3;

	public GameObject prefab_prize10_4;

	public Transform shower_pos;

	public Transform extra_coin_first_pos;

	/// <summary>
	/// Ten spawn points around shower_pos, filled in Start and read by the CoinShower effect.
	/// </summary>
	public Vector3[] coin_shower_pos;

	/// <summary>
	/// Ten spawn points around extra_coin_first_pos, used by gift, giant and extra-coin spawns;
	/// those loops must stay within its ten entries.
	/// </summary>
	public Vector3[] extra_coin_pos;

	public GameObject prize_gen_object;

	/// <summary>
	/// Time.time of the last prize spawn. Because it starts at 0, the first checked random prize
	/// needs Time.time to reach param_prize_generation_interval.
	/// </summary>
	public float last_prize_gen_time;

	public BonusManager()
	{
		prefab_coinnormal = null;
		last_prize_gen_time = 0f;
	}

	/// <summary>
	/// Caching here, not in Start as the other components do, makes g_scr_global ready before any
	/// Start runs.
	/// </summary>
	public virtual void Awake()
	{
		if (g_global != null)
		{
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));
		}
	}

	/// <summary>
	/// Both arrays share one layout relative to their anchor: slots 0–3 form a lower layer at x
	/// offsets 0 or 6 and z offsets 0 or −2, and slots 4–9 sit 1 unit higher at x offsets 0, 2, 4
	/// or 6. For example, slot 7 is anchor + (4, 1, −2).
	/// </summary>
	public virtual void Start()
	{
		coin_shower_pos = new Vector3[10];
		for (int i = 0; i < 10; i++)
		{
			coin_shower_pos[i] = shower_pos.position;
		}
		coin_shower_pos[1].x = coin_shower_pos[1].x + 6f;
		coin_shower_pos[2].z = coin_shower_pos[2].z - 2f;
		coin_shower_pos[3].x = coin_shower_pos[3].x + 6f;
		coin_shower_pos[3].z = coin_shower_pos[3].z - 2f;
		coin_shower_pos[4].x = coin_shower_pos[4].x + 2f;
		coin_shower_pos[4].y = coin_shower_pos[4].y + 1f;
		coin_shower_pos[5].x = coin_shower_pos[5].x + 4f;
		coin_shower_pos[5].y = coin_shower_pos[5].y + 1f;
		coin_shower_pos[6].x = coin_shower_pos[6].x + 2f;
		coin_shower_pos[6].y = coin_shower_pos[6].y + 1f;
		coin_shower_pos[6].z = coin_shower_pos[6].z - 2f;
		coin_shower_pos[7].x = coin_shower_pos[7].x + 4f;
		coin_shower_pos[7].y = coin_shower_pos[7].y + 1f;
		coin_shower_pos[7].z = coin_shower_pos[7].z - 2f;
		coin_shower_pos[8].x = coin_shower_pos[8].x + 6f;
		coin_shower_pos[8].y = coin_shower_pos[8].y + 1f;
		coin_shower_pos[9].z = coin_shower_pos[9].z - 2f;
		coin_shower_pos[9].y = coin_shower_pos[9].y + 1f;
		extra_coin_pos = new Vector3[10];
		for (int j = 0; j < 10; j++)
		{
			extra_coin_pos[j] = extra_coin_first_pos.position;
		}
		extra_coin_pos[1].x = extra_coin_pos[1].x + 6f;
		extra_coin_pos[2].z = extra_coin_pos[2].z - 2f;
		extra_coin_pos[3].x = extra_coin_pos[3].x + 6f;
		extra_coin_pos[3].z = extra_coin_pos[3].z - 2f;
		extra_coin_pos[4].x = extra_coin_pos[4].x + 2f;
		extra_coin_pos[4].y = extra_coin_pos[4].y + 1f;
		extra_coin_pos[5].x = extra_coin_pos[5].x + 4f;
		extra_coin_pos[5].y = extra_coin_pos[5].y + 1f;
		extra_coin_pos[6].x = extra_coin_pos[6].x + 2f;
		extra_coin_pos[6].y = extra_coin_pos[6].y + 1f;
		extra_coin_pos[6].z = extra_coin_pos[6].z - 2f;
		extra_coin_pos[7].x = extra_coin_pos[7].x + 4f;
		extra_coin_pos[7].y = extra_coin_pos[7].y + 1f;
		extra_coin_pos[7].z = extra_coin_pos[7].z - 2f;
		extra_coin_pos[8].x = extra_coin_pos[8].x + 6f;
		extra_coin_pos[8].y = extra_coin_pos[8].y + 1f;
		extra_coin_pos[9].z = extra_coin_pos[9].z - 2f;
		extra_coin_pos[9].y = extra_coin_pos[9].y + 1f;
	}

	public virtual void Update() { }

	/// <summary>
	/// Draws a value in [0, 10.9]; values below 3 (about 28%) give no bonus, and the rest truncate
	/// to bonus types 1 to 8, e.g. 5.4 gives index 2 and type 3. It also refuses when coins or
	/// bonuses are at their Global caps.
	/// </summary>
	public virtual bool generateRandomBonus()
	{
		float random_value = UnityEngine.Random.Range(0f, 10.9f);
		bool result;
		if (random_value < 3f)
		{
			Debug.Log("Random bonus is failed as random range is ignored.");
			result = false;
		}
		else
		{
			int bonus_index = (int)(random_value - 3f);
			int coinCount = g_scr_global.getCoinCount();
			if (coinCount >= Global.max_coin_count)
			{
				Debug.Log("Random bonus is failed as coin count is already exceed.");
				result = false;
			}
			else
			{
				int bonusCount = g_scr_global.getBonusCount();
				if (bonusCount >= Global.max_bonus_count)
				{
					Debug.Log("Random bonus is failed as bonus count is already exceed.");
					result = false;
				}
				else
				{
					int bonus_type = bonus_index + 1;
					// Shower and gift bonuses add coins when collected, so they need headroom:
					// with a cap of 100 and 90 coins on the table, 90+10 ≥ 100 rejects them.
					if (bonus_type == (int)CoinType.CoinShower && coinCount + 10 >= Global.max_coin_count)
					{
						Debug.Log("Random bonus is failed as coin count is already exceed when coinshower bonus is collected.");
						result = false;
					}
					else if (bonus_type == (int)CoinType.CoinGift && coinCount + 10 >= Global.max_coin_count)
					{
						Debug.Log("Random bonus is failed as coin count is already exceed when coingift bonus is collected.");
						result = false;
					}
					else
					{
						Debug.Log(RuntimeServices.op_Addition("Generate bonus - ", bonus_index.ToString()));
						g_scr_global.replaceRandomCoinWithBonus(bonus_index + 1);
						result = true;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Looks up the prefab only to check that one is assigned; createCoin repeats the lookup to
	/// instantiate it. It returns true even when no coin was made, and the timestamp is updated
	/// either way.
	/// </summary>
	public virtual bool generatePrize(PrizeType prize_type, PrizeSubType sub_type)
	{
		last_prize_gen_time = Time.time;
		int prize_index = (int)prize_type;
		int sub_index = (int)sub_type;
		// Enum values are zero-based while field names are one-based: prize value 2 with sub value
		// 1 reads prefab_prize3_2.
		string prefab_name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("prefab_prize", (prize_index + 1).ToString()), "_"), (sub_index + 1).ToString());
		object field_value = GetType().GetField(prefab_name).GetValue(this);
		if (!(field_value is GameObject))
		{
			field_value = RuntimeServices.Coerce(field_value, typeof(GameObject));
		}
		GameObject prefab = (GameObject)field_value;
		if (prefab != null)
		{
			GameObject prize_coin = createCoin(CoinType.CoinPrize, prize_type, sub_type, prize_gen_object.transform.position, prize_gen_object.transform.rotation);
			g_scr_global.addCoin(prize_coin);
		}
		return true;
	}

	/// <summary>
	/// With check_condition set, fails when the prize count is at its cap or fewer than
	/// param_prize_generation_interval seconds have passed since the last prize; passing false
	/// skips both checks.
	/// </summary>
	public virtual bool generateRandomPrize(bool check_condition)
	{
		if (check_condition)
		{
			int prizeCount = g_scr_global.getPrizeCount();
			if (prizeCount >= Global.max_prize_count)
			{
				Debug.Log("Random prize is failed as prize count is already exceed.");
				return false;
			}
			if (last_prize_gen_time + Global.param_prize_generation_interval > Time.time)
			{
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Random prize is failed as prize generation interval. last time = ", last_prize_gen_time), "   interval = "), Global.param_prize_generation_interval), "   time = "), Time.time));
				return false;
			}
		}
		// Casting truncates, so prize_index is 1 to 10 and sub_index 1 to 4; both stay one-based
		// until the final call.
		int prize_index = (int)UnityEngine.Random.Range(1f, 10.9f);
		int sub_index = (int)UnityEngine.Random.Range(1f, 4.9f);
		float chance = UnityEngine.Random.Range(0f, 1f);
		// In about 70% of draws, a prize whose PrizeManager count is above zero is swapped for one
		// with a zero count. It first tries another subtype of the same type, otherwise another
		// type with the same subtype; a negative result means no swap.
		if (!(chance <= 0.3f))
		{
			// Found by scene object name, so if no object has that exact name the swap step is
			// skipped without error.
			GameObject prize_manager_object = GameObject.Find("5.2. PrizeManager");
			if (prize_manager_object != null)
			{
				PrizeManager prizeManager = (PrizeManager)prize_manager_object.GetComponent(typeof(PrizeManager));
				if (prizeManager != null)
				{
					int prizeCount2 = prizeManager.getPrizeCount(prize_index - 1, sub_index - 1);
					if (prizeCount2 > 0)
					{
						int zeroPrizeSubtype = prizeManager.getZeroPrizeSubtype(prize_index - 1, sub_index - 1);
						if (zeroPrizeSubtype >= 0)
						{
							sub_index = zeroPrizeSubtype + 1;
						}
						else
						{
							int zeroPrizeType = prizeManager.getZeroPrizeType(prize_index - 1, sub_index - 1);
							if (zeroPrizeType >= 0)
							{
								prize_index = zeroPrizeType + 1;
							}
						}
					}
				}
			}
		}
		return generatePrize((PrizeType)(prize_index - 1), (PrizeSubType)(sub_index - 1));
	}

	/// <summary>
	/// Bonus items carry placeholder prize values; startScaling runs on the new coin before it is
	/// registered with Global.
	/// </summary>
	public virtual void createBonusItem(Vector3 pos, Quaternion rot, CoinType type)
	{
		GameObject coin = createCoin(type, PrizeType.Prize1, PrizeSubType.PrizeSub_1, pos, rot);
		CoinAction coinAction = (CoinAction)coin.GetComponent(typeof(CoinAction));
		coinAction.startScaling();
		g_scr_global.addCoin(coin);
	}

	public virtual void OnGlobalParameterChanged() { }

	/// <summary>
	/// Runs the per-type effect, then for any non-Normal coin applies the shared follow-ups: a
	/// chance of an XP15 bonus and a number of extra normal coins. BonusCoin1 has no effect of its
	/// own, only those follow-ups.
	/// </summary>
	public virtual void onBonusItemCollected(CoinAction ca)
	{
		if (ca.coin_type == CoinType.Normal)
		{
			return;
		}
		switch (ca.coin_type)
		{
		case CoinType.BonusCoin1:
			break;
		case CoinType.CoinWall:
		{
			CoinWallAction coinWallAction = (CoinWallAction)coinWall_left.GetComponent(typeof(CoinWallAction));
			if (coinWallAction != null)
			{
				coinWallAction.moveToTop();
			}
			coinWallAction = (CoinWallAction)coinWall_right.GetComponent(typeof(CoinWallAction));
			if (coinWallAction != null)
			{
				coinWallAction.moveToTop();
			}
			break;
		}
		case CoinType.CoinGift:
		{
			// Spawns one coin each of the CoinType values 2 to 5, at extra slots 0 to 3.
			for (int j = 0; j < 4; j++)
			{
				GameObject gift_coin = createCoin((CoinType)(2 + j), PrizeType.Prize1, PrizeSubType.PrizeSub_1, extra_coin_pos[j], extra_coin_first_pos.rotation);
				g_scr_global.addCoin(gift_coin);
			}
			break;
		}
		case CoinType.CoinShower:
		{
			// param_coin_shower_count must not exceed 10, the size of coin_shower_pos.
			for (int i = 0; i < Global.param_coin_shower_count; i++)
			{
				GameObject shower_coin = createCoin(CoinType.Normal, PrizeType.Prize1, PrizeSubType.PrizeSub_1, coin_shower_pos[i], shower_pos.rotation);
				g_scr_global.addCoin(shower_coin);
			}
			break;
		}
		case CoinType.BonusCoinGiant:
		{
			Debug.Log("Create giant coin");
			GameObject giant_coin = createCoin(CoinType.GiantCoin, PrizeType.Prize1, PrizeSubType.PrizeSub_1, giantcoin_pos.transform.position, Quaternion.identity);
			g_scr_global.addCoin(giant_coin);
			if (Global.param_giant_to_more_coins_count <= 0)
			{
				break;
			}
			// This is the parameter plus one normal coins; a parameter of 3 gives 4 coins in extra
			// slots 0 to 3, so the parameter must stay at 9 or below to fit the ten slots.
			int more_count = 2 + Global.param_giant_to_more_coins_count - 1;
			for (int k = 0; k < more_count; k++)
			{
				GameObject more_coin = createCoin(CoinType.Normal, PrizeType.Prize1, PrizeSubType.PrizeSub_1, extra_coin_pos[k], extra_coin_first_pos.rotation);
				g_scr_global.addCoin(more_coin);
			}
			break;
		}
		case CoinType.GiantCoin:
		{
			// A rate of 0.25 requests a prize on about a quarter of giant coins;
			// generateRandomPrize can still refuse because of the prize cap or interval.
			if (!(Global.param_giant_to_prize_rate <= 0f))
			{
				float prize_chance = UnityEngine.Random.Range(0f, 1f);
				if (!(prize_chance > Global.param_giant_to_prize_rate))
				{
					generateRandomPrize(true);
				}
			}
			break;
		}
		case CoinType.CoinPrize:
			// Adds one to the PrizeManager count for this type and subtype, which the zero-count
			// swap in generateRandomPrize reads.
			g_scr_global.g_scr_prize_manager.increasePrizeCount((int)ca.prize_type, (int)ca.prize_subtype, 1);
			break;
		}
		if (!(Global.param_special_coins_prize_to_xp_rate <= 0f))
		{
			float xp_chance = UnityEngine.Random.Range(0f, 1f);
			if (!(xp_chance > Global.param_special_coins_prize_to_xp_rate))
			{
				g_scr_global.replaceRandomCoinWithBonus((int)CoinType.XP15);
			}
		}
		if (Global.param_special_to_extra_coins_rate <= 0f)
		{
			return;
		}
		// The rate is turned into a count by truncation, e.g. 0.35 gives 3 coins; rates up to 1.0
		// keep the count within the ten extra slots.
		int extra_count = (int)(Global.param_special_to_extra_coins_rate * 10f);
		for (int m = 0; m < extra_count; m++)
		{
			GameObject extra_coin = createCoin(CoinType.Normal, PrizeType.Prize1, PrizeSubType.PrizeSub_1, extra_coin_pos[m], shower_pos.rotation);
			g_scr_global.addCoin(extra_coin);
		}
	}

	/// <summary>
	/// The prize values matter only for CoinPrize; for other types they are just stored on the
	/// CoinAction. Types without a case leave prefab null. The prefab must carry a CoinAction,
	/// which receives the Global object and all three type values.
	/// </summary>
	public virtual GameObject createCoin(CoinType type, PrizeType prize_type, PrizeSubType prize_subtype, Vector3 pos, Quaternion rot)
	{
		GameObject prefab = null;
		switch (type)
		{
		case CoinType.Normal:
			prefab = prefab_coinnormal;
			break;
		case CoinType.BonusCoin1:
			prefab = prefab_bonus1;
			break;
		case CoinType.CoinWall:
			prefab = prefab_coinwalls;
			break;
		case CoinType.CoinShower:
			prefab = prefab_coinshower;
			break;
		case CoinType.CoinGift:
			prefab = prefab_coingift;
			break;
		case CoinType.BonusCoinGiant:
			prefab = prefab_coingiant;
			break;
		case CoinType.GiantCoin:
			prefab = prefab_giantcoin;
			break;
		case CoinType.XP15:
			prefab = prefab_coinxp15;
			break;
		case CoinType.XP30:
			prefab = prefab_coinxp30;
			break;
		case CoinType.XP50:
			prefab = prefab_coinxp50;
			break;
		case CoinType.CoinPrize:
		{
			int prize_index = (int)prize_type;
			int sub_index = (int)prize_subtype;
			// Uses the same name scheme as generatePrize; op_Addition joins the integers into the
			// string as text.
			string prefab_name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("prefab_prize", prize_index + 1), "_"), sub_index + 1);
			Debug.Log(RuntimeServices.op_Addition("prize name = ", prefab_name));
			object field_value = GetType().GetField(prefab_name).GetValue(this);
			if (!(field_value is GameObject))
			{
				field_value = RuntimeServices.Coerce(field_value, typeof(GameObject));
			}
			prefab = (GameObject)field_value;
			break;
		}
		}
		GameObject coin = (GameObject)global::UnityEngine.Object.Instantiate(prefab, pos, rot);
		coin.transform.localRotation = rot;
		CoinAction coinAction = (CoinAction)coin.GetComponent(typeof(CoinAction));
		coinAction.g_global = g_global;
		coinAction.coin_type = type;
		coinAction.prize_type = prize_type;
		coinAction.prize_subtype = prize_subtype;
		return coin;
	}
}
