/*
 * Tracks the player's level, score, coins and droppable charges, and draws the HUD for them. Awake
 * sets defaults and then overlays saved values. Start builds the five droppable icons and the
 * level, score and regeneration-counter texts, then calls SetLevel to derive the target score.
 * Update runs two timers: one adds a coin at the end of each regeneration period while below the
 * limit, the other refills droppable charges after droppable_meantime idle seconds. IncreaseScore
 * drives levelUp and bonus drops at 30 and 50 points. Coin changes update the coin-shop particle
 * and can leave CoinShopAlert mode.
 */
using UnityEngine;

[System.Serializable]
public class ScoreManager : MonoBehaviour
{
    
    public GameObject g_global;
    
    public Global g_scr_global;
    
    public int current_level;
    
    public int current_score;
    
    public int level_target_score;
    
    /// <summary>
    /// Points needed within the current level. level_target_score is the cumulative total that ends
    /// the level, so a level spans from level_target_score - level_target_number up to
    /// level_target_score.
    /// </summary>
    public int level_target_number;
    
    public int first_level_target_score;
    
    public int first_level_target_number;
    
    public int coin_count;
    
    /// <summary>
    /// Coins the player can spend; saved under available_coins.
    /// </summary>
    public int available_coin_count;
    
    public GUIText text_available_coin;
    
    public GUIText text_score;
    
    public GUIText text_level;
    
    public Font font_score;
    
    public GUIText text_regeration_counter;
    
    public Texture2D texture2d_droppable;
    
    public Texture2D texture2d_undroppable;
    
    public GUITexture texture_score_bg_bar;
    
    public GUITexture texture_score_bar;
    
    public GUITexture texture_level_bg;
    
    public GUITexture texture_level_bonus;
    
    public Rect rc_score_bg_bar;
    
    /// <summary>
    /// Holds the five GUITexture icons built in Start, in left-to-right order;
    /// refreshDropableTextures reads indexes 0..4.
    /// </summary>
    public UnityScript.Lang.Array texture_droppable_counts;
    
    /// <summary>
    /// Length in seconds of the current regeneration period; Update resets it to
    /// Global.param_regeneration_max_counter when a period ends.
    /// </summary>
    public int regeneration_counter;
    
    private float regeneration_start_time;
    
    /// <summary>
    /// Droppable charges. Awake sets it to 5, and saveToPlayerPrefs does not store it.
    /// </summary>
    public int dropable_count;
    
    private float dropable_counter_start_time;
    
    /// <summary>
    /// True while charges are being refilled; Update then counts frames instead of seconds.
    /// </summary>
    private bool dropable_counter_increasing;
    
    /// <summary>
    /// Charges added in the current refill run; the run stops after five.
    /// </summary>
    private int dropable_increase_counter;
    
    /// <summary>
    /// Frame counter within a refill run; a charge is added each time it reaches 4.
    /// </summary>
    private int dropable_increase_meantime;
    
    [System.NonSerialized()]
    public static float droppable_meantime = 3;
    
    public float shake_threshold;
    
    /// <summary>
    /// decreaseShakeProgress lowers this value in steps of hundreds.
    /// </summary>
    public float current_shake_progress;
    
    public ScoreManager() {
        this.shake_threshold = 300;
    }
    
    public virtual void saveToPlayerPrefs() {
        Debug.Log("+++++Saving score manager prefs++++");
        MyPlayerPrefs.SetInt("level", this.current_level);
        MyPlayerPrefs.SetInt("score", this.current_score);
        MyPlayerPrefs.SetInt("available_coins", this.available_coin_count);
    }
    
    public virtual void loadFromPlayerPrefs() {
        // Starting from the initial coin count means the early return below, for unsaved data,
        // still leaves a usable value.
        this.available_coin_count = global::Global.initial_available_coin_count;
        Debug.Log("+++++Loading score manager prefs++++");
        int level = MyPlayerPrefs.GetInt("level");
        // A stored level of 0 is treated as no save at all, so score and coins are not read.
        if((level == 0)) {
            Debug.Log("Level is not saved");
            return;
        }
        Debug.Log(("ScoreManager loaded level = " + level));
        this.current_level = level;
        this.current_score = MyPlayerPrefs.GetInt("score");
        this.available_coin_count = MyPlayerPrefs.GetInt("available_coins");
        // A saved count of 0 cannot be told apart from a missing one, so it falls back to the
        // initial count.
        if((this.available_coin_count == 0)) {
            this.available_coin_count = global::Global.initial_available_coin_count;
        }
    }
    
    public virtual void Awake() {
        if((g_global != null)) {
            this.g_scr_global = g_global.GetComponent<Global>();
        }
        this.first_level_target_score = global::Global.first_level_target_score;
        this.first_level_target_number = global::Global.first_level_target_number;
        this.current_score = 0;
        this.available_coin_count = global::Global.initial_available_coin_count;
        this.regeneration_counter = global::Global.param_regeneration_max_counter;
        this.regeneration_start_time = Time.time;
        this.dropable_count = 5;
        this.dropable_counter_start_time = Time.time;
        this.current_level = 1;
        // Loading comes last so that saved values override the defaults set just above.
        this.loadFromPlayerPrefs();
    }
    
    public virtual void Start() {
        // The regeneration timer is reset again here, so time spent between Awake and Start is not
        // counted.
        this.regeneration_counter = global::Global.param_regeneration_max_counter;
        this.regeneration_start_time = Time.time;
        this.text_available_coin.material.color = Color.black;
        this.text_available_coin.fontSize = (int)Global.posx(50);
        this.text_available_coin.text = this.available_coin_count.ToString();
        global::Global.SetTextPosition(this.text_available_coin, new Vector2(Global.posx(695), Global.posx(79)));
        this.rc_score_bg_bar = new Rect(Global.posx(284), Global.posx(116), Global.posx(202), Global.posx(30.5f));
        global::Global.SetTextureRect(this.texture_score_bg_bar, this.rc_score_bg_bar);
        Rect rc = this.rc_score_bg_bar;
        rc.width = 0;
        global::Global.SetTextureRect(this.texture_score_bar, rc);
        float pos_x = 0;
        float pos_y = Global.posx(75);
        float w = Global.posx(34.5f);
        float h = Global.posx(31);
        float ep = Global.posx(4);
        // Centres the row of five icons: the total width is five icons plus four gaps. In posx
        // units that is 5 × 34.5 + 4 × 4 = 188.5, so the first icon starts at half of what remains
        // of s_width.
        pos_x = ((Global.s_width - ((w * 5) + (ep * 4))) / 2);
        this.texture_droppable_counts = new UnityScript.Lang.Array();
        {
            int i = 0;
            while((i < 5)) {
                GameObject go = new GameObject();
                go.layer = LayerMask.NameToLayer("MenuLayer");
                go.transform.position = new Vector3(0.5f, 0.5f, 50);
                go.transform.localScale = new Vector3(0, 0, 0);
                GUITexture texture = ((GUITexture)(go.AddComponent(typeof(GUITexture))));
                texture.texture = this.texture2d_undroppable;
                global::Global.SetTextureRect(texture, new Rect(pos_x, pos_y, w, h));
                this.texture_droppable_counts.Add(texture);
                pos_x = (pos_x + (w + ep));
                i++;
            }
        }
        {
            // The icons must exist before this call, because refreshDropableTextures indexes all
            // five.
            this.refreshDropableTextures();
            GameObject go = new GameObject("CurrentLevel");
            go.layer = LayerMask.NameToLayer("MenuLayer");
            Vector3 pos_level = go.transform.position;
            pos_level.z = 200;
            go.transform.position = pos_level;
            this.text_level = ((GUIText)(go.AddComponent(typeof(GUIText))));
            this.text_level.font = this.font_score;
            this.text_level.material.color = new Color(0, 0, 0, 1);
            this.text_level.text = "1";
            this.text_level.anchor = TextAnchor.MiddleCenter;
            this.text_level.fontSize = (int)global::Global.posx(25);
            global::Global.SetTextPosition(this.text_level, new Vector2(global::Global.posx(267), global::Global.posx(127)));
            Rect rc_level = new Rect(Global.posx(231.5f), Global.posx(95), Global.posx(72), Global.posx(66));
            global::Global.SetTextureRect(this.texture_level_bg, rc_level);
            global::Global.SetTextureRect(this.texture_level_bonus, new Rect(Global.posx(476), Global.posx(93), Global.posx(72), Global.posx(72)));
            go = new GameObject("Score");
            go.layer = LayerMask.NameToLayer("MenuLayer");
            Vector3 pos_score = go.transform.position;
            pos_score.z = 105;
            go.transform.position = pos_score;
            this.text_score = ((GUIText)(go.AddComponent(typeof(GUIText))));
            this.text_score.font = this.font_score;
            this.text_score.alignment = TextAlignment.Center;
            this.text_score.anchor = TextAnchor.MiddleCenter;
            this.text_score.material.color = new Color(0, 0, 0, 1);
            this.text_score.fontSize = (int)global::Global.posx(25);
            this.text_score.text = ((this.current_score.ToString() + "/") + this.level_target_score.ToString());
            global::Global.SetTextPosition(this.text_score, new Vector2((global::Global.s_width / 2), global::Global.posx(130)));
            Rect rc_text = global::Global.GetTextRect(this.text_score);
            go = new GameObject("RegenerationCounter");
            go.layer = LayerMask.NameToLayer("MenuLayer");
            Vector3 pos_counter = go.transform.position;
            pos_counter.z = 105;
            go.transform.position = pos_counter;
            this.text_regeration_counter = ((GUIText)(go.AddComponent(typeof(GUIText))));
            this.text_regeration_counter.font = this.font_score;
            this.text_regeration_counter.alignment = TextAlignment.Center;
            this.text_regeration_counter.anchor = TextAnchor.MiddleCenter;
            this.text_regeration_counter.material.color = new Color(0, 0, 0, 1);
            this.text_regeration_counter.fontSize = (int)global::Global.posx(35);
            this.text_regeration_counter.text = "4";
            global::Global.SetTextPosition(this.text_regeration_counter, new Vector2(Global.posx(744), Global.posx(34)));
            // SetLevel writes to text_score and text_level, so it is called only after both texts
            // exist. It also recomputes the target score from the loaded level.
            this.SetLevel(this.current_level);
            this.refreshCoinshopParticle();
        }
    }
    
    public virtual void Update() {
        // rest_count is the period length minus the whole seconds since the period began. For
        // example, with a 10-second period and 3.7 s elapsed, ct = 3 and the counter shows 7.
        float current_time = (Time.time - this.regeneration_start_time);
        int ct = ((int)(current_time));
        int rest_count = (this.regeneration_counter - ct);
        // When a period ends, the timer restarts whether or not a coin is added. A coin is added
        // only while the count is below param_coin_regeneration_limit, and the call with
        // ignore_limit false also caps the count at that limit.
        if((rest_count <= 0)) {
            this.regeneration_counter = global::Global.param_regeneration_max_counter;
            this.regeneration_start_time = Time.time;
            if((this.available_coin_count < global::Global.param_coin_regeneration_limit)) {
                this.IncreaseAvailableCoinCount(1, false);
                this.g_scr_global.PlayEffect(SoundType.Sound_Regeneration, new Vector3(0, 0, 0));
            }
        }
        else {
            if((this.text_regeration_counter != null)) {
                this.text_regeration_counter.text = rest_count.ToString();
            }
        }
        // Refill phase: every fourth frame one charge is added and the icons are redrawn. The run
        // ends after five additions, or once the count reaches 5, in which case it is clamped to
        // 5. Either way the idle timer restarts.
        if(this.dropable_counter_increasing) {
            this.dropable_increase_meantime++;
            if((this.dropable_increase_meantime == 4)) {
                this.dropable_increase_counter++;
                this.dropable_count++;
                this.refreshDropableTextures();
                if((this.dropable_increase_counter >= 5)) {
                    this.dropable_counter_increasing = false;
                    this.dropable_counter_start_time = Time.time;
                }
                else {
                    if((this.dropable_count >= 5)) {
                        this.dropable_count = 5;
                        this.dropable_counter_increasing = false;
                        this.dropable_counter_start_time = Time.time;
                    }
                }
                this.dropable_increase_meantime = 0;
            }
        }
        else {
            // Idle phase: once the whole seconds since the last refill run reach
            // droppable_meantime, a new run starts with its addition counter at zero.
            float dropable_meantime = (Time.time - this.dropable_counter_start_time);
            ct = ((int)(dropable_meantime));
            if((ct >= ScoreManager.droppable_meantime)) {
                this.dropable_counter_increasing = true;
                this.dropable_increase_counter = 0;
            }
        }
    }
    
    public virtual void OnGlobalParameterChanged() {
    }
    
    public virtual void IncreaseScore(int s) {
        // Only a negative change at exactly zero score is refused; a zero change is also ignored.
        if(((this.current_score == 0) && (s < 0))) {
            Debug.Log(" Current score is 0");
            return ;
        }
        if((s == 0)) {
            Debug.Log("Score increase is zero");
            return ;
        }
        int previous_score = this.current_score;
        this.current_score = this.current_score + s;
        // Crossing the cumulative target calls levelUp, which may raise several levels before the
        // text and bar below are redrawn.
        if((this.current_score >= this.level_target_score)) {
            Debug.Log(((("LevelUp!!!!!!!!!!!!! current_score = " + this.current_score) + "    target score = ") + this.level_target_score));
            this.levelUp();
        }
        if((this.text_score != null)) {
            this.text_score.text = ((this.current_score.ToString() + "/") + this.level_target_score.ToString());
        }
        this.refreshScoreBar();
        BonusManager bm = this.g_scr_global.g_scr_bonus_manager;
        // Bonuses fire only on the call that crosses a threshold. Going from 28 to 31 passes 30,
        // so a giant coin is dropped at the bonus manager's giantcoin_pos, a random prize is
        // generated and a random coin is replaced with an XP15 bonus. A later step past 50 only
        // generates another random prize.
        if(((previous_score < 30) && (this.current_score >= 30))) {
            GameObject coin = bm.createCoin(CoinType.GiantCoin, PrizeType.Prize1, PrizeSubType.PrizeSub_1, bm.giantcoin_pos.transform.position, Quaternion.identity);
            this.g_scr_global.addCoin(coin);
            bm.generateRandomPrize(false);
            this.g_scr_global.replaceRandomCoinWithBonus((int)CoinType.XP15);
        }
        if(((previous_score < 50) && (this.current_score >= 50))) {
            bm.generateRandomPrize(false);
        }
        this.g_scr_global.reportScore(this.current_score);
    }
    
    /// <summary>
    /// Returns the change actually applied after capping. For example, with a limit of 30, 28 coins
    /// and s = 5, the count becomes 30 and the result is 2.
    /// </summary>
    public virtual int IncreaseAvailableCoinCount(int s, bool ignore_limit) {
        if(((this.available_coin_count == 0) && (s < 0))) {
            Debug.Log(" Available coin count is 0");
            return 0;
        }
        if((s == 0)) {
            Debug.Log("Zero coin count");
            return 0;
        }
        int previous_coin_count = this.available_coin_count;
        this.available_coin_count = this.available_coin_count + s;
        // With ignore_limit true, the count may exceed param_coin_regeneration_limit.
        if(((ignore_limit == false) && (this.available_coin_count > global::Global.param_coin_regeneration_limit))) {
            this.available_coin_count = global::Global.param_coin_regeneration_limit;
        }
        if((this.text_available_coin != null)) {
            this.text_available_coin.text = this.available_coin_count.ToString();
        }
        this.refreshCoinshopParticle();
        // Having coins while in CoinShopAlert mode returns the game to Playing.
        if(((this.available_coin_count > 0) && this.g_scr_global.g_gamemode == GameMode.CoinShopAlert)) {
            this.g_scr_global.setGameMode(GameMode.Playing);
        }
        return (this.available_coin_count - previous_coin_count);
    }
    
    public virtual void IncreaseDropableCount(int s) {
        // At zero charges the change is not applied, whatever s is, and only the icons are
        // redrawn. Otherwise the new count is floored at 0.
        if((this.dropable_count == 0)) {
            this.refreshDropableTextures();
            return ;
        }
        this.dropable_count = this.dropable_count + s;
        if((this.dropable_count <= 0)) {
            this.dropable_count = 0;
        }
        this.refreshDropableTextures();
    }
    
    public virtual void levelUp() {
        int old_level = this.current_level;
        // Steps up one level at a time until the cumulative target passes the score, so a large
        // gain can skip several levels. Each SetLevel call recomputes the target.
        while ((this.level_target_score <= this.current_score)) {
            this.SetLevel((this.current_level + 1));
        }
        // This message is sent only on the call that moves from below level 2 to level 2 or above.
        if((old_level < 2) && (2 <= this.current_level)) {
            this.g_scr_global.tapjoy_listener.SendMessage("ShowTapjoyAction", null);
        }
        this.g_scr_global.g_scr_effectcamera.ShowLevelup();
        this.g_scr_global.PlayEffect(SoundType.Sound_Levelup, new Vector3(0, 0, 0));
        // The review prompt text includes the new level number.
        string str_review = (("Congratulations! You made it to Level " + this.current_level) + "! Please rate or review Kingdom Coins to give us valuable feedback!");
        EtceteraAndroid.askForReviewNow("App review", str_review, global::Global.IsAmazonOS());
    }
    
    public virtual void SetLevel(int l) {
        this.current_level = l;
        int number = this.first_level_target_number;
        int score = this.first_level_target_score;
        // Each level after the first adds 3 to the per-level span and adds that span to the
        // cumulative target. For example, with first values number 10 and score 10, level 3 gives
        // number 16 and score 10 + 13 + 16 = 39.
        for (int i = 1; (i < this.current_level); i++) {
            number += 3;
            score += number;
        }
        this.level_target_number = number;
        this.level_target_score = score;
        Debug.Log((((("Level target number = " + this.level_target_number) + "     target score = ") + this.level_target_score)));
        this.text_score.text = ((this.current_score.ToString() + "/") + this.level_target_score.ToString());
        this.text_level.text = this.current_level.ToString();
        // Global refreshes its level-dependent parameters on every level change.
        this.g_scr_global.refreshParametersForCurrentLevel(true);
        this.refreshScoreBar();
    }
    
    /// <summary>
    /// Overrides the target without changing level_target_number, so the bar is still scaled by the
    /// level's span.
    /// </summary>
    public virtual void SetLevelTargetScore(int score) {
        this.level_target_score = score;
        this.text_score.text = ((this.current_score.ToString() + "/") + this.level_target_score.ToString());
        Debug.Log(("************Current level target score = " + this.level_target_score));
        this.refreshScoreBar();
    }
    
    public virtual void refreshDropableTextures() {
        GUITexture texture = null;
        {
            int i = 0;
            while((i < 5)) {
                texture = ((GUITexture)(this.texture_droppable_counts[i]));
                // Icons with an index below dropable_count show the droppable image. A count of 2
                // lights icons 0 and 1 and leaves 2..4 undroppable; any count of 5 or more lights
                // all five.
                if((i < this.dropable_count)) {
                    texture.texture = this.texture2d_droppable;
                }
                else {
                    texture.texture = this.texture2d_undroppable;
                }
                i++;
            }
        }
    }
    
    public virtual void refreshScoreBar() {
        Rect rc = this.rc_score_bg_bar;
        float w_full = this.rc_score_bg_bar.width;
        float w_perlevel = this.level_target_number;
        // The bar width is the fraction of the current level's span already scored. With target
        // 39, span 16 and score 31, cur_level_score is 31 - 23 = 8, so the bar fills half of
        // rc_score_bg_bar's width.
        float cur_level_score = (this.current_score - (this.level_target_score - this.level_target_number));
        float w_current = ((w_full * cur_level_score) / w_perlevel);
        rc.width = w_current;
        global::Global.SetTextureRect(this.texture_score_bar, rc);
    }
    
    public virtual void decreaseShakeProgress() {
        // Drops the progress to the hundred below its current hundred: 350 becomes 200, 250
        // becomes 100, and anything under 200 becomes 0.
        int progress = ((int)(this.current_shake_progress));
        int hundreds = (progress / 100);
        if((hundreds <= 1)) {
            this.current_shake_progress = 0;
        }
        else {
            hundreds--;
            hundreds = (100 * hundreds);
            this.current_shake_progress = hundreds;
        }
    }
    
    public virtual void refreshCoinshopParticle() {
        // The coin-shop particle is enabled exactly when the available coin count is zero or less.
        this.g_scr_global.coinshop_particle_enabled = (this.available_coin_count <= 0);
        this.g_scr_global.refreshCoinshopParticleState();
    }
}
