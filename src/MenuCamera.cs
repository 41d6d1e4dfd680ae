/*
 * Runs the main play-screen overlay. Start places the background, the shop, prize, help, free-coin
 * and free-game buttons, the coin display, and the shake button with its vertical progress bar,
 * and it positions two particle effects over buttons. Each frame, Update refills the
 * ScoreManager's shake progress, redraws the bar and routes a mouse press or first-touch Began to
 * processMousePoint, which acts only in Playing mode. The bar height and the shake particle's
 * emission both come from that shared progress value.
 */
using UnityEngine;

[System.Serializable]
public class MenuCamera : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;
	public GUITexture	texture_shake;

	public GameObject	score_manager;
	public GUITexture	texture_shake_bg;
	public GUITexture	texture_shake_progress;
	public GameObject	particle_shake;
	private Rect		rect_shake;
	private Rect		rect_fullshake_progress;

	// Score GUI
	public GUITexture	texture_score_bar;
	public GUITexture	texture_score_bg_bar;

	private ScoreManager	g_scr_scoremanager;

	public GUITexture	texture_bg_play;
	public GUITexture	texture_btn_coinshop;
	public GUITexture	texture_btn_freecoins;
	public GUITexture	texture_btn_prize;
	public GUITexture	texture_btn_special;
	public GUITexture	texture_shake_splitter;
	public GUITexture	texture_btn_sound;
	public Texture		texture_sound_on;
	public Texture		texture_sound_off;

	public GUITexture	texture_coin_bg;
	public GUITexture	texture_btn_freegames;
	public GUITexture	texture_btn_coinplus;
	// Use this for initialization
	public virtual void Start () {
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));
		// g_scr_global must be non-null here, either set in the inspector or found on g_global,
		// because this line reads its score manager.
		g_scr_scoremanager = g_scr_global.g_scr_score_manager;

		Global.SetTextureRect( texture_bg_play, new Rect(0, 0, Global.posx(768), Global.posx(429)) );
		Rect rect_coinshop = new Rect(Global.posx(625), Global.posx(192), Global.posx(134), Global.posx(153));
		Global.SetTextureRect( texture_btn_coinshop, rect_coinshop );
		// processMousePoint checks enabled before hit-testing the sound button, so sound taps are
		// ignored while the button stays disabled.
		texture_btn_sound.enabled = false;
		if ( Global.IsOSX() ) {
			texture_btn_freecoins.enabled = false;
			texture_btn_freegames.enabled = false;
			Global.SetTextureRect( texture_btn_freecoins, new Rect(Global.posx(624), Global.posx(366), Global.posx(0), Global.posx(0)) );
			Global.SetTextureRect( texture_btn_freegames, new Rect(Global.posx(646), Global.posx(408), Global.posx(0), Global.posx(0)) );
		}
		else {
			// iOS and non-Amazon Android builds show both free buttons. Other non-OSX builds hide
			// free coins and move free games up into its slot at posx(366); OSX shrinks both
			// buttons to zero size.
			if ( (Global.IsIOS() || (Global.IsAndroid() && Global.IsAmazonOS() == false))) {
				Global.SetTextureRect( texture_btn_freecoins, new Rect(Global.posx(624), Global.posx(366), Global.posx(130), Global.posx(130)) );
				Global.SetTextureRect( texture_btn_freegames, new Rect(Global.posx(633), Global.posx(527), Global.posx(113), Global.posx(119)) );
			}
			else {
				texture_btn_freecoins.enabled = false;
				Global.SetTextureRect( texture_btn_freecoins, new Rect(Global.posx(624), Global.posx(366), Global.posx(0), Global.posx(0)) );
				Global.SetTextureRect( texture_btn_freegames, new Rect(Global.posx(633), Global.posx(366), Global.posx(113), Global.posx(119)) );
			}
		}
		Global.SetTextureRect( texture_btn_prize, new Rect(Global.posx(8), Global.posx(0), Global.posx(162), Global.posx(175)) );
		Global.SetTextureRect( texture_btn_special, new Rect(Global.posx(20), Global.posx(237), Global.posx(92), Global.posx(99)) );
		Global.SetTextureRect( texture_shake_splitter, new Rect(Global.posx(62), Global.posx(501), Global.posx(17), Global.posx(44)) );

		Global.SetTextureRect( texture_coin_bg, new Rect(Global.posx(596), Global.posx(0), Global.posx(172), Global.posx(170)) );
		Global.SetTextureRect( texture_btn_coinplus, new Rect(Global.posx(593), Global.posx(54), Global.posx(50), Global.posx(50)) );

		rect_shake = new Rect(Global.posx(29), Global.posx(366), Global.posx(83), Global.posx(100));
		Global.SetTextureRect( texture_shake, rect_shake );

		// GUI rects measure y from the top and ScreenToWorldPoint measures from the bottom, so the
		// point is flipped with s_height. It sits at the button's horizontal centre, three
		// quarters of the way down. With posx as identity and s_height 1024, 366+75 = 441 gives a
		// screen y of 583.
		Vector3 v = camera.ScreenToWorldPoint(new Vector3(rect_shake.x+rect_shake.width/2, Global.s_height-(rect_shake.y+rect_shake.height*3/4), 1));
		particle_shake.transform.position = v;

		// for coinshop_anim_particle
		v = g_scr_global.g_camera_menu.ScreenToWorldPoint(new Vector3(rect_coinshop.x+rect_coinshop.width/2, Global.s_height-(rect_coinshop.y+rect_coinshop.height*3/4), 1));
		g_scr_global.g_coinshop_particle.transform.position = v;

		rect_fullshake_progress = new Rect(Global.posx(62), Global.posx(462), Global.posx(18), Global.posx(119));
		Global.SetTextureRect( texture_shake_bg, rect_fullshake_progress );
		Global.SetTextureRect( texture_shake_progress, rect_fullshake_progress );
		updateShakeProgress();

		refreshSoundTexture();
	}

	public virtual void OnPostRender () {
	}



	public virtual void processMousePoint( Vector3 mouse_pos )
	{
		if ( camera.enabled == false )
			return;
		if ( g_scr_global.g_gamemode != GameMode.Playing )
			return;

		Vector2 vPoint = Global.ScreenPointToView( mouse_pos );

		// The prize button is ignored for 0.5 s after Global.last_back_button_time. HelpCamera and
		// MainMenu set that time when their back button returns to Playing, so that same tap
		// cannot also open the prize screen.
		if ( Global.TextureContainsViewPoint( texture_btn_prize, vPoint ) && Time.time > Global.last_back_button_time + 0.5f )
		{
			g_scr_global.setGameMode(GameMode.Prize);
		}
		else if ( Global.TextureContainsViewPoint( texture_btn_coinshop, vPoint ) )
		{
			g_scr_global.setGameMode(GameMode.CoinShop);
		}
		else if ( Global.TextureContainsViewPoint( texture_btn_coinplus, vPoint ) )
		{
			g_scr_global.setGameMode ( GameMode.CoinShop );
		}
		else if ( texture_btn_sound.enabled && Global.TextureContainsViewPoint( texture_btn_sound, vPoint ) ) {
			Global.ToggleMute();
			refreshSoundTexture();
		}
		else {
			// This free-games test is outside the else-if chain, so the free-coins, help and shake
			// tests below still run on the same tap.
			if ( texture_btn_freegames.enabled && Global.TextureContainsViewPoint( texture_btn_freegames, vPoint ) ) {
				if ( Global.IsAmazonOS() )
					ChartBoostAndroid.showMoreApps();
				else
					g_scr_global.g_playhaven_requester_moregame.SendMessage("RequestPlayHavenContent");
			}

			if ( Global.TextureContainsViewPoint( texture_btn_freecoins, vPoint ) )
			{
				// With Tapjoy version 2, the offer wall opens with a currency ID read by platform
				// from a CSGlobal static whose name starts with tapjoy_currency_. Otherwise,
				// Amazon builds show Chartboost more-apps and other builds send a PlayHaven
				// request.
				if ( Global.IsVersion2Tapjoy() ) {
					string currency = (string)Global.GetStaticValByPlatform(typeof(CSGlobal), "tapjoy_currency_");
					TapjoyPlugin.ShowOffersWithCurrencyID(currency, false);
				}
				else {
					if ( Global.IsAmazonOS() )
						ChartBoostAndroid.showMoreApps();
					else
						g_scr_global.g_playhaven_requester_moregame.SendMessage("RequestPlayHavenContent");
				}
			}
			else if ( Global.TextureContainsViewPoint( texture_btn_special, vPoint ) )
			{
				g_scr_global.setGameMode(GameMode.HelpPage);
			}
			else if ( Global.TextureContainsViewPoint( texture_shake, vPoint ) ) 
			{
				// A shake needs progress of at least 100; decreaseShakeProgress then lowers it and
				// the bar is redrawn at once.
				if ( g_scr_scoremanager.current_shake_progress >= 100 ) {
					g_scr_global.vibrateMainBet();
					g_scr_scoremanager.decreaseShakeProgress();
					updateShakeProgress();
				}
			}
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		// Progress refills by 0.8 per second of frame time, so going from 0 to 100 takes 125 s,
		// and it is capped at shake_threshold.
		g_scr_scoremanager.current_shake_progress += Time.deltaTime * 0.8f;

		if ( g_scr_scoremanager.current_shake_progress > g_scr_scoremanager.shake_threshold )
			g_scr_scoremanager.current_shake_progress = g_scr_scoremanager.shake_threshold;

		updateShakeProgress();

		if ( Input.GetMouseButtonDown( 0 ) )
		{
			Vector3	mouse_pos = Input.mousePosition;
			processMousePoint( mouse_pos );
		}
		else if ( Input.touches.Length > 0 )
		{
			Touch touch = Input.touches[0];
			switch ( touch.phase )
			{
			case TouchPhase.Began:
				processMousePoint( touch.position );
				break;
				
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				return;
			}
		}
	}

	public virtual void updateShakeProgress()
	{
		Rect rect = rect_fullshake_progress;
		// The bar fills from the bottom, with yMin moving up by the progress fraction of the full
		// height. For example, height 119, progress 50 and threshold 100 fill 59.5 up from yMax.
		// shake_threshold must be non-zero.
		rect.yMin = rect.yMax - rect_fullshake_progress.height*g_scr_scoremanager.current_shake_progress/g_scr_scoremanager.shake_threshold;
		Global.SetTextureRect( texture_shake_progress, rect );

		enableShakeParticleWithProgress();
	}

	public virtual void enableShakeParticleWithProgress()
	{
		float	progress = g_scr_scoremanager.current_shake_progress;
		ParticleSystem ps = particle_shake.particleSystem;
		// Emission switches on at a fixed progress of 100, the same value the shake tap requires,
		// not at shake_threshold.
		ps.enableEmission = (progress >= 100);
	}

	public virtual void refreshSoundTexture()
	{
		if ( Global.g_mute )
			texture_btn_sound.texture = texture_sound_off;
		else
			texture_btn_sound.texture = texture_sound_on;
	}
}
