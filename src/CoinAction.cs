/*
 * Drives a single coin through its life: Start looks up the score and effect scripts through the
 * Global object, may swap the coin for a bonus coin, and plays a spawn sound for giant and prize
 * coins. Update grows the coin after startScaling is called. OnCollisionEnter acts on the name of
 * what was hit: a collector credits coins and score and shows a collect effect, a fail collector
 * just removes the coin, and any other contact by a giant coin shakes the main bet once. The
 * public methods let other scripts toggle particles, sound and giant handling, or strip the coin's
 * physics.
 */
using UnityEngine;

[System.Serializable]
public class CoinAction : MonoBehaviour {
	public GameObject g_global;
	public Global g_scr_global;

	private bool collision_detected;
	private ScoreManager sm_script;
	private EffectCameraScript effect_script;
	private bool increasing;
	private bool downing = true;
	/// <summary>
	/// Makes the giant-coin shake fire on the first qualifying contact only; enableGiantProcessed
	/// can set or clear it from outside.
	/// </summary>
	private bool collision_already_processed;
	private bool sound_played;
	private bool sound_enabled = true;

	public CoinType coin_type;

	public PrizeType prize_type;
	public PrizeSubType prize_subtype;
	public bool able_to_replace_with_bonus;

	void  Awake (){
		collision_detected = false;
	}

	
	void  Start (){
		if (g_global != null) {
			g_scr_global = (Global)g_global.GetComponent (typeof(Global));
			// sm_script and effect_script are only assigned when g_global is set, and the collect
			// path in OnCollisionEnter relies on both.
			sm_script = g_scr_global.g_scr_score_manager;
			effect_script = g_scr_global.g_scr_effectcamera;
		}

		if (able_to_replace_with_bonus == true) {
			if(Global.param_newcoin_to_silver_rate > 0){
				// Float Random.Range includes both ends, so a rate of 1 replaces every eligible
				// coin and a rate of 0.25 replaces roughly a quarter of them.
				float d = Random.Range(0, 1.0f);
				if(d <= Global.param_newcoin_to_silver_rate) //replace new coin with silver coin
					g_scr_global.replaceCoinWithBonus(gameObject, CoinType.BonusCoin1);
			}
		}

		if (coin_type == CoinType.GiantCoin && sound_enabled == true && g_scr_global != null) {
			g_scr_global.PlayEffect(SoundType.Sound_GiantActivated, transform.position);
		}

		if (coin_type == CoinType.CoinPrize && sound_enabled == true && g_scr_global != null) {
			g_scr_global.PlayEffect(SoundType.Sound_PrizeGenerated, transform.position);
		}
	}
	
	void  FixedUpdate (){
		if(downing == true){
		}
	}
	
	void  Update (){
		// From the 0.1 set by startScaling, x and y go 0.3, 0.5, 0.7, 0.9, 1.1, 1.3 and are then
		// clamped to 1.2, so growth takes about six frames; z is left alone.
		if (increasing == true) {
			Vector3 scale = gameObject.transform.localScale;
			scale.x = scale.x + 0.2f;
			scale.y = scale.y + 0.2f;
			gameObject.transform.localScale = scale;
			if(gameObject.transform.localScale.x >= 1.2f){
				increasing = false;
				scale = gameObject.transform.localScale;
				scale.x = 1.2f;
				scale.y = 1.2f;
				gameObject.transform.localScale = scale;
			}
		}
	}

	void  OnCollisionEnter ( Collision coll  ){
		downing = false;

		// The impact sound plays once, on the first collision of any kind, before the collector
		// check, so a coin that lands straight on a collector still makes it.
		if(sound_played == false && sound_enabled == true && g_scr_global != null)
		{
			SoundType sound_type = g_scr_global.GetSoundTypeOfCoin(coin_type);
			g_scr_global.PlayEffect(sound_type, transform.position);
			sound_played = true;
		}

		// The fail collector's name does not contain this text, so the two collector branches
		// cannot both match.
		if (coll.gameObject.name.Contains ("Receivecoin_Bet")) {
			// A coin is collected once, even if it touches the collector again before it is gone.
			if (collision_detected == true)
				return;
			collision_detected = true;

			int available_coin_count = 0;
			int score = 0;
			SoundType sound_type = SoundType.Sound_CoinCollected;

			// Normal, wall, shower and giant-bonus coins give 1 coin and 1 point, BonusCoin1 gives
			// 1 and 2, XP15, XP30 and XP50 give 1 coin plus 15, 30 or 50 points with the XP sound,
			// a prize gives nothing but its own sound, and any other type gives 1 and 1 with no
			// sound.
			if(coin_type == CoinType.Normal){
				available_coin_count = 1;
				score = 1;
			}
			else if(coin_type == CoinType.BonusCoin1){
				available_coin_count = 1;
				score = 2;
			}
			else if(coin_type == CoinType.CoinWall){
				available_coin_count = 1;
				score = 1;
			}
			else if(coin_type == CoinType.CoinShower){
				available_coin_count = 1;
				score = 1;
			}
			else if(coin_type == CoinType.BonusCoinGiant){
				available_coin_count = 1;
				score = 1;
			}
			else if(coin_type == CoinType.XP15){
				available_coin_count = 1;
				score = 15;
				sound_type = SoundType.Sound_BonusXPCollected;
			}
			else if(coin_type == CoinType.XP30){
				available_coin_count = 1;
				score = 30;
				sound_type = SoundType.Sound_BonusXPCollected;
			}
			else if(coin_type == CoinType.XP50){
				available_coin_count = 1;
				score = 50;
				sound_type = SoundType.Sound_BonusXPCollected;
			}
			else if(coin_type == CoinType.CoinPrize){
				available_coin_count = 0;
				score = 0;
				sound_type = SoundType.Sound_PrizeCollected;
			}
			else{
				available_coin_count = 1;
				score = 1;
				sound_type = SoundType.Sound_None;
			}

			// Only normal coins feed the counting banner; prizes get their own effect and every
			// other type goes to the bonus effect.
			if(coin_type == CoinType.Normal)
				effect_script.ShowOneCoin();
			else if(coin_type == CoinType.CoinPrize)
				effect_script.ShowPrizeCollectEffect(coin_type, prize_type, prize_subtype);
			else
				effect_script.ShowBonusCollectEffect(coin_type);

			g_scr_global.removeCoin(gameObject);
			g_scr_global.g_scr_bonus_manager.onBonusItemCollected(this);

			// Destroy only takes effect later, so the scoring and sound calls below still run and
			// read this coin's position.
			Destroy(gameObject, 0.1f);

			sm_script.IncreaseAvailableCoinCount(available_coin_count, true);
			sm_script.IncreaseScore(score);

			g_scr_global.PlayEffect(sound_type, transform.position);
		}
		else if(coll.gameObject.name.Contains ("ReceiveFailedcoin_Bet"))
		{
			g_scr_global.removeCoin(gameObject);
			Destroy(gameObject);
		}
		else if ((coin_type == CoinType.GiantCoin) && collision_already_processed == false) {
			collision_already_processed = true;
			Debug.Log("Giant coin collistion detected");
			g_scr_global.vibrateMainBetForGiantCoin();
		}
	}

	/// <summary>
	/// Starts the grow animation that Update carries out, from 0.1 up to 1.2 on x and y.
	/// </summary>
	public void  startScaling (){
		Vector3 scale = gameObject.transform.localScale;
		scale.x = 0.1f;
		scale.y = 0.1f;
		gameObject.transform.localScale = scale;
		increasing = true;
	}

	public void OnGlobalParameterChanged(){
	}

	/// <summary>
	/// Switches emission for whichever of the two named child particle systems exist; a missing
	/// child is skipped.
	/// </summary>
	public void enableParticle(bool b){
		Transform t = transform.Find ("BonusParticle");
		if (t != null) {
			GameObject o = t.gameObject;
			o.particleSystem.enableEmission = b;
		}

		t = transform.Find ("PrizeParticle");
		if (t != null) {
			GameObject o = t.gameObject;
			o.particleSystem.enableEmission = b;
		}
	}

	public void enableSound(bool b){
		// Turning sound off also destroys the object's AudioSource; turning it back on only sets
		// the flag.
		if (b == false && gameObject.audio != null) {
			Destroy(gameObject.audio);
		}
		sound_enabled = b;
	}

	public void enableGiantProcessed(bool b){
		collision_already_processed = b;
	}

	/// <summary>
	/// Removes the physics components and then this script, so no collision handling runs for the
	/// coin afterwards.
	/// </summary>
	public void removeRigidAndCollider(){
		Destroy (gameObject.rigidbody);
		Destroy (gameObject.collider);
		Destroy (this);
	}
}
