/*
 * Draws and drives the help screen and its coin-key sub-screen. Start lays out the backgrounds and
 * a vertical stack of buttons, and which buttons appear depends on the platform. Update passes a
 * mouse press or the first touch to processMousePoint, which hit-tests the buttons and then
 * changes g_scr_global's game mode, posts the score to Facebook, opens an ad or leaderboard
 * overlay, or toggles notifications. refreshMask chooses the layer the camera draws for each mode.
 * The notification button's texture is reset on Start, on OnEnable and after each toggle, so it
 * follows Global's stored setting.
 */
using UnityEngine;

[System.Serializable]
public class HelpCamera : MonoBehaviour {
	public GameObject	g_global;
	public Global		g_scr_global;

	public GUITexture	texture_help_bg;
	public GUITexture	texture_help_bg_top;
	public GUITexture	texture_help_btn_continue;
	public GUITexture	texture_help_btn_coinkey;
	public GUITexture	texture_help_btn_facebook;
	public GUITexture	texture_help_btn_moregames;
	public GUITexture	texture_help_btn_gamecenter;
	public GUITexture	texture_help_btn_notification;
	public Texture		texture_notification_on;
	public Texture		texture_notification_off;

	public GUITexture	texture_coinkey_bg;
	public GUITexture	texture_coinkey_bg_top;
	public GUITexture	texture_coinkey_btn_continue;

	// Use this for initialization
	public virtual void Start () 
	{
		if ( g_global != null )
			g_scr_global = (Global)g_global.GetComponent(typeof(Global));

		// Buttons stack downward from y, and each visible button moves y on by dy. A hidden button
		// gets zero width and height at the current y and leaves y where it is. On iOS, for
		// example, coin key, Facebook, more games, leaderboard and notification sit at y, y+dy,
		// y+2dy, y+3dy and y+4dy. On Android the Facebook slot is skipped, so more games moves up
		// to y+dy.
		float	y = Global.posy(295);
		float	dy = Global.posy(120);
		if (Global.IsOSX())
			dy = Global.posy(150);
		Global.SetTextureRect( texture_help_bg, new Rect(0, 0, Global.s_width, Global.s_height) );
		Global.SetTextureRect( texture_help_bg_top, new Rect(0, 0, Global.s_width, Global.posx(218)) );
		Global.SetTextureRect( texture_help_btn_coinkey, new Rect(Global.posx(211), y, Global.posx(349), Global.posx(112)) );
		y += dy;
		if ( Global.IsIOS() || Global.IsOSX() ) {
			Global.SetTextureRect( texture_help_btn_facebook, new Rect(Global.posx(211), y, Global.posx(349), Global.posx(112)) );
			y += dy;
		}
		else {
			// Only the Facebook button is also disabled; the other hidden buttons keep their
			// enabled flag and are just shrunk to zero size.
			texture_help_btn_facebook.enabled = false;
			Global.SetTextureRect( texture_help_btn_facebook, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );
		}

		if ( Global.IsOSX() == false )
		{
			Global.SetTextureRect( texture_help_btn_moregames, new Rect(Global.posx(211), y, Global.posx(349), Global.posx(112)) );
			y += dy;
		}
		else
			Global.SetTextureRect( texture_help_btn_moregames, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );

		// Non-Android builds show the leaderboard button except on OSX, and show the notification
		// button only on iOS; Android builds shrink both to zero size.
		if ( Global.IsAndroid() == false ) {
			if ( Global.IsOSX() )
				Global.SetTextureRect( texture_help_btn_gamecenter, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );
			else {
				Global.SetTextureRect( texture_help_btn_gamecenter, new Rect(Global.posx(211), y, Global.posx(349), Global.posx(112)) );
				y += dy;
			}

			if ( Global.IsIOS() )
				Global.SetTextureRect( texture_help_btn_notification, new Rect(Global.posx(211), y, Global.posx(349), Global.posx(112)) );
			else
				Global.SetTextureRect( texture_help_btn_notification, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );
		}
		else
		{
			if ( Global.IsAmazonOS() )
				Global.SetTextureRect( texture_help_btn_gamecenter, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );
			else
				Global.SetTextureRect( texture_help_btn_gamecenter, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );

			Global.SetTextureRect( texture_help_btn_notification, new Rect(Global.posx(211), y, Global.posx(0), Global.posx(0)) );
		}

		Global.SetTextureRect( texture_help_btn_continue, new Rect(Global.posx(6), Global.posy(60), Global.posx(134.5f), Global.posx(111.5f))
		);

		Global.SetTextureRect( texture_coinkey_bg, new Rect(0, 0, Global.s_width, Global.s_height) );
		Global.SetTextureRect( texture_coinkey_bg_top, new Rect(0, 0, Global.s_width, Global.posx(222)) );
		Global.SetTextureRect( texture_coinkey_btn_continue, new Rect(Global.posx(6), Global.posy(60), Global.posx(134.5f), Global.posx(111.5f)) );

		// Both Start and OnEnable refresh the icon, so it is right when the screen first appears
		// and again each time the component is re-enabled.
		refreshNotifcationTexture();
	}

	public virtual void OnEnable()
	{
		refreshNotifcationTexture();
	}

	/// <summary>
	/// Callback handed to Facebook.instance.postMessage. A non-null error string means the post
	/// failed; otherwise the result is logged and a success alert is shown.
	/// </summary>
	public virtual void completionHandler( string error, object result )
	{
		if( error != null ) {
			Debug.LogError( error );
			EtceteraAndroid.showAlert( "Error", "Facebook posting is not completed.", "OK" );
		}
		else {
			ResultLogger.logObject( result );
			Debug.Log (result.ToString ());
			EtceteraAndroid.showAlert( "Facebook posting", "Facebook posting is completed successfully.", "OK" );
		}
	}

	public virtual void facebookLogin()
	{
		Debug.Log("MYLOG : Facebook login success");
		int score = g_scr_global.g_scr_score_manager.current_score;
		int	level = g_scr_global.g_scr_score_manager.current_level;
		string text = "My current score on KingdomCoins is " + score + " in level " + level;

		// Detaches both handlers that processMousePoint attached before calling
		// FacebookAndroid.login, so this attempt's subscription does not fire again on a later
		// session event.
		FacebookManager.sessionOpenedEvent -= facebookLogin;
		FacebookManager.loginFailedEvent -= facebookLoginFailed;

		// Even after the session-opened event, nothing is posted unless the session reports valid;
		// publish permissions are then requested before the same score text is posted.
		if ( FacebookAndroid.isSessionValid() == false )
			return;

		string[] permissions = new string[] {"publish_actions", "manage_friendlists" };
		FacebookAndroid.reauthorizeWithPublishPermissions( permissions, FacebookSessionDefaultAudience.Everyone);
		Facebook.instance.postMessage( text, completionHandler );
	}

	public virtual void facebookLoginFailed( string error )
	{
		Debug.Log( "MYLOG : Facebook login failed: " + error);

		FacebookManager.sessionOpenedEvent -= facebookLogin;
		FacebookManager.loginFailedEvent -= facebookLoginFailed;
	}

	public virtual void processMousePoint( Vector3 mouse_pos )
	{
		if ( camera.enabled == false )
			return;

		Vector2 vPoint = Global.ScreenPointToView( mouse_pos );

		// Only the page named by g_scr_global.g_gamemode is hit-tested. In HelpPage mode the
		// else-if chain lets only the first button containing the point act.
		if ( g_scr_global.g_gamemode == GameMode.HelpPage )
		{
			if ( Global.TextureContainsViewPoint( texture_help_btn_continue, vPoint ) ) {
				// Recording the time lets MenuCamera.processMousePoint ignore its prize button for
				// 0.5 s after this tap returns the game to Playing.
				Global.last_back_button_time = Time.time;
				g_scr_global.setGameMode ( GameMode.Playing );
			}
			else if ( Global.TextureContainsViewPoint( texture_help_btn_coinkey, vPoint ) )
				g_scr_global.setGameMode ( GameMode.CoinKey );
			else if ( Global.TextureContainsViewPoint( texture_help_btn_facebook, vPoint ) ) {
				int score = g_scr_global.g_scr_score_manager.current_score;
				int	level = g_scr_global.g_scr_score_manager.current_level;
				string text = "My current score on KingdomCoins is " + score + " in level " + level;

				// With a valid session the score is posted at once. Otherwise the post waits for
				// facebookLogin, which runs when FacebookManager reports the session opened.
				bool loggedInSuccess = FacebookAndroid.isSessionValid();
				
				if ( loggedInSuccess )
				{
					Facebook.instance.postMessage( text, completionHandler );
				}
				else
				{
					FacebookManager.sessionOpenedEvent += facebookLogin;
					FacebookManager.loginFailedEvent += facebookLoginFailed;
					
					FacebookAndroid.login();
				}
			}
			else if ( Global.TextureContainsViewPoint( texture_help_btn_moregames, vPoint ) )
				ChartBoostAndroid.showMoreApps();
			else if ( Global.TextureContainsViewPoint( texture_help_btn_gamecenter, vPoint ) ) {
				// The leaderboard overlay opens only on Amazon builds; on other platforms a tap
				// here does nothing.
				if ( Global.IsAmazonOS() )
					GameCircle.showLeaderboardsOverlay();
			}
			else if ( Global.TextureContainsViewPoint( texture_help_btn_notification, vPoint ) ) {
				Global.ToggleDisableNotification();
				refreshNotifcationTexture();
			}
		}
		else if ( g_scr_global.g_gamemode == GameMode.CoinKey )
		{
			if ( Global.TextureContainsViewPoint( texture_coinkey_btn_continue, vPoint ) )
				g_scr_global.setGameMode ( GameMode.HelpPage );
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		// A mouse press takes priority over touches in the same frame. For touches only the Began
		// phase of the first touch counts, so a held finger fires once.
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			Vector3	mouse_pos = Input.mousePosition;
			processMousePoint( mouse_pos );
		}
		else if ( Input.touches.Length > 0 )
		{
			Touch 	touch = Input.touches[0];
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

	/// <summary>
	/// Sets the camera to draw a single layer: CoinKey mode shows the CoinKey layer and HelpPage
	/// mode shows the Help layer. For example, a layer number of 9 gives a mask of 512. Any other
	/// mode leaves the current mask unchanged.
	/// </summary>
	public virtual void refreshMask( GameMode g )
	{
		int	layer_number = 0;

		if ( g == GameMode.CoinKey )
		{
			layer_number = LayerMask.NameToLayer("CoinKey");
			camera.cullingMask = 1 << layer_number;
		}
		else if ( g == GameMode.HelpPage )
		{
			layer_number = LayerMask.NameToLayer("Help");
			camera.cullingMask = 1 << layer_number;
		}
	}

	public virtual void refreshNotifcationTexture()
	{
		bool notification_off = Global.IsNotificationDisabled();

		texture_help_btn_notification.texture = (notification_off ? texture_notification_off : texture_notification_on);
	}
}
