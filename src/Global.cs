/*
 * Holds the game-wide state of a coin board: references to each camera and manager script, tuning
 * values shared as statics, per-platform SDK and store identifiers, and the list of coin objects
 * now on the board. Awake caches the manager scripts, then loads saved state in a fixed order
 * (score manager, prize manager, then this object's coins) and derives the prize-based parameters.
 * Start then places the main camera, starts the SDKs, lays out starting coins if none were
 * restored, and runs the resume logic once. Coins enter and leave g_arr_coins through addCoin and
 * removeCoin, and saveToPlayerPrefs writes them back when the app pauses or the back key quits.
 * Platform-specific values are chosen at run time by joining a base field name with a platform
 * suffix and reading that field by reflection, while setGameMode switches the active cameras and
 * FixedUpdate drives a short shake of the main plate.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;
using System.Reflection;

/// <summary>
/// Awake calls GetComponent on the camera and manager references below with no null checks, so all
/// of them must be assigned in the inspector before the object wakes.
/// </summary>
[Serializable]
public class Global : MonoBehaviour
{
	/// <summary>
	/// Start overwrites this camera's position and rotation with one of the three platform
	/// transforms declared further down.
	/// </summary>
	public Camera g_camera_main;

	public Camera g_camera_effect;

	public Camera g_camera_menu;

	/// <summary>
	/// Awake caches this object's ScoreManager in g_scr_score_manager; the other GameObject and
	/// Camera fields are paired with their g_scr_ script fields in the same way.
	/// </summary>
	public GameObject g_score_manager;

	public Camera g_camera_prize;

	public GameObject g_bonus_manager;

	public GameObject g_prize_manager;

	public GameObject g_camera_mainmenu;

	public Camera g_camera_coinshop;

	public Camera g_camera_welcome;

	public Camera g_camera_help;

	public Camera g_camera_prizebg;

	public Camera g_camera_selection;

	public Camera g_camera_coinshop_alert;

	/// <summary>
	/// Awake replaces the inspector value of this field and g_camera_saleinfo with cameras found by
	/// object name, so those scene objects must keep their names.
	/// </summary>
	public Camera g_camera_spinwheel;

	public Camera g_camera_saleinfo;

	public GameObject g_audio_container;

	public GameObject g_playhaven_requester_ad;

	public GameObject g_playhaven_requester_moregame;

	public GameObject g_coinshop_particle;

	/// <summary>
	/// Only takes effect while the menu camera is enabled; refreshCoinshopParticleState combines
	/// the two before it toggles emission.
	/// </summary>
	public bool coinshop_particle_enabled;

	public GameCenterEventListener g_scr_gamecenter_listner;

	public GameCircleListener g_scr_gamecircle_listener;

	public MenuCamera g_scr_menucamera;

	public EffectCameraScript g_scr_effectcamera;

	public ScoreManager g_scr_score_manager;

	public MainCamera g_scr_maincamera;

	public PrizeCamera g_scr_prizecamera;

	public BonusManager g_scr_bonus_manager;

	public PrizeManager g_scr_prize_manager;

	public MainMenu g_scr_mainmenu;

	public CoinShopCamera g_scr_coinshopcamera;

	public WelcomeCamera g_scr_welcomecamera;

	public HelpCamera g_scr_helpcamera;

	public AudioContainer g_scr_audiocontainer;

	public CoinShopAlertCamera g_scr_coinshopalert;

	public GameMode g_gamemode;

	/// <summary>
	/// Coin objects now on the board, in insertion order. saveToPlayerPrefs uses each coin's
	/// position in this list as its key index, and Awake creates the list before any load calls
	/// addCoin.
	/// </summary>
	public UnityScript.Lang.Array g_arr_coins;

	/// <summary>
	/// Static so every script reads the same flag; SetMute writes it and saveToPlayerPrefs stores
	/// it under "mute".
	/// </summary>
	[NonSerialized]
	public static bool g_mute = false;

	[NonSerialized]
	public static bool g_disable_notification = false;

	/// <summary>
	/// Wall-clock time of the last save. MinValue means nothing was ever saved, and
	/// OnApplicationPause then counts no offline time on a cold start.
	/// </summary>
	[NonSerialized]
	public static DateTime g_paused_time = DateTime.MinValue;

	/// <summary>
	/// Last tap-point total seen; tapjoyGetNewCoins credits only growth above this value.
	/// </summary>
	[NonSerialized]
	public static int g_tapjoy_coins = 0;

	public GameObject g_mainBet;

	public Transform firstline_position;

	public Transform secondline_position;

	public Transform firstprize_transform;

	public Transform firstbonus_transform;

	public GameObject prefab_coin;

	/// <summary>
	/// Spacing for the starting coin grid: x is the gap between columns, and y is used as the z
	/// step between rows.
	/// </summary>
	[NonSerialized]
	public static Vector2 coin_size = new Vector2(2f, 2f);

	/// <summary>
	/// Starts at 30 and is recomputed by refreshParametersForPrize as 30 minus 2 per success of
	/// prize type 0.
	/// </summary>
	[NonSerialized]
	public static int param_regeneration_max_counter = 30;

	/// <summary>
	/// Seconds of absence needed per coin regained on resume; 900 seconds away gives 900 / 300 = 3
	/// coins.
	/// </summary>
	[NonSerialized]
	public static int param_regeneration_max_counter_offline = 300;

	[NonSerialized]
	public static int param_coin_shower_count = 6;

	[NonSerialized]
	public static float param_coinwall_stay_time = 13f;

	/// <summary>
	/// Offline regeneration only runs while the available coin count is below this value;
	/// refreshParametersForPrize sets it to 40 (100 in the paid version) plus successes of prize
	/// type 9.
	/// </summary>
	[NonSerialized]
	public static int param_coin_regeneration_limit = 40;

	/// <summary>
	/// Set from the current level by refreshParametersForCurrentLevel, never lower than 5.
	/// </summary>
	[NonSerialized]
	public static float param_prize_generation_interval = 100f;

	[NonSerialized]
	public static int max_coin_count = 60;

	[NonSerialized]
	public static int max_bonus_count = 5;

	[NonSerialized]
	public static int max_prize_count = 3;

	/// <summary>
	/// These rates and counts stay zero until refreshParametersForPrize fills them from prize
	/// success counts, which Awake does once after loading.
	/// </summary>
	[NonSerialized]
	public static float param_newcoin_to_silver_rate = 0f;

	[NonSerialized]
	public static float param_giant_to_prize_rate = 0f;

	[NonSerialized]
	public static float param_special_coins_prize_to_xp_rate = 0f;

	[NonSerialized]
	public static int param_giant_to_more_coins_count = 0;

	[NonSerialized]
	public static float param_special_to_extra_coins_rate = 0f;

	[NonSerialized]
	public static float param_special_prize_appear_rate = 0f;

	[NonSerialized]
	public static float param_get_side_prize_rate = 0f;

	/// <summary>
	/// Awake raises this from 40 to 100 in the paid version.
	/// </summary>
	[NonSerialized]
	public static int initial_available_coin_count = 40;

	[NonSerialized]
	public static int first_level_target_number = 100;

	[NonSerialized]
	public static int first_level_target_score = 100;

	/// <summary>
	/// Start copies one of these three transforms onto the main camera: iPhone, iPad, Android, or
	/// the iPad one for any other platform.
	/// </summary>
	public Transform transform_iphone_camera;

	public Transform transform_ipad_camera;

	public Transform transform_android_camera;

	/// <summary>
	/// In the free version, Start caches each of these ten names as an interstitial location.
	/// </summary>
	[NonSerialized]
	public static string[] chartboost_names = new string[10]
	{
		"teddy bear prize",
		"cute kitten prize",
		"tiger cub prize",
		"baby panda prize",
		"rainbow fish prize",
		"young dragon prize",
		"brave archer prize",
		"farm donkey prize",
		"little pony prize",
		"blue troll prize"
	};

	[NonSerialized]
	public static string chartboost_reactivation_name = "reactivation";

	/// <summary>
	/// The per-platform values below follow the pattern base name plus platform suffix (iphone,
	/// ipad, android, amazon, amazonhd, osx, with optional _paid), because GetStaticValByPlatform
	/// builds that name and looks the field up by reflection; renaming one breaks that lookup.
	/// </summary>
	[NonSerialized]
	public static string facebook_appid_iphone = "YOUR_FACEBOOK_APP_ID";

	[NonSerialized]
	public static string facebook_secret_iphone = "YOUR_FACEBOOK_APP_SECRET";

	[NonSerialized]
	public static string facebook_appid_ipad = "YOUR_FACEBOOK_APP_ID";

	[NonSerialized]
	public static string facebook_secret_ipad = "YOUR_FACEBOOK_APP_SECRET";

	[NonSerialized]
	public static string facebook_appid_android = "YOUR_FACEBOOK_APP_ID";

	[NonSerialized]
	public static string facebook_secret_android = "YOUR_FACEBOOK_APP_SECRET";

	[NonSerialized]
	public static string facebook_appid_amazon = "YOUR_FACEBOOK_APP_ID";

	[NonSerialized]
	public static string facebook_secret_amazon = "YOUR_FACEBOOK_APP_SECRET";

	[NonSerialized]
	public static string facebook_appid_amazonhd = "YOUR_FACEBOOK_APP_ID";

	[NonSerialized]
	public static string facebook_secret_amozonhd = "YOUR_FACEBOOK_APP_SECRET";

	[NonSerialized]
	public static string playhaven_appid_iphone = "YOUR_PLAYHAVEN_TOKEN_IPHONE";

	[NonSerialized]
	public static string playhaven_signature_iphone = "YOUR_PLAYHAVEN_SECRET_IPHONE";

	[NonSerialized]
	public static string playhaven_appid_ipad = "YOUR_PLAYHAVEN_TOKEN_IPAD";

	[NonSerialized]
	public static string playhaven_signature_ipad = "YOUR_PLAYHAVEN_SECRET_IPAD";

	[NonSerialized]
	public static string playhaven_appid_android = "YOUR_PLAYHAVEN_TOKEN_ANDROID";

	[NonSerialized]
	public static string playhaven_signature_android = "YOUR_PLAYHAVEN_SECRET_ANDROID";

	[NonSerialized]
	public static string chartboost_appid_iphone = "YOUR_CHARTBOOST_APP_ID_IPHONE";

	[NonSerialized]
	public static string chartboost_signature_iphone = "YOUR_CHARTBOOST_SIGNATURE_IPHONE";

	[NonSerialized]
	public static string chartboost_appid_ipad = "YOUR_CHARTBOOST_APP_ID_IPAD";

	[NonSerialized]
	public static string chartboost_signature_ipad = "YOUR_CHARTBOOST_SIGNATURE_IPAD";

	[NonSerialized]
	public static string chartboost_appid_android = "YOUR_CHARTBOOST_APP_ID_ANDROID";

	[NonSerialized]
	public static string chartboost_signature_android = "YOUR_CHARTBOOST_SIGNATURE_ANDROID";

	[NonSerialized]
	public static string chartboost_appid_amazon = "YOUR_CHARTBOOST_APP_ID_AMAZON";

	[NonSerialized]
	public static string chartboost_signature_amazon = "YOUR_CHARTBOOST_SIGNATURE_AMAZON";

	[NonSerialized]
	public static string chartboost_appid_amazonhd = "YOUR_CHARTBOOST_APP_ID_AMAZONHD";

	[NonSerialized]
	public static string chartboost_signature_amazonhd = "YOUR_CHARTBOOST_SIGNATURE_AMAZONHD";

	[NonSerialized]
	public static string mopub_appid_iphone = "YOUR_MOPUB_AD_UNIT_IPHONE";

	[NonSerialized]
	public static string mopub_appid_ipad = "YOUR_MOPUB_AD_UNIT_IPAD";

	[NonSerialized]
	public static string mopub_appid_android = "YOUR_MOPUB_AD_UNIT_ANDROID";

	[NonSerialized]
	public static string flurry_appkey_iphone = "YOUR_FLURRY_KEY_IPHONE";

	[NonSerialized]
	public static string flurry_appkey_ipad = "YOUR_FLURRY_KEY_IPAD";

	[NonSerialized]
	public static string flurry_appkey_android = "YOUR_FLURRY_KEY_ANDROID";

	[NonSerialized]
	public static string flurry_appkey_amazon = "YOUR_FLURRY_KEY_AMAZON";

	[NonSerialized]
	public static string flurry_appkey_amazonhd = "YOUR_FLURRY_KEY_AMAZONHD";

	/// <summary>
	/// Product ids for the four coin packs. initializeInAppPurchase, IAB_billingSupportedEvent and
	/// purchaseSuccessed resolve them per platform, and in the paid version the _paid field is
	/// tried first.
	/// </summary>
	[NonSerialized]
	public static string inapp_100coins_iphone = "com.kingdom.coins.100coins2";

	[NonSerialized]
	public static string inapp_350coins_iphone = "com.kingdom.coins.350coins";

	[NonSerialized]
	public static string inapp_750coins_iphone = "com.kingdom.coins.750coins";

	[NonSerialized]
	public static string inapp_1200coins_iphone = "com.kingdom.coins.1200coins";

	[NonSerialized]
	public static string inapp_100coins_iphone_paid = "com.kingdom.coinsPRO.100coins";

	[NonSerialized]
	public static string inapp_350coins_iphone_paid = "com.kingdom.coinsPRO.350coins";

	[NonSerialized]
	public static string inapp_750coins_iphone_paid = "com.kingdom.coinsPRO.750coins";

	[NonSerialized]
	public static string inapp_1200coins_iphone_paid = "com.kingdom.coinsPRO.1200coins";

	[NonSerialized]
	public static string inapp_100coins_ipad = "com.kingdom.coinshd.100coins";

	[NonSerialized]
	public static string inapp_350coins_ipad = "com.kingdom.coinshd.350coins";

	[NonSerialized]
	public static string inapp_750coins_ipad = "com.kingdom.coinshd.750coins";

	[NonSerialized]
	public static string inapp_1200coins_ipad = "com.kingdom.coinshd.1200coins";

	[NonSerialized]
	public static string inapp_100coins_ipad_paid = "com.kingdom.coinsHDPRO.100coins";

	[NonSerialized]
	public static string inapp_350coins_ipad_paid = "com.kingdom.coinsHDPRO.350coins";

	[NonSerialized]
	public static string inapp_750coins_ipad_paid = "com.kingdom.coinsHDPRO.750coins";

	[NonSerialized]
	public static string inapp_1200coins_ipad_paid = "com.kingdom.coinsHDPRO.1200coins";

	[NonSerialized]
	public static string inapp_100coins_android = "com.kingdom.coins.100coins";

	[NonSerialized]
	public static string inapp_350coins_android = "com.kingdom.coins.350coins";

	[NonSerialized]
	public static string inapp_750coins_android = "com.kingdom.coins.750coins";

	[NonSerialized]
	public static string inapp_1200coins_android = "com.kingdom.coins.1200coins";

	[NonSerialized]
	public static string inapp_100coins_amazon = "com.kingdom.coins.100coins";

	[NonSerialized]
	public static string inapp_350coins_amazon = "com.kingdom.coins.350coins";

	[NonSerialized]
	public static string inapp_750coins_amazon = "com.kingdom.coins.750coins";

	[NonSerialized]
	public static string inapp_1200coins_amazon = "com.kingdom.coins.1200coins";

	[NonSerialized]
	public static string inapp_100coins_amazon_paid = "com.kingdom.coinsPRO.100coins";

	[NonSerialized]
	public static string inapp_350coins_amazon_paid = "com.kingdom.coinsPRO.350coins";

	[NonSerialized]
	public static string inapp_750coins_amazon_paid = "com.kingdom.coinsPRO.750coins";

	[NonSerialized]
	public static string inapp_1200coins_amazon_paid = "com.kingdom.coinsPRO.1200coins";

	[NonSerialized]
	public static string inapp_100coins_amazonhd = "com.kingdom.coinshd.100coins";

	[NonSerialized]
	public static string inapp_350coins_amazonhd = "com.kingdom.coinshd.350coins";

	[NonSerialized]
	public static string inapp_750coins_amazonhd = "com.kingdom.coinshd.750coins";

	[NonSerialized]
	public static string inapp_1200coins_amazonhd = "com.kingdom.coinshd.1200coins";

	[NonSerialized]
	public static string inapp_100coins_amazonhd_paid = "com.kingdom.coinsHDPRO.100coins";

	[NonSerialized]
	public static string inapp_350coins_amazonhd_paid = "com.kingdom.coinsHDPRO.350coins";

	[NonSerialized]
	public static string inapp_750coins_amazonhd_paid = "com.kingdom.coinsHDPRO.750coins";

	[NonSerialized]
	public static string inapp_1200coins_amazonhd_paid = "com.kingdom.coinsHDPRO.1200coins";

	/// <summary>
	/// The osx suffix is chosen only when the checks for iPhone, iPad and Android all fail.
	/// </summary>
	[NonSerialized]
	public static string inapp_100coins_osx = "com.kingdom.coinsMAC.100";

	[NonSerialized]
	public static string inapp_350coins_osx = "com.kingdom.coinsMAC.350";

	[NonSerialized]
	public static string inapp_750coins_osx = "com.kingdom.coinsMAC.750";

	[NonSerialized]
	public static string inapp_1200coins_osx = "com.kingdom.coinsMAC.1200";

	[NonSerialized]
	public static string appid_iphone = "YOUR_APPSTORE_ID_IPHONE";

	[NonSerialized]
	public static string appid_ipad = "YOUR_APPSTORE_ID_IPAD";

	[NonSerialized]
	public static string appid_iphone_paid = "YOUR_APPSTORE_ID_IPHONE_PAID";

	[NonSerialized]
	public static string appid_ipad_paid = "YOUR_APPSTORE_ID_IPAD_PAID";

	/// <summary>
	/// Passed to GoogleIAB.init when the device is not an Amazon OS device.
	/// </summary>
	[NonSerialized]
	public static string inapp_key_android = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	[NonSerialized]
	public static string osx_facebook_url = "https://social.example/coin-game-page";

	[NonSerialized]
	public static string playnomics_appid_iphone = "123456";

	[NonSerialized]
	public static string playnomics_appid_ipad = "123456";

	[NonSerialized]
	public static string playnomics_appid_android = "123456";

	[NonSerialized]
	public static string playnomics_appid_amazon = "123456";

	[NonSerialized]
	public static string playnomics_appid_amazonhd = "123456";

	[NonSerialized]
	public static string object_name = "4.Global";

	/// <summary>
	/// Shake state for FixedUpdate: vibrating marks an active shake, and vibrate_counter is the row
	/// of the offset table to apply next.
	/// </summary>
	private bool vibrating = false;

	private int vibrate_counter = 0;

	/// <summary>
	/// The plate's pose captured when a shake starts; FixedUpdate restores both values when the
	/// shake ends, so the plate does not drift.
	/// </summary>
	private Vector3 main_bet_org_pos;

	private Quaternion main_bet_org_rot;

	/// <summary>
	/// Holds the BedPlateMoving component, which is paused for the length of a shake and resumed
	/// when it ends.
	/// </summary>
	public GameObject moving_bet;

	/// <summary>
	/// Receives SetTouched(false) at the end of each resume processed by OnApplicationPause.
	/// </summary>
	public GameObject taphere;

	/// <summary>
	/// Update shows an ad once 90 seconds have passed since this time and then resets it. It is
	/// public static so other scripts can refresh it on input.
	/// </summary>
	[NonSerialized]
	public static float last_touch_time = 0f;

	[NonSerialized]
	public static float last_chartboost_time = 0f;

	/// <summary>
	/// Twenty rows of x, y, z offsets, one row per physics step, each divided by 15 in FixedUpdate.
	/// The rows written as new float[3] are all zeros and return the plate to rest for that step.
	/// </summary>
	private float[][] vibrate_offsets = new float[20][]
	{
		new float[3] { 1f, 1f, -1.8f },
		new float[3] { -0.5f, 3f, -1f },
		new float[3] { 0f, 1.2f, -0.5f },
		new float[3] { 0.8f, 1.6f, -0.4f },
		new float[3] { 0.9f, 2.6f, -1f },
		new float[3] { 0.2f, 1.5f, -0.5f },
		new float[3] { -1.1f, 1f, -1.8f },
		new float[3],
		new float[3]
		{
			0.6f,
			1.2f,
			-1.5f
		},
		new float[3]
		{
			0.8f,
			1.6f,
			-0.4f
		},
		new float[3]
		{
			0.9f,
			2.6f,
			-1f
		},
		new float[3]
		{
			0.2f,
			1.5f,
			-0.5f
		},
		new float[3]
		{
			-1.1f,
			1f,
			-1.8f
		},
		new float[3],
		new float[3]
		{
			0.6f,
			1.2f,
			-1.5f
		},
		new float[3]
		{
			0.8f,
			1.6f,
			-0.4f
		},
		new float[3]
		{
			0.9f,
			2.6f,
			-1f
		},
		new float[3]
		{
			0.2f,
			1.5f,
			-0.5f
		},
		new float[3]
		{
			-1.1f,
			1f,
			-1.8f
		},
		new float[3]
	};

	/// <summary>
	/// Only the first three rows move the plate, rising in size; the seven zero rows hold it at
	/// rest. FixedUpdate divides x and z by 12 and y by 8.
	/// </summary>
	private float[][] vibrate_offsets_for_giant = new float[10][]
	{
		new float[3] { 0f, 1f, -1.8f },
		new float[3] { 0f, 2.5f, -3.5f },
		new float[3] { 0f, 5.5f, -5f },
		new float[3],
		new float[3],
		new float[3],
		new float[3],
		new float[3],
		new float[3],
		new float[3]
	};

	/// <summary>
	/// Set to 20 for a normal shake and 10 for a giant-coin shake. FixedUpdate uses it to pick both
	/// the offset table and the push force on coins.
	/// </summary>
	private int vibrate_count = 20;

	private object vibrate_offsets_temp;

	[NonSerialized]
	public static float last_back_button_time = 0f;

	public GameObject inapp_listener;

	public GameObject tapjoy_listener;

	/// <summary>
	/// once_paused records a real pause in this session; paused_time is its realtimeSinceStartup.
	/// preprocessing_completed is set after the first resume pass, so later resume calls without a
	/// pause are ignored.
	/// </summary>
	private bool once_paused = false;

	private float paused_time = 0f;

	private bool preprocessing_completed = false;

	/// <summary>
	/// Set by IAB_billingSupportedEvent; on non-Amazon devices purchaseItem only buys once this is
	/// true.
	/// </summary>
	[NonSerialized]
	public static bool googleIAB_enabled = false;

	/// <summary>
	/// Seconds since the last tap-point request; Update requests again at 5 seconds and resets it.
	/// </summary>
	[NonSerialized]
	public static float tapjoy_refresh_counter = 0f;

	[NonSerialized]
	public static int prize_collected_count = 0;

	/// <summary>
	/// Set in Awake from DisplayMetrics. Every screen helper below depends on Awake having run
	/// first.
	/// </summary>
	[NonSerialized]
	public static float s_width;

	[NonSerialized]
	public static float s_height;

	/// <summary>
	/// Ratio of the real screen to a 768 by 1024 reference layout; a 1536-pixel-wide screen gives
	/// x_scale 2.
	/// </summary>
	[NonSerialized]
	public static float x_scale;

	[NonSerialized]
	public static float y_scale;

	/// <summary>
	/// Each platform and version check forwards to CSGlobal, and all platform-dependent choices in
	/// this class go through these wrappers.
	/// </summary>
	public static bool IsIOS()
	{
		return CSGlobal.IsIOS();
	}

	public static bool IsAndroid()
	{
		return CSGlobal.IsAndroid();
	}

	public static bool IsOSX()
	{
		return CSGlobal.IsOSX();
	}

	public static bool IsIphone()
	{
		return CSGlobal.IsIphone();
	}

	public static bool IsIphone5()
	{
		return CSGlobal.IsIphone5();
	}

	public static bool IsIpad()
	{
		return CSGlobal.IsIpad();
	}

	public static bool IsAmazon()
	{
		return CSGlobal.IsAmazon();
	}

	public static bool IsAmazonHD()
	{
		return CSGlobal.IsAmazonHD();
	}

	public static bool IsAmazonOS()
	{
		return CSGlobal.IsAmazonOS();
	}

	public static bool IsPaidVersion()
	{
		return CSGlobal.IsPaidVersion();
	}

	public static bool IsFreeVersion()
	{
		return CSGlobal.IsFreeVersion();
	}

	public static bool IsVersion2Tapjoy()
	{
		return CSGlobal.IsVersion2Tapjoy();
	}

	/// <summary>
	/// Converts a rect given from the screen's top-left into a pixelInset measured from the screen
	/// centre with y up. On a 768 by 1024 screen, (100, 50, 200, 100) becomes x = 100 - 384 = -284
	/// and y = 512 - 50 - 100 = 362.
	/// </summary>
	public static void SetTextureRect(GUITexture w, Rect rcScreen)
	{
		if (w == null)
		{
			return;
		}
		Rect pixelInset = w.pixelInset;
		pixelInset.x = rcScreen.x - s_width / 2f;
		pixelInset.y = s_height / 2f - rcScreen.y - rcScreen.height;
		pixelInset.width = rcScreen.width;
		pixelInset.height = rcScreen.height;
		w.pixelInset = pixelInset;
	}

	/// <summary>
	/// Converts a top-left pixel position into normalized viewport coordinates with y flipped. On a
	/// 768 by 1024 screen, (384, 256) becomes (0.5, 0.75).
	/// </summary>
	public static void SetTextPosition(GUIText t, Vector2 pos)
	{
		if (t == null)
		{
			return;
		}
		Vector3 position = t.transform.position;
		position.x = 0f + pos.x / s_width;
		position.y = 1f - pos.y / s_height;
		t.transform.position = position;
	}

	/// <summary>
	/// GetScreenRect measures from the bottom-left, so y is flipped to top-left. A rect at y 874
	/// with height 100 on a 1024-high screen gives 1024 - 100 - 874 = 50. A null texture yields an
	/// empty rect.
	/// </summary>
	public static Rect GetTextureRect(GUITexture w)
	{
		if (w == null)
		{
			return new Rect(0f, 0f, 0f, 0f);
		}
		Rect screenRect = w.GetScreenRect();
		screenRect.y = s_height - screenRect.height - screenRect.y;
		return screenRect;
	}

	/// <summary>
	/// Inverse of SetTextPosition: the normalized position is scaled back to pixels, with y
	/// measured from the top.
	/// </summary>
	public static Vector2 GetTextPosition(GUIText t)
	{
		if (t == null)
		{
			return new Vector2(0f, 0f);
		}
		return new Vector2(t.transform.position.x * s_width, (1f - t.transform.position.y) * s_height);
	}

	/// <summary>
	/// Same bottom-left to top-left flip as GetTextureRect, applied to a text's screen rect.
	/// </summary>
	public static Rect GetTextRect(GUIText t)
	{
		if (t == null)
		{
			return new Rect(0f, 0f, 0f, 0f);
		}
		Rect screenRect = t.GetScreenRect();
		screenRect.y = s_height - screenRect.height - screenRect.y;
		return screenRect;
	}

	/// <summary>
	/// Flips a rect between top-left and bottom-left origins. The flip is its own inverse, which is
	/// why ScreenRectToView has the same body.
	/// </summary>
	public static Rect ViewRectToScreen(Rect r)
	{
		Rect result = r;
		result.y = s_height - result.y;
		result.y -= result.height;
		return result;
	}

	public static Rect ScreenRectToView(Rect r)
	{
		Rect result = r;
		result.y = s_height - result.y;
		result.y -= result.height;
		return result;
	}

	/// <summary>
	/// Flips only the y of a point; applying it twice returns the original point.
	/// </summary>
	public static Vector2 ViewPointToScreen(Vector2 p)
	{
		Vector2 result = p;
		result.y = s_height - result.y;
		return result;
	}

	public static Vector2 ScreenPointToView(Vector2 p)
	{
		Vector2 result = p;
		result.y = s_height - result.y;
		return result;
	}

	/// <summary>
	/// Both Contains helpers test a top-left point against the flipped rect, so callers pass view
	/// coordinates, not raw Input positions.
	/// </summary>
	public static bool TextureContainsViewPoint(GUITexture t, Vector2 p)
	{
		return GetTextureRect(t).Contains(p);
	}

	public static bool TextContainsViewPoint(GUIText t, Vector2 p)
	{
		return GetTextRect(t).Contains(p);
	}

	/// <summary>
	/// On iPhone, a width of at least 640 pixels counts as retina. Every other platform, Android
	/// included, needs a width above 768, so a 768-wide iPad is not retina and a 1536-wide one is.
	/// </summary>
	public static bool IsRetina()
	{
		if (IsIphone())
		{
			if (!(s_width < 640f))
			{
				return true;
			}
			return false;
		}
		if (!(s_width <= 768f))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rotates the GUI matrix about the rect's centre for a single draw, then restores the saved
	/// matrix so later GUI calls are not rotated.
	/// </summary>
	public static void DrawTexture(Texture2D t, Rect r, float angle)
	{
		Vector2 pivotPoint = new Vector2(r.left + r.width / 2f, r.top + r.height / 2f);
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, pivotPoint);
		GUI.DrawTexture(r, t);
		GUI.matrix = matrix;
	}

	/// <summary>
	/// Picks one of five values by device class. Non-iOS, non-Android platforms fall back to the
	/// plain iPhone value.
	/// </summary>
	public static int val(int iphone, int iphone_retina, int ipad, int ipad_retina, int android)
	{
		if (IsIOS())
		{
			if (!IsIphone())
			{
				if (!IsRetina())
				{
					return ipad;
				}
				return ipad_retina;
			}
			if (!IsRetina())
			{
				return iphone;
			}
			return iphone_retina;
		}
		if (IsAndroid())
		{
			return android;
		}
		return iphone;
	}

	/// <summary>
	/// No null check: p must exist and carry a particle system. Only emission is switched, so
	/// particles already alive finish their lifetime.
	/// </summary>
	public static void EnableParticle(GameObject p, bool e)
	{
		p.particleSystem.enableEmission = e;
	}

	/// <summary>
	/// Scales a coordinate from the 768 by 1024 reference layout to the real screen using the
	/// factors computed in Awake.
	/// </summary>
	public static float posx(float p)
	{
		return p * x_scale;
	}

	public static float posy(float p)
	{
		return p * y_scale;
	}

	/// <summary>
	/// Sets listener volume directly without touching g_mute; a later SetMute call resets the
	/// volume to 0 or 1.
	/// </summary>
	public static void SetVolume(float v)
	{
		AudioListener.volume = v;
	}

	/// <summary>
	/// Muting forces volume 0 and unmuting forces full volume 1, so any level set through SetVolume
	/// is lost.
	/// </summary>
	public static void SetMute(bool m)
	{
		g_mute = m;
		if (m)
		{
			AudioListener.volume = 0f;
		}
		else
		{
			AudioListener.volume = 1f;
		}
	}

	public static void ToggleMute()
	{
		SetMute(!g_mute);
	}

	/// <summary>
	/// Only stores the flag; saveToPlayerPrefs persists it and loadFromPlayerPrefs restores it.
	/// </summary>
	public static void DisableNotifcation(bool d)
	{
		g_disable_notification = d;
	}

	public static void ToggleDisableNotification()
	{
		DisableNotifcation(!g_disable_notification);
	}

	public static bool IsNotificationDisabled()
	{
		return g_disable_notification;
	}

	/// <summary>
	/// Called by Unity on pause and resume, and once by Start with false to handle a cold launch.
	/// Pausing saves all state; resuming measures the time away and may credit regenerated coins
	/// and show the welcome screen.
	/// </summary>
	public virtual void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			// The score and prize managers save before this object, and the flush follows all
			// three so the writes reach storage before the app is suspended.
			once_paused = true;
			g_scr_score_manager.saveToPlayerPrefs();
			g_scr_prize_manager.saveToPlayerPrefs();
			saveToPlayerPrefs();
			MyPlayerPrefs.Flush();
			paused_time = Time.realtimeSinceStartup;
			Debug.Log("Enter to background");
			return;
		}
		Debug.Log("Enter to forground");
		// A resume with no pause in this session, after the first pass has already run, has
		// nothing to measure and is skipped.
		if (!once_paused && preprocessing_completed)
		{
			return;
		}
		float diff = 0f;
		if (once_paused)
		{
			// Time away within one session comes from realtimeSinceStartup.
			diff = Time.realtimeSinceStartup - paused_time;
		}
		else
		{
			// On cold launch there is no in-session pause, so the time away is the wall-clock gap
			// since the last saved g_paused_time.
			Debug.Log(RuntimeServices.op_Addition("MYLOG : g_paused_time = ", g_paused_time.ToString()));
			if (g_paused_time != DateTime.MinValue)
			{
				float totalSeconds = (float)DateTime.Now.Subtract(g_paused_time).TotalSeconds;
				Debug.Log(RuntimeServices.op_Addition("MYLOG : total_sec = ", totalSeconds));
				diff = totalSeconds;
			}
		}
		Debug.Log(RuntimeServices.op_Addition("MYLOG : diff = ", diff));
		if (diff > 0f)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("MYLOG : current diff = ", diff.ToString()), "   Global.param_regeneration_max_counter_offline = "), param_regeneration_max_counter_offline.ToString()));
			// Coins are regained only while below the regeneration limit and after more than one
			// full offline interval has passed.
			if (g_scr_score_manager.available_coin_count < param_coin_regeneration_limit && diff > param_regeneration_max_counter_offline)
			{
				// Integer division keeps whole intervals only: 1000 seconds with a 300-second
				// interval gives 3. The manager's return value replaces this count and is what the
				// welcome screen shows.
				int increased_count = (int)(diff / param_regeneration_max_counter_offline);
				increased_count = g_scr_score_manager.IncreaseAvailableCoinCount(increased_count, false);
				g_scr_welcomecamera.increased_count = increased_count;
				g_scr_welcomecamera.refreshTexts();
				setGameMode(GameMode.Welcome);
			}
		}
		// Runs on every resume that passes the early return, whether or not coins were regained.
		taphere.SendMessage("SetTouched", false);
		preprocessing_completed = true;
	}

	public virtual void OnApplicationQuit()
	{
		Debug.Log("Application quit");
	}

	/// <summary>
	/// Writes mute, pause time, notification flag, every coin's type and pose, and the tap-point
	/// total through MyPlayerPrefs; OnApplicationPause flushes afterwards.
	/// </summary>
	public virtual void saveToPlayerPrefs()
	{
		Debug.Log("++++ Saving global player prefs+++++");
		MyPlayerPrefs.SetBool("mute", g_mute);
		// Stamping the time here is what lets the next cold launch compute the offline gap.
		g_paused_time = DateTime.Now;
		MyPlayerPrefs.SetString("paused_time", g_paused_time.ToBinary().ToString());
		MyPlayerPrefs.SetBool("disable_notification", g_disable_notification);
		// Per-coin keys are the list index plus a suffix, e.g. coin3_posx for the fourth entry;
		// null entries are skipped.
		MyPlayerPrefs.SetInt("coin_count", g_arr_coins.length);
		for (int i = 0; i < g_arr_coins.length; i++)
		{
			object obj = g_arr_coins[i];
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			GameObject coin = (GameObject)obj;
			if (coin == null)
			{
				continue;
			}
			CoinAction coinAction = (CoinAction)coin.GetComponent(typeof(CoinAction));
			string key_prefix = RuntimeServices.op_Addition("coin", i.ToString());
			MyPlayerPrefs.SetInt(RuntimeServices.op_Addition(key_prefix, "_cointype"), (int)coinAction.coin_type);
			MyPlayerPrefs.SetInt(RuntimeServices.op_Addition(key_prefix, "_prizetype"), (int)coinAction.prize_type);
			MyPlayerPrefs.SetInt(RuntimeServices.op_Addition(key_prefix, "_prizesubtype"), (int)coinAction.prize_subtype);
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_posx"), coin.transform.position.x);
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_posy"), coin.transform.position.y);
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_posz"), coin.transform.position.z);
			// Rotation is stored as four quaternion components of the local rotation and rebuilt
			// field by field on load.
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_rotx"), coin.transform.localRotation.x);
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_roty"), coin.transform.localRotation.y);
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_rotz"), coin.transform.localRotation.z);
			MyPlayerPrefs.SetFloat(RuntimeServices.op_Addition(key_prefix, "_rotw"), coin.transform.localRotation.w);
		}
		MyPlayerPrefs.SetInt("topjoyCoins", g_tapjoy_coins);
	}

	/// <summary>
	/// Restores settings and rebuilds saved coins through the bonus manager, so Awake must have
	/// cached g_scr_bonus_manager and created g_arr_coins first.
	/// </summary>
	public virtual void loadFromPlayerPrefs()
	{
		Debug.Log("+++++Loading global player prefs++++");
		g_mute = MyPlayerPrefs.GetBool("mute");
		string saved_paused_time = MyPlayerPrefs.GetString("paused_time", string.Empty);
		// An empty string means no time was saved, and g_paused_time keeps its current value.
		if (saved_paused_time.Length > 0)
		{
			g_paused_time = DateTime.FromBinary(Convert.ToInt64(saved_paused_time));
		}
		g_disable_notification = MyPlayerPrefs.GetBool("disable_notification");
		int coin_count = MyPlayerPrefs.GetInt("coin_count");
		// An unsaved or zero count ends loading here, before g_tapjoy_coins is read, and leaves
		// the board empty so Start lays out the starting coins.
		if (coin_count == 0)
		{
			Debug.Log("Coin count is not saved.");
			return;
		}
		int i = 0;
		Vector3 pos = Vector3.zero;
		Quaternion rot = Quaternion.identity;
		CoinType coin_type = default(CoinType);
		PrizeType prize_type = default(PrizeType);
		PrizeSubType sub_type = default(PrizeSubType);
		GameObject coin = null;
		for (i = 0; i < coin_count; i++)
		{
			string key_prefix = RuntimeServices.op_Addition("coin", i.ToString());
			coin_type = (CoinType)MyPlayerPrefs.GetInt(RuntimeServices.op_Addition(key_prefix, "_cointype"), 0);
			prize_type = (PrizeType)MyPlayerPrefs.GetInt(RuntimeServices.op_Addition(key_prefix, "_prizetype"), 0);
			sub_type = (PrizeSubType)MyPlayerPrefs.GetInt(RuntimeServices.op_Addition(key_prefix, "_prizesubtype"), 0);
			pos.x = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_posx"));
			pos.y = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_posy"));
			pos.z = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_posz"));
			rot.x = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_rotx"));
			rot.y = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_roty"));
			rot.z = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_rotz"));
			rot.w = MyPlayerPrefs.GetFloat(RuntimeServices.op_Addition(key_prefix, "_rotw"));
			// A null result is skipped, so the rebuilt list can be shorter than the saved count.
			coin = g_scr_bonus_manager.createCoin(coin_type, prize_type, sub_type, pos, rot);
			if (!(coin == null))
			{
				// Restored coins are silenced, have particles off, and are marked giant-processed
				// before they join the list.
				coin.SendMessage("enableParticle", false, SendMessageOptions.DontRequireReceiver);
				coin.SendMessage("enableSound", false, SendMessageOptions.DontRequireReceiver);
				coin.SendMessage("enableGiantProcessed", true, SendMessageOptions.DontRequireReceiver);
				addCoin(coin);
			}
		}
		g_tapjoy_coins = MyPlayerPrefs.GetInt("topjoyCoins");
	}

	/// <summary>
	/// Recomputes ten prize-driven parameters from the prize manager's success count for prize
	/// types 0 to 9; each type adjusts one parameter.
	/// </summary>
	public virtual void refreshParametersForPrize(bool notify_to_managers)
	{
		int type = 0;
		int success_count = 0;
		int limit_base = default(int);
		Debug.Log(RuntimeServices.op_Addition("MYLOG : refreshParametersForPrize : ", notify_to_managers));
		for (type = 0; type < 10; type++)
		{
			success_count = g_scr_prize_manager.getSuccessPrizeCount(type);
			switch (type)
			{
			case 0:
				// With 5 successes this gives 30 - 10 = 20.
				param_regeneration_max_counter = 30 - success_count * 2;
				break;
			case 1:
				param_newcoin_to_silver_rate = 0.1f * success_count;
				break;
			case 2:
				param_giant_to_prize_rate = 0.1f * success_count;
				break;
			case 3:
				param_special_coins_prize_to_xp_rate = 0.1f * success_count;
				break;
			case 4:
				// 9 successes give 6 + 9 / 2 = 10 by integer division; 10 or more would exceed 10
				// and is held at 10.
				param_coin_shower_count = 6 + success_count / 2;
				if (param_coin_shower_count > 10)
				{
					param_coin_shower_count = 10;
				}
				break;
			case 5:
				param_giant_to_more_coins_count = success_count;
				break;
			case 6:
				// Each success adds one second: 4 successes give 17.
				param_coinwall_stay_time = 13 + success_count * 1;
				break;
			case 7:
				param_special_to_extra_coins_rate = success_count * 0.1f;
				break;
			case 8:
				param_special_prize_appear_rate = success_count * 0.1f;
				break;
			case 9:
				// The paid version starts from 100 instead of 40, so 3 successes give 103 there
				// and 43 otherwise.
				limit_base = 40;
				if (IsPaidVersion())
				{
					limit_base = 100;
				}
				param_coin_regeneration_limit = limit_base + success_count;
				break;
			}
		}
		// Managers are told only when asked, since Awake calls this before they finish setting up.
		if (notify_to_managers)
		{
			g_scr_bonus_manager.OnGlobalParameterChanged();
			g_scr_prize_manager.OnGlobalParameterChanged();
			g_scr_score_manager.OnGlobalParameterChanged();
		}
	}

	/// <summary>
	/// Derives prize timing and caps from the score manager's current level.
	/// </summary>
	public virtual void refreshParametersForCurrentLevel(bool notify_to_managers)
	{
		int current_level = g_scr_score_manager.current_level;
		// Level 30 gives an interval of 70. From level 96 the value falls below 5 and is held at
		// 5.
		param_prize_generation_interval = 100 - current_level * 1;
		if (param_prize_generation_interval < 5f)
		{
			param_prize_generation_interval = 5f;
		}
		// Integer division: level 30 allows 1 + 7 = 8 prizes and 3 + 3 = 6 bonuses.
		max_prize_count = 1 + current_level / 4;
		max_bonus_count = 3 + current_level / 8;
		if (notify_to_managers)
		{
			g_scr_bonus_manager.OnGlobalParameterChanged();
			g_scr_prize_manager.OnGlobalParameterChanged();
			g_scr_score_manager.OnGlobalParameterChanged();
		}
	}

	/// <summary>
	/// Wakes before Start; other scripts may read the statics set here, so the screen size and
	/// parameters must be ready by then.
	/// </summary>
	public virtual void Awake()
	{
		// Keeps this object alive across scene loads, so its state persists.
		DontDestroyOnLoad(this);
		s_width = DisplayMetrics.WidthPixels;
		s_height = DisplayMetrics.HeightPixels;
		// Scale factors against a 768 by 1024 reference, used by posx and posy.
		x_scale = s_width / 768f;
		y_scale = s_height / 1024f;
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Screen width = ", s_width.ToString("00.00")), "   height = "), s_height.ToString("00.00")));
		if (IsPaidVersion())
		{
			initial_available_coin_count = 100;
		}
		// Gravity is three times stronger than Unity's default of -9.81, set globally for all
		// rigidbodies.
		Physics.gravity = new Vector3(0f, -30f, 0f);
		g_scr_menucamera = (MenuCamera)g_camera_menu.GetComponent(typeof(MenuCamera));
		g_scr_effectcamera = (EffectCameraScript)g_camera_effect.GetComponent(typeof(EffectCameraScript));
		g_scr_maincamera = (MainCamera)g_camera_main.GetComponent(typeof(MainCamera));
		g_scr_score_manager = (ScoreManager)g_score_manager.GetComponent(typeof(ScoreManager));
		g_scr_prizecamera = (PrizeCamera)g_camera_prize.GetComponent(typeof(PrizeCamera));
		g_scr_bonus_manager = (BonusManager)g_bonus_manager.GetComponent(typeof(BonusManager));
		g_scr_prize_manager = (PrizeManager)g_prize_manager.GetComponent(typeof(PrizeManager));
		g_scr_mainmenu = (MainMenu)g_camera_mainmenu.GetComponent(typeof(MainMenu));
		g_scr_welcomecamera = (WelcomeCamera)g_camera_welcome.GetComponent(typeof(WelcomeCamera));
		g_scr_helpcamera = (HelpCamera)g_camera_help.GetComponent(typeof(HelpCamera));
		g_scr_coinshopalert = (CoinShopAlertCamera)g_camera_coinshop_alert.GetComponent(typeof(CoinShopAlertCamera));
		g_scr_audiocontainer = (AudioContainer)g_audio_container.GetComponent(typeof(AudioContainer));
		g_camera_spinwheel = GameObject.Find("12.SpinWheelCamera").camera;
		g_camera_saleinfo = GameObject.Find("13.SaleInfoCamera").camera;
		// Created before the loads below, because loadFromPlayerPrefs adds coins to it.
		g_arr_coins = new UnityScript.Lang.Array();
		// The score and prize managers load before this object; refreshParametersForPrize reads
		// prize success counts, so it must run after the prize manager has loaded.
		g_scr_score_manager.loadFromPlayerPrefs();
		g_scr_prize_manager.loadFromPlayerPrefs();
		loadFromPlayerPrefs();
		refreshParametersForPrize(false);
	}

	/// <summary>
	/// Finds a public field on t named base name plus platform suffix and returns its value, or
	/// null if no such field exists. In the paid version on iPad, "inapp_100coins_" tries
	/// inapp_100coins_ipad_paid first and then inapp_100coins_ipad.
	/// </summary>
	public static object GetStaticValByPlatform(Type t, string name)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		if (IsIphone())
		{
			text2 = "iphone";
		}
		else if (IsIpad())
		{
			text2 = "ipad";
		}
		else if (IsAndroid())
		{
			// The amazon suffixes are reached only through the Android branch, so they apply only
			// when IsAndroid is also true.
			text2 = (IsAmazon() ? "amazon" : (IsAmazonHD() ? "amazonhd" : "android"));
		}
		else if (IsOSX())
		{
			text2 = "osx";
		}
		else
		{
			text2 = "iphone";
		}
		object result = null;
		FieldInfo field = null;
		text = text2;
		if (IsPaidVersion())
		{
			text2 = RuntimeServices.op_Addition(text, "_paid");
			field = t.GetField(RuntimeServices.op_Addition(name, text2));
			if (!RuntimeServices.EqualityOperator(field, null))
			{
				// Static fields are read with a null target.
				result = field.GetValue(null);
			}
			// Restores the plain suffix so the next lookup drops _paid.
			text2 = text;
		}
		if (RuntimeServices.EqualityOperator(result, null))
		{
			field = t.GetField(RuntimeServices.op_Addition(name, text2));
			if (!RuntimeServices.EqualityOperator(field, null))
			{
				result = field.GetValue(null);
			}
		}
		// As a last resort on Amazon OS devices, falls back to the android field; this is how a
		// name with no amazon variant, such as "mopub_appid_", can still resolve there.
		if (RuntimeServices.EqualityOperator(result, null) && IsAmazonOS())
		{
			text2 = "android";
			field = t.GetField(RuntimeServices.op_Addition(name, text2));
			if (!RuntimeServices.EqualityOperator(field, null))
			{
				result = field.GetValue(null);
			}
		}
		return result;
	}

	/// <summary>
	/// Same suffix search as GetStaticValByPlatform, but reads fields on the given instance's
	/// runtime type, including instance fields.
	/// </summary>
	public static object GetValByPlatform(object o, string name)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		if (IsIphone())
		{
			text2 = "iphone";
		}
		else if (IsIpad())
		{
			text2 = "ipad";
		}
		else if (IsAndroid())
		{
			text2 = (IsAmazon() ? "amazon" : (IsAmazonHD() ? "amazonhd" : "android"));
		}
		else if (IsOSX())
		{
			text2 = "osx";
		}
		else
		{
			text2 = "iphone";
		}
		object result = null;
		FieldInfo field = null;
		text = text2;
		if (IsPaidVersion())
		{
			text2 = RuntimeServices.op_Addition(text, "_paid");
			field = o.GetType().GetField(RuntimeServices.op_Addition(name, text2));
			if (!RuntimeServices.EqualityOperator(field, null))
			{
				result = field.GetValue(o);
			}
			text2 = text;
		}
		if (RuntimeServices.EqualityOperator(result, null))
		{
			field = o.GetType().GetField(RuntimeServices.op_Addition(name, text2));
			if (!RuntimeServices.EqualityOperator(field, null))
			{
				result = field.GetValue(o);
			}
		}
		if (RuntimeServices.EqualityOperator(result, null) && IsAmazonOS())
		{
			text2 = "android";
			field = o.GetType().GetField(RuntimeServices.op_Addition(name, text2));
			if (!RuntimeServices.EqualityOperator(field, null))
			{
				result = field.GetValue(o);
			}
		}
		return result;
	}

	/// <summary>
	/// Runs after every Awake, so cached scripts and loaded coins are ready. It sets up SDKs and
	/// the store, and ends by running the resume logic once for a cold launch.
	/// </summary>
	public virtual void Start()
	{
		Transform camera_transform = null;
		if (IsIphone())
		{
			camera_transform = transform_iphone_camera;
		}
		else if (IsIpad())
		{
			camera_transform = transform_ipad_camera;
		}
		else if (IsAndroid())
		{
			camera_transform = transform_android_camera;
		}
		else
		{
			// Any platform not matched above, including OSX, uses the iPad camera transform.
			camera_transform = transform_ipad_camera;
		}
		g_camera_main.gameObject.transform.position = camera_transform.position;
		g_camera_main.gameObject.transform.rotation = camera_transform.rotation;
		Debug.Log("MYLOG : Facebook start");
		FacebookAndroid.init();
		Debug.Log("MYLOG : Chartboost binding start");
		// The looked-up value is coerced to string; a name with no match gives null and reaches
		// the SDK as null.
		object chartboost_appid = GetStaticValByPlatform(GetType(), "chartboost_appid_");
		if (!(chartboost_appid is string))
		{
			chartboost_appid = RuntimeServices.Coerce(chartboost_appid, typeof(string));
		}
		string chartBoostId = (string)chartboost_appid;
		object chartboost_signature = GetStaticValByPlatform(GetType(), "chartboost_signature_");
		if (!(chartboost_signature is string))
		{
			chartboost_signature = RuntimeServices.Coerce(chartboost_signature, typeof(string));
		}
		ChartBoostAndroid.init(chartBoostId, (string)chartboost_signature);
		// Interstitials are cached only in the free version; the more-apps page is cached for both
		// versions.
		if (IsFreeVersion())
		{
			for (int i = 0; i < chartboost_names.Length; i++)
			{
				ChartBoostAndroid.cacheInterstitial(chartboost_names[i]);
			}
		}
		ChartBoostAndroid.cacheMoreApps();
		// Only the free version creates the bottom banner.
		if (IsFreeVersion())
		{
			Debug.Log("MYLOG : Mopub start");
			object mopub_appid = GetStaticValByPlatform(GetType(), "mopub_appid_");
			if (!(mopub_appid is string))
			{
				mopub_appid = RuntimeServices.Coerce(mopub_appid, typeof(string));
			}
			MoPubAndroid.createBanner((string)mopub_appid, MoPubAdPlacement.BottomCenter);
		}
		Debug.Log("MYLOG : Flurry start");
		object flurry_appkey = GetStaticValByPlatform(GetType(), "flurry_appkey_");
		if (!(flurry_appkey is string))
		{
			flurry_appkey = RuntimeServices.Coerce(flurry_appkey, typeof(string));
		}
		FlurryAndroid.onStartSession((string)flurry_appkey, true, true);
		// The last two flags passed are true; GameCircle starts only on Amazon OS devices.
		if (IsAmazonOS())
		{
			GameCircle.init(false, true, false, false);
		}
		Debug.Log("MYLOG : SDKs are started in Global.Start");
		// Starting coins are laid out only when nothing was restored from saved prefs.
		if (g_arr_coins.length == 0)
		{
			createFirstLayoutCoins();
		}
		Debug.Log("MYLOG : Init in-app purchase");
		initializeInAppPurchase();
		Debug.Log("MYLOG : Refresh welcome texts");
		g_scr_welcomecamera.refreshTexts();
		// Shows the welcome screen first; the OnApplicationPause(false) call then may set it again
		// after computing offline coins from the saved time.
		setGameMode(GameMode.Welcome);
		OnApplicationPause(false);
	}

	/// <summary>
	/// Handles the inactivity ad, periodic tap-point polling, and the back key, once per frame.
	/// </summary>
	public virtual void Update()
	{
		// After 90 seconds without a refresh of last_touch_time, the free version shows an ad and
		// the timer restarts, so an idle player sees one every 90 seconds.
		if (!(last_touch_time + 90f >= Time.time))
		{
			if (IsFreeVersion())
			{
				if (IsAmazonOS())
				{
					ChartBoostAndroid.showInterstitial(chartboost_reactivation_name);
				}
				else
				{
					g_playhaven_requester_ad.SendMessage("RequestPlayHavenContent");
				}
			}
			last_touch_time = Time.time;
		}
		if (!(last_chartboost_time + 180f >= Time.time))
		{
			last_chartboost_time = Time.time;
		}
		// Polls tap points every 5 seconds; the counter resets to zero, dropping any time past 5.
		tapjoy_refresh_counter += Time.deltaTime;
		if (!(tapjoy_refresh_counter < 5f))
		{
			TapjoyPlugin.GetTapPoints();
			tapjoy_refresh_counter = 0f;
		}
		// Escape saves through the pause path before quitting, so the board survives the exit.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnApplicationPause(true);
			Application.Quit();
		}
	}

	/// <summary>
	/// Advances an active shake one step per physics tick and pushes every coin backward for that
	/// tick. A normal shake moves the plate for 20 ticks and restores it on the 21st.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (vibrating)
		{
			Vector3 position;
			if (vibrate_counter < vibrate_count)
			{
				position = main_bet_org_pos;
				// Giant shake: row 2 moves the plate by 5.5 / 8 = 0.6875 up and 5 / 12 ≈ 0.417
				// back.
				if (vibrate_count == 10)
				{
					position.x += vibrate_offsets_for_giant[vibrate_counter][0] / 12f;
					position.y += vibrate_offsets_for_giant[vibrate_counter][1] / 8f;
					position.z += vibrate_offsets_for_giant[vibrate_counter][2] / 12f;
				}
				else
				{
					// Normal shake: row 1 moves the plate by -0.5 / 15 ≈ -0.033 in x, 3 / 15 = 0.2
					// in y and -1 / 15 ≈ -0.067 in z.
					position.x += vibrate_offsets[vibrate_counter][0] / 15f;
					position.y += vibrate_offsets[vibrate_counter][1] / 15f;
					position.z += vibrate_offsets[vibrate_counter][2] / 15f;
				}
				g_mainBet.transform.position = position;
				vibrate_counter++;
			}
			else
			{
				// End of shake: the exact saved pose is put back and the plate's movement resumes.
				vibrate_counter = 0;
				vibrating = false;
				g_mainBet.transform.position = main_bet_org_pos;
				g_mainBet.transform.rotation = main_bet_org_rot;
				BedPlateMoving bedPlateMoving = (BedPlateMoving)moving_bet.GetComponent(typeof(BedPlateMoving));
				bedPlateMoving.pause(false);
			}
		}
		// On the tick the shake ends, vibrating is already false, so no push is applied.
		if (!vibrating)
		{
			return;
		}
		GameObject coin = null;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(g_arr_coins);
		while (enumerator.MoveNext())
		{
			object obj = enumerator.Current;
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			coin = (GameObject)obj;
			// The normal shake pushes coins with acceleration 8 and the giant shake with 6. Coins
			// need a rigidbody, and a null list entry would fail here.
			if (vibrate_count == 20)
			{
				coin.rigidbody.AddForce(Vector3.back * 8f, ForceMode.Acceleration);
				UnityRuntimeServices.Update(enumerator, coin);
			}
			else
			{
				coin.rigidbody.AddForce(Vector3.back * 6f, ForceMode.Acceleration);
				UnityRuntimeServices.Update(enumerator, coin);
			}
		}
	}

	/// <summary>
	/// Lays out a 2 by 4 grid at firstline_position and a 4 by 7 grid at secondline_position, 36
	/// normal coins in all, plus one prize coin and one shower coin, all with sound off.
	/// </summary>
	public virtual void createFirstLayoutCoins()
	{
		int row = 0;
		int column = 0;
		Vector3 pos = Vector3.zero;
		row = 0;
		while (row < 2)
		{
			column = 0;
			while (column < 4)
			{
				// Columns step in +x and rows step in -z by coin_size, so row 1, column 3 sits 6
				// units right and 2 units back from the line origin.
				pos.x = firstline_position.position.x + coin_size.x * column;
				pos.y = firstline_position.position.y;
				pos.z = firstline_position.position.z - coin_size.y * row;
				// This quaternion is roughly a quarter turn about the x axis, laying each coin
				// flat.
				GameObject coin = g_scr_bonus_manager.createCoin(CoinType.Normal, PrizeType.Prize1, PrizeSubType.PrizeSub_1, pos, new Quaternion(0.7f, 0f, 0f, -0.7f));
				coin.SendMessage("enableSound", false, SendMessageOptions.DontRequireReceiver);
				addCoin(coin);
				column++;
			}
			row++;
		}
		row = 0;
		while (row < 4)
		{
			column = 0;
			while (column < 7)
			{
				pos.x = secondline_position.position.x + coin_size.x * column;
				pos.y = secondline_position.position.y;
				pos.z = secondline_position.position.z - coin_size.y * row;
				GameObject coin = g_scr_bonus_manager.createCoin(CoinType.Normal, PrizeType.Prize1, PrizeSubType.PrizeSub_1, pos, new Quaternion(0.7f, 0f, 0f, -0.7f));
				coin.SendMessage("enableSound", false, SendMessageOptions.DontRequireReceiver);
				addCoin(coin);
				column++;
			}
			row++;
		}
		GameObject prize_coin = g_scr_bonus_manager.createCoin(CoinType.CoinPrize, PrizeType.Prize3, PrizeSubType.PrizeSub_3, firstprize_transform.position, firstprize_transform.rotation);
		if (!(prize_coin == null))
		{
			prize_coin.SendMessage("enableSound", false, SendMessageOptions.DontRequireReceiver);
			addCoin(prize_coin);
		}
		GameObject bonus_coin = g_scr_bonus_manager.createCoin(CoinType.CoinShower, PrizeType.Prize1, PrizeSubType.PrizeSub_1, firstbonus_transform.position, firstbonus_transform.rotation);
		if (!(bonus_coin == null))
		{
			bonus_coin.SendMessage("enableSound", false, SendMessageOptions.DontRequireReceiver);
			addCoin(bonus_coin);
		}
	}

	/// <summary>
	/// Starts a 20-step shake with the shake sound. A call during a shake only logs, and nothing
	/// happens if there is no plate.
	/// </summary>
	public virtual void vibrateMainBet()
	{
		if (vibrating)
		{
			Debug.Log("Already vibrating");
		}
		else
		{
			if (!(g_mainBet != null))
			{
				return;
			}
			// The plate's own movement is paused so it does not fight the offsets applied in
			// FixedUpdate.
			BedPlateMoving bedPlateMoving = (BedPlateMoving)moving_bet.GetComponent(typeof(BedPlateMoving));
			bedPlateMoving.pause(true);
			main_bet_org_pos = g_mainBet.transform.position;
			main_bet_org_rot = g_mainBet.transform.rotation;
			vibrating = true;
			vibrate_counter = 0;
			vibrate_count = 20;
			vibrate_offsets_temp = vibrate_offsets;
			PlayEffect(SoundType.Sound_Shake, new Vector3(0f, 0f, 0f));
		}
	}

	/// <summary>
	/// Same as vibrateMainBet but with the 10-row giant table and no sound.
	/// </summary>
	public virtual void vibrateMainBetForGiantCoin()
	{
		if (vibrating)
		{
			Debug.Log("Already vibrating");
			return;
		}
		if (!(g_mainBet != null))
		{
			return;
		}
		BedPlateMoving bedPlateMoving = (BedPlateMoving)moving_bet.GetComponent(typeof(BedPlateMoving));
		bedPlateMoving.pause(true);
		Debug.Log("============Vibrating for giant coin.");
		main_bet_org_pos = g_mainBet.transform.position;
		main_bet_org_rot = g_mainBet.transform.rotation;
		vibrating = true;
		vibrate_counter = 0;
		vibrate_count = 10;
		vibrate_offsets_temp = vibrate_offsets_for_giant;
	}

	/// <summary>
	/// Null coins are ignored, so the list only grows with real objects.
	/// </summary>
	public virtual void addCoin(GameObject c)
	{
		if (!(c == null))
		{
			g_arr_coins.Add(c);
		}
	}

	/// <summary>
	/// Removes only the first matching entry and stops at once, so the list is not enumerated after
	/// it changes.
	/// </summary>
	public virtual void removeCoin(GameObject c_remove)
	{
		int index = 0;
		GameObject coin = null;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(g_arr_coins);
		while (enumerator.MoveNext())
		{
			object obj = enumerator.Current;
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			coin = (GameObject)obj;
			if (coin == c_remove)
			{
				g_arr_coins.RemoveAt(index);
				break;
			}
			index++;
		}
	}

	/// <summary>
	/// Random.Range with integers excludes the upper bound, giving an index from 0 to length - 1.
	/// An empty board does nothing.
	/// </summary>
	public virtual void replaceRandomCoinWithBonus(int type)
	{
		int length = g_arr_coins.length;
		if (length == 0)
		{
			return;
		}
		int index = UnityEngine.Random.Range(0, length);
		object obj = g_arr_coins[index];
		if (!(obj is GameObject))
		{
			obj = RuntimeServices.Coerce(obj, typeof(GameObject));
		}
		GameObject coin = (GameObject)obj;
		replaceCoinWithBonus(coin, (CoinType)type);
	}

	/// <summary>
	/// Only a Normal coin is replaced: it leaves the list, is destroyed, and a bonus item of the
	/// given type is created at its pose. Coins of any other type are left alone.
	/// </summary>
	public virtual void replaceCoinWithBonus(GameObject coin, CoinType type)
	{
		Vector3 position = coin.transform.position;
		Quaternion rotation = coin.transform.rotation;
		CoinType coinType = ((CoinAction)coin.GetComponent(typeof(CoinAction))).coin_type;
		switch (coinType)
		{
		case CoinType.Normal:
			removeCoin(coin);
			UnityEngine.Object.DestroyObject(coin);
			g_scr_bonus_manager.createBonusItem(position, rotation, type);
			break;
		}
	}

	/// <summary>
	/// Stores the mode and applies its camera layout at once.
	/// </summary>
	public virtual void setGameMode(GameMode m)
	{
		g_gamemode = m;
		refreshCamerasByGameMode(g_gamemode);
	}

	/// <summary>
	/// The main and effect cameras always stay on. The prize, prize-background and selection
	/// cameras switch together, the menu shows in Playing and CoinShopAlert, and the help camera
	/// serves both HelpPage and CoinKey with a mask for each.
	/// </summary>
	public virtual void refreshCamerasByGameMode(GameMode m)
	{
		g_camera_main.active = true;
		g_camera_prize.active = m == GameMode.Prize;
		g_camera_prizebg.active = g_camera_prize.active;
		g_camera_selection.active = g_camera_prize.active;
		g_camera_menu.active = (m == GameMode.Playing || m == GameMode.CoinShopAlert);
		// Runs after the menu camera's state is set, because the particle state depends on it.
		refreshCoinshopParticleState();
		g_camera_effect.active = true;
		g_camera_coinshop.active = m == GameMode.CoinShop;
		g_camera_welcome.active = m == GameMode.Welcome;
		g_camera_help.active = m == GameMode.HelpPage || m == GameMode.CoinKey;
		if (g_camera_help.active)
		{
			g_scr_helpcamera.refreshMask(m);
		}
		g_camera_coinshop_alert.active = m == GameMode.CoinShopAlert;
		g_camera_spinwheel.active = m == GameMode.SpinWheel;
		g_camera_saleinfo.active = m == GameMode.SaleInfo;
	}

	/// <summary>
	/// Counts list entries, including any null ones.
	/// </summary>
	public virtual int getCoinCount()
	{
		return g_arr_coins.length;
	}

	/// <summary>
	/// Counts every coin type except Normal and CoinPrize, skipping null entries.
	/// </summary>
	public virtual int getBonusCount()
	{
		int count = 0;
		for (int i = 0; i < g_arr_coins.length; i++)
		{
			object obj = g_arr_coins[i];
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			GameObject coin = (GameObject)obj;
			if (coin == null)
			{
				continue;
			}
			CoinType coin_type = ((CoinAction)coin.GetComponent(typeof(CoinAction))).coin_type;
			if (coin_type != CoinType.Normal && coin_type != CoinType.CoinPrize)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Counts only CoinPrize coins, skipping null entries.
	/// </summary>
	public virtual int getPrizeCount()
	{
		int count = 0;
		for (int i = 0; i < g_arr_coins.length; i++)
		{
			object obj = g_arr_coins[i];
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			GameObject coin = (GameObject)obj;
			if (coin == null)
			{
				continue;
			}
			CoinType coin_type = ((CoinAction)coin.GetComponent(typeof(CoinAction))).coin_type;
			if (coin_type == CoinType.CoinPrize)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The particle emits only when the flag is set and the menu camera is enabled.
	/// </summary>
	public virtual void refreshCoinshopParticleState()
	{
		bool enabled = coinshop_particle_enabled;
		if (enabled)
		{
			enabled = g_camera_menu.enabled;
		}
		EnableParticle(g_coinshop_particle, enabled);
	}

	public virtual void PlayGlobalAudio(SoundType a)
	{
		g_scr_audiocontainer.PlayGlobalAudio(a);
	}

	public virtual SoundType GetSoundTypeOfCoin(CoinType coin)
	{
		return g_scr_audiocontainer.GetSoundTypeOfCoin(coin);
	}

	public virtual void PlayEffect(SoundType a, Vector3 pos)
	{
		g_scr_audiocontainer.PlayEffect(a, pos);
	}

	/// <summary>
	/// Scores are reported only on Amazon OS devices; elsewhere the call does nothing.
	/// </summary>
	public virtual void reportScore(int score)
	{
		if (IsAmazonOS())
		{
			g_scr_gamecircle_listener.reportScore(score);
		}
	}

	/// <summary>
	/// On Amazon OS, requests item data for the four pack ids of this platform. Elsewhere it starts
	/// Google billing, and the ids are queried later in IAB_billingSupportedEvent.
	/// </summary>
	public virtual void initializeInAppPurchase()
	{
		UnityScript.Lang.Array array = new UnityScript.Lang.Array(new object[4]
		{
			GetStaticValByPlatform(typeof(Global), "inapp_100coins_"),
			GetStaticValByPlatform(typeof(Global), "inapp_350coins_"),
			GetStaticValByPlatform(typeof(Global), "inapp_750coins_"),
			GetStaticValByPlatform(typeof(Global), "inapp_1200coins_")
		});
		if (CSGlobal.IsAmazonOS())
		{
			AmazonIAP.initiateItemDataRequest((string[])array.ToBuiltin(typeof(string)));
		}
		else
		{
			GoogleIAB.init(inapp_key_android);
		}
	}

	/// <summary>
	/// Billing-supported callback: enables purchases and queries the four pack ids for this
	/// platform.
	/// </summary>
	public virtual void IAB_billingSupportedEvent()
	{
		googleIAB_enabled = true;
		UnityScript.Lang.Array array = new UnityScript.Lang.Array(new object[4]
		{
			GetStaticValByPlatform(typeof(Global), "inapp_100coins_"),
			GetStaticValByPlatform(typeof(Global), "inapp_350coins_"),
			GetStaticValByPlatform(typeof(Global), "inapp_750coins_"),
			GetStaticValByPlatform(typeof(Global), "inapp_1200coins_")
		});
		GoogleIAB.queryInventory((string[])array.ToBuiltin(typeof(string)));
	}

	public virtual void IAB_queryInventorySucceededEvent()
	{
	}

	public virtual void Amazon_itemDataRequestFinishedEvent()
	{
	}

	public virtual void purchaseItem(int idx)
	{
	}

	/// <summary>
	/// Amazon OS sends the purchase to Amazon; other devices need billing to have been reported
	/// supported, otherwise the request is only logged.
	/// </summary>
	public virtual void purchaseItem(string item_id)
	{
		if (IsAmazonOS())
		{
			AmazonIAP.initiatePurchaseRequest(item_id);
		}
		else if (googleIAB_enabled)
		{
			CSGlobal.consumeGoogleIABProduct(item_id);
		}
		else
		{
			Debug.Log("MYLOG : Google IAB is not supported yet.");
		}
	}

	/// <summary>
	/// Maps a purchased id to a coin amount by comparing it with this platform's four pack ids, so
	/// paid builds match their _paid ids.
	/// </summary>
	public virtual void purchaseSuccessed(string id)
	{
		int num = 0;
		Debug.Log(RuntimeServices.op_Addition("purchase Successed called with id = ", id));
		object staticValByPlatform = GetStaticValByPlatform(typeof(Global), "inapp_100coins_");
		if (!(staticValByPlatform is string))
		{
			staticValByPlatform = RuntimeServices.Coerce(staticValByPlatform, typeof(string));
		}
		string text = (string)staticValByPlatform;
		object staticValByPlatform2 = GetStaticValByPlatform(typeof(Global), "inapp_350coins_");
		if (!(staticValByPlatform2 is string))
		{
			staticValByPlatform2 = RuntimeServices.Coerce(staticValByPlatform2, typeof(string));
		}
		string text2 = (string)staticValByPlatform2;
		object staticValByPlatform3 = GetStaticValByPlatform(typeof(Global), "inapp_750coins_");
		if (!(staticValByPlatform3 is string))
		{
			staticValByPlatform3 = RuntimeServices.Coerce(staticValByPlatform3, typeof(string));
		}
		string text3 = (string)staticValByPlatform3;
		object staticValByPlatform4 = GetStaticValByPlatform(typeof(Global), "inapp_1200coins_");
		if (!(staticValByPlatform4 is string))
		{
			staticValByPlatform4 = RuntimeServices.Coerce(staticValByPlatform4, typeof(string));
		}
		string text4 = (string)staticValByPlatform4;
		// Each pack grants more than its name: 100 gives 120, 350 gives 450, 750 gives 1050 and
		// 1200 gives 1800.
		if (id.CompareTo(text) == 0)
		{
			num = 120;
		}
		else if (id.CompareTo(text2) == 0)
		{
			num = 450;
		}
		else if (id.CompareTo(text3) == 0)
		{
			num = 1050;
		}
		else if (id.CompareTo(text4) == 0)
		{
			num = 1800;
		}
		// An id matching no pack leaves num at 0, so the manager is still called, with zero coins.
		g_scr_score_manager.IncreaseAvailableCoinCount(num, true);
	}

	public virtual void purchaseCancelled(string error)
	{
		Debug.Log(RuntimeServices.op_Addition("purchase cancelled called with error = ", error));
	}

	public virtual void purchaseFailed(string error)
	{
		Debug.Log(RuntimeServices.op_Addition("purchase failed called with error = ", error));
	}

	/// <summary>
	/// Credits any growth in tap points, then saves so the new total persists even when nothing was
	/// credited.
	/// </summary>
	public virtual void tapjoyTapPointsLoaded()
	{
		int new_coins = tapjoyGetNewCoins();
		if (new_coins > 0)
		{
			g_scr_score_manager.IncreaseAvailableCoinCount(new_coins, true);
		}
		saveToPlayerPrefs();
	}

	public virtual void tapjoyRequestGetTapPoints()
	{
		TapjoyPlugin.GetTapPoints();
	}

	/// <summary>
	/// Returns the rise in tap points since the stored total and stores the new total. Stored 50
	/// and queried 80 gives 30; a later query of 40 gives 0 and lowers the stored total to 40.
	/// </summary>
	public virtual int tapjoyGetNewCoins()
	{
		int tap_points = TapjoyPlugin.QueryTapPoints();
		int new_coins = tap_points - g_tapjoy_coins;
		new_coins = ((new_coins >= 0) ? new_coins : 0);
		g_tapjoy_coins = tap_points;
		return new_coins;
	}
}
