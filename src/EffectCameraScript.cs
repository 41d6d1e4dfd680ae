/*
 * Spawns and tracks the on-screen effects for coin, bonus, prize and level-up events, and gives
 * each spawned effect a reference back to this script and to the global object. The coin and bonus
 * effects are reused while one exists. The coin banner's count rises with each normal coin until
 * the banner reports itself destroyed, which resets the count. A new prize effect replaces any
 * that is still showing, and when a prize effect reports its end, a shared counter decides whether
 * the game switches to the spin wheel.
 */
using UnityEngine;

[System.Serializable]
public class EffectCameraScript : MonoBehaviour {

	public GameObject g_global;
	public Global g_scr_global;

	public GameObject prefab_one_coin;
	public GameObject prefab_level_up;
	public GameObject prefab_bonus_collect;
	public GameObject prefab_prize_collect;

	/// <summary>
	/// Holds the live coin banner and the number of coins it has counted;
	/// onCoinCountEffectDestroyed clears both.
	/// </summary>
	private GameObject coin_count_effect;
	private int current_count_effect_count;

	private GameObject bonuscollect_effect;
	private GameObject prizecollect_effect;

	void  Start (){
		if (g_global != null)
			g_scr_global = (Global)g_global.GetComponent (typeof(Global));

		current_count_effect_count = 0;
	}
	
	void  Update (){
	}

	public void  ShowOneCoin (){
		EffectAction script = null;
		if (coin_count_effect != null) {
			// A second normal coin while the banner is still up raises the count to 2, which
			// switches the banner to the double-coin texture.
			current_count_effect_count ++;
			script = (EffectAction)coin_count_effect.GetComponent (typeof(EffectAction));
			script.updateTexture (current_count_effect_count);
		} else {
			current_count_effect_count = 1;
			GameObject oEffect = (GameObject)Instantiate (prefab_one_coin, new Vector3 (0, 0, 100), Quaternion.identity);
			script = (EffectAction)oEffect.GetComponent (typeof(EffectAction));
			script.effectCameraScript = this;
			script.g_global = g_global;

			coin_count_effect = oEffect;
			script.updateTexture (current_count_effect_count);
		}
	}
	
	public void  ShowBonusCollectEffect (CoinType coin_type){
		BonusCollectEffect script = null;
		// While a bonus effect exists, later coin types only update it; first_coin_type is set
		// only when the effect is created.
		if (bonuscollect_effect != null) {
			script = (BonusCollectEffect)bonuscollect_effect.GetComponent (typeof(BonusCollectEffect));
			script.updateTexture(coin_type);
		}
		else{
			GameObject oEffect = (GameObject)Instantiate (prefab_bonus_collect, new Vector3 (0, 0, 100), Quaternion.identity);
			script = (BonusCollectEffect)oEffect.GetComponent (typeof(BonusCollectEffect));
			script.effectCameraScript = this;
			script.g_global = g_global;
			script.first_coin_type = coin_type;

			bonuscollect_effect = oEffect;
		}
	}

	public void  ShowPrizeCollectEffect (CoinType coin_type, PrizeType prize_type, PrizeSubType prize_subtype){
		// Only one prize effect is kept: any existing one is destroyed before the new one is
		// spawned.
		if (prizecollect_effect != null) {
			Destroy(prizecollect_effect);
			prizecollect_effect = null;
		}
		PrizeCollectEffect script = null;
		GameObject oEffect = (GameObject)Instantiate (prefab_prize_collect, new Vector3 (0, 0, 100), Quaternion.identity);
		script = (PrizeCollectEffect)oEffect.GetComponent (typeof(PrizeCollectEffect));
		script.effectCameraScript = this;
		script.effectCamera = this.gameObject.camera;
		script.prize_type = prize_type;
		script.prize_subtype = prize_subtype;
		script.g_global = g_global;

		prizecollect_effect = oEffect;
	}

	public void  ShowLevelup (){
		LevelupAction script = null;
		// Level-up effects are not tracked, so several can be on screen at once.
		GameObject oEffect = (GameObject)Instantiate (prefab_level_up, new Vector3 (0, 0, 100), Quaternion.identity);
		script = (LevelupAction)oEffect.GetComponent (typeof(LevelupAction));
		script.effectCameraScript = this;
		script.effectCamera = this.gameObject.camera;
		script.g_global = g_global;
		script.updateTexture(0);
	}

	public void  onCoinCountEffectDestroyed (){
		coin_count_effect = null;
		current_count_effect_count = 0;
	}

	public void  onLevelupEffectDestroyed ( GameObject  o  ){
	}

	public void  onBonusEffectDestroyed (){
		bonuscollect_effect = null;
	}

	public void  OnPrizeEffectDestroyed ( GameObject  o  ){
		prizecollect_effect = null;

		//every fourth prize opens the spin wheel; otherwise the free version shows a chartboost interstitial
		PrizeCollectEffect script = (PrizeCollectEffect)o.GetComponent (typeof(PrizeCollectEffect));
		// The prize type's integer value indexes the name table passed to the interstitial below.
		int type = (int)script.prize_type;
		Global.prize_collected_count ++;
		// The static counter is incremented before the test, so the 4th, 8th and 12th prizes
		// collected open the spin wheel.
		if (Global.prize_collected_count % 4 == 0) {
			//show spin wheel
			g_scr_global.setGameMode (GameMode.SpinWheel);
		} else {
			if(Global.IsFreeVersion() == true)
				ChartBoostAndroid.showInterstitial(Global.chartboost_names[type]);
		}
	}
}
