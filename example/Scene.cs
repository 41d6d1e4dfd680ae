/*
 * Builds the whole scene in code, in one fixed order: the Global object first, then the cameras,
 * managers and board pieces, then the coin and effect prefabs, each link assigned as its object is
 * made. Every object passes through Make, which records it in made. Once everything exists, Fill
 * walks the scripts of every recorded object and fills each public link still left null. Links are
 * assigned before that pass, so Fill keeps them. Objects must therefore be made before the final
 * pass for their scripts to be filled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part: builds in code the objects and links that the scripts look up, as the engine
/// would load them from the game's scene. The board lies flat, 16 wide and 30 deep, its front edge
/// toward -z; the main camera looks straight down at it from 40 above.
/// </summary>
public static class Scene
{
	static readonly Vector3 zero = Vector3.zero;
	/// <summary>
	/// Shared by every coin prefab and by the CoinSpawn point, so both carry the same orientation.
	/// </summary>
	static readonly Quaternion flat = new Quaternion(0.7f, 0f, 0f, -0.7f);
	/// <summary>
	/// Every object made during the current Build, in order; the final Fill pass walks it.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	public static Global Build()
	{
		// Cleared first so that a second Build fills only its own objects and none left from an
		// earlier one.
		made.Clear();
		// Made first so that every later link and every Fill can point at it.
		Global global = (Global)Make(Global.object_name, zero, typeof(Global)).GetComponent(typeof(Global));
		Transform eye = Make("CameraPlace", new Vector3(0f, 40f, 0f)).transform;
		eye.rotation = Quaternion.Euler(90f, 0f, 0f);
		// One transform serves as the camera place for all three device kinds, whichever platform
		// is set.
		global.transform_iphone_camera = global.transform_ipad_camera = global.transform_android_camera = eye;
		global.g_camera_main = Cam("MainCamera", typeof(MainCamera), typeof(TouchHandling));
		// Camera.main looks up this tag, so without it Camera.main gives null.
		global.g_camera_main.gameObject.tag = "MainCamera";
		global.g_camera_main.transform.position = eye.position;
		// Copies the place: 40 above the board, turned 90 degrees about x, so it looks straight
		// down.
		global.g_camera_main.transform.rotation = eye.rotation;
		global.g_camera_effect = Cam("EffectCamera", typeof(EffectCameraScript));
		global.g_camera_menu = Cam("MenuCamera", typeof(MenuCamera));
		global.g_camera_prize = Cam("PrizeCamera", typeof(PrizeCamera));
		global.g_camera_prizebg = Cam("PrizeBgCamera");
		global.g_camera_selection = Cam("SelectionCamera");
		global.g_camera_mainmenu = Cam("MainMenuCamera", typeof(MainMenu)).gameObject;
		global.g_camera_coinshop = Cam("CoinShopCamera", typeof(CoinShopCamera));
		global.g_camera_welcome = Cam("WelcomeCamera", typeof(WelcomeCamera));
		global.g_camera_help = Cam("HelpCamera", typeof(HelpCamera));
		global.g_camera_coinshop_alert = Cam("CoinShopAlertCamera", typeof(CoinShopAlertCamera));
		// These two cameras are kept nowhere in Global, but their scripts are still filled, since
		// Make records them in made.
		Cam("12.SpinWheelCamera", typeof(SpinWheel));
		Cam("13.SaleInfoCamera", typeof(SaleInfoCamera));
		global.g_score_manager = Make("ScoreManager", zero, typeof(ScoreManager));
		global.g_bonus_manager = Make("BonusManager", zero, typeof(BonusManager));
		global.g_prize_manager = Make("5.2. PrizeManager", zero, typeof(PrizeManager));
		global.g_audio_container = Make("AudioContainer", zero, typeof(AudioContainer), typeof(AudioSource));
		global.g_playhaven_requester_ad = Make("PlayHavenAd", zero, typeof(PlayHavenContentRequester));
		global.g_playhaven_requester_moregame = Make("PlayHavenMoreGames", zero, typeof(PlayHavenContentRequester));
		global.g_coinshop_particle = Make("CoinShopParticle", zero, typeof(ParticleSystem), typeof(ParticleController));
		global.g_scr_gamecenter_listner = (GameCenterEventListener)Make("GameCenterListener", zero, typeof(GameCenterEventListener)).GetComponent(typeof(GameCenterEventListener));
		global.g_scr_gamecircle_listener = (GameCircleListener)Make("GameCircleListener", zero, typeof(GameCircleListener)).GetComponent(typeof(GameCircleListener));
		global.inapp_listener = Make("InAppListener", zero, typeof(InAppEventListener));
		global.tapjoy_listener = Make("TapjoyListener", zero, typeof(TapjoyEventListener));
		global.g_mainBet = Make("Board", zero, typeof(BoxCollider), typeof(BoardContact));
		// Scales the board to 16 wide and 30 deep, so its edges lie at x = ±8 and z = ±15.
		global.g_mainBet.transform.localScale = new Vector3(16f, 1f, 30f);
		global.moving_bet = Make("PusherPlate", new Vector3(0f, 1f, 12f), typeof(BedPlateMoving));
		global.taphere = Make("TapHere", zero, typeof(TapHere), typeof(Renderer));
		global.firstline_position = Make("FirstLine", new Vector3(-3f, 1f, 8f)).transform;
		global.secondline_position = Make("SecondLine", new Vector3(-6f, 1f, 2f)).transform;
		global.firstprize_transform = Make("FirstPrize", new Vector3(-1f, 2f, 10f)).transform;
		global.firstbonus_transform = Make("FirstBonus", new Vector3(1f, 2f, 10f)).transform;
		// Host.Fall finds both collectors by these exact names. This one lies past the front edge
		// (z = -17 < -15), and "collect N" hands it the N coins with the lowest z. "lose N" hands
		// the one at x = 10, past the side edge, the N coins farthest from x = 0.
		Make("Receivecoin_Bet", new Vector3(0f, -2f, -17f));
		Make("ReceiveFailedcoin_Bet", new Vector3(10f, -2f, 0f));
		FollowTransform follow = (FollowTransform)Make("PlateShadow", zero, typeof(FollowTransform)).GetComponent(typeof(FollowTransform));
		follow.targetTransform = global.moving_bet.transform;
		follow.faceForward = true;

		BonusManager bm = (BonusManager)global.g_bonus_manager.GetComponent(typeof(BonusManager));
		// One prefab serves as Global's coin, the bonus manager's normal coin and, below, the
		// touch handler's drop coin.
		global.prefab_coin = bm.prefab_coinnormal = Coin("Coin");
		bm.prefab_bonus1 = Coin("SilverCoin");
		bm.prefab_coinwalls = Coin("CoinWallBonus");
		bm.prefab_coinshower = Coin("CoinShowerBonus");
		bm.prefab_coingift = Coin("CoinGiftBonus");
		bm.prefab_coingiant = Coin("GiantBonus");
		bm.prefab_coinxp15 = Coin("XP15");
		bm.prefab_coinxp30 = Coin("XP30");
		bm.prefab_coinxp50 = Coin("XP50");
		bm.prefab_giantcoin = Coin("GiantCoin");
		// Sets the 40 fields prefab_prize1_1 to prefab_prize10_4 by name, with i and j each one
		// above a PrizeType and a PrizeSubType value. If a name is missing, GetField gives null
		// and SetValue then throws NullReferenceException.
		for (int i = 1; i <= 10; i++)
			for (int j = 1; j <= 4; j++)
				typeof(BonusManager).GetField("prefab_prize" + i + "_" + j).SetValue(bm, Coin("Prize" + i + "_" + j));
		bm.giantcoin_pos = Make("GiantCoinPlace", new Vector3(0f, 5f, 10f));
		// The walls stand at x = ±8.5, just outside the board's side edges at ±8, and 2 below its
		// top.
		bm.coinWall_left = Make("CoinWallLeft", new Vector3(-8.5f, -2f, 0f), typeof(CoinWallAction));
		bm.coinWall_right = Make("CoinWallRight", new Vector3(8.5f, -2f, 0f), typeof(CoinWallAction));
		bm.shower_pos = Make("ShowerPlace", new Vector3(-6f, 4f, 10f)).transform;
		bm.extra_coin_first_pos = Make("ExtraCoinPlace", new Vector3(-6f, 4f, 6f)).transform;
		bm.prize_gen_object = Make("PrizePlace", new Vector3(0f, 3f, 12f));

		TouchHandling touch = (TouchHandling)global.g_camera_main.GetComponent(typeof(TouchHandling));
		// The drop point is the same as PrizePlace: above the pusher plate's z of 12, near the
		// back.
		touch.object_for_first_position = Make("CoinSpawn", new Vector3(0f, 3f, 12f));
		touch.object_for_first_position.transform.rotation = flat;
		touch.objectForTouch = global.g_mainBet;
		touch.coinObject = global.prefab_coin;

		MenuCamera menu = (MenuCamera)global.g_camera_menu.GetComponent(typeof(MenuCamera));
		menu.particle_shake = Make("ShakeParticle", zero, typeof(ParticleSystem));
		menu.score_manager = global.g_score_manager;

		EffectCameraScript effects = (EffectCameraScript)global.g_camera_effect.GetComponent(typeof(EffectCameraScript));
		effects.prefab_one_coin = Effect(typeof(EffectAction), "MainTexture");
		effects.prefab_level_up = Effect(typeof(LevelupAction), "MainTexture", "MainParticle");
		effects.prefab_bonus_collect = Effect(typeof(BonusCollectEffect), "MainTexture");
		effects.prefab_prize_collect = Effect(typeof(PrizeCollectEffect), "MainTexture", "MainParticle", "HeresFreeGame", "PrizeCollect_bg");

		// Taken before Fill makes any child, so it holds only the scripts present at this point.
		// Fill gives screen texts and textures only to the scripts in this set.
		HashSet<UnityEngine.Object> inScene = new HashSet<UnityEngine.Object>(UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)));
		// Iterates a copy because Fill calls Make, which adds to made; changing a List during its
		// own foreach throws InvalidOperationException.
		foreach (GameObject go in made.ToArray())
			foreach (Component c in go.GetComponents(typeof(MonoBehaviour)))
				Fill((MonoBehaviour)c, global, inScene.Contains(c));
		return global;
	}

	static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name);
		// The position is set before any component is added.
		go.transform.position = position;
		foreach (Type t in components)
			go.AddComponent(t);
		made.Add(go);
		return go;
	}

	static Camera Cam(string name, params Type[] scripts)
	{
		GameObject go = Make(name, zero, typeof(Camera));
		foreach (Type t in scripts)
			go.AddComponent(t);
		// The Camera is added before the scripts, so it is the component this returns.
		return go.camera;
	}

	// A coin prefab: lying flat, with its physics parts, its sound and its two particles.
	static GameObject Coin(string name)
	{
		GameObject coin = Make(name, zero, typeof(CoinAction), typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
		coin.transform.rotation = flat;
		Make("BonusParticle", zero, typeof(ParticleSystem)).transform.parent = coin.transform;
		Make("PrizeParticle", zero, typeof(ParticleSystem)).transform.parent = coin.transform;
		FrameRunner.MakePrefab(coin);
		return coin;
	}

	// An effect prefab; its screen textures sit at the middle of the viewport.
	static GameObject Effect(Type script, params string[] children)
	{
		// The effect object takes its script type's name, for example "LevelupAction".
		GameObject effect = Make(script.Name, zero, script);
		foreach (string child in children)
			Make(child, new Vector3(0.5f, 0.5f, 0f), child.EndsWith("Particle") ? typeof(ParticleSystem) : typeof(GUITexture)).transform.parent = effect.transform;
		FrameRunner.MakePrefab(effect);
		return effect;
	}

	// The inspector's part, done generically: every empty link to Global, texture, sound or font is
	// filled, and an empty screen text or texture of a scene script gets one of its own, at the
	// middle of the viewport (WelcomeCamera places its textures from the corner itself).
	static void Fill(MonoBehaviour script, Global global, bool inScene)
	{
		// Only public instance fields are looked at; private and static links stay as they are.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			object value = null;
			// Any field already set keeps its value, so links assigned in Build, such as
			// touch.coinObject, are never overwritten.
			if (f.GetValue(script) != null)
				continue;
			// Matched by name whatever the field's type; scripts then take the Global component
			// from this GameObject themselves.
			if (f.Name == "g_global")
				value = global.gameObject;
			else if (t == typeof(Global))
				value = global;
			else if (t == typeof(Texture) || t == typeof(Texture2D))
				value = new Texture2D { name = f.Name };
			else if (t == typeof(AudioClip))
				value = new AudioClip { name = f.Name };
			else if (t == typeof(Font))
				value = new Font { name = f.Name };
			else if (inScene && (t == typeof(GUITexture) || t == typeof(GUIText)))
			{
				// Added as a child of the script's object. WelcomeCamera's texts and textures
				// start at the origin; every other script's start at the viewport middle (0.5,
				// 0.5).
				GameObject child = Make(f.Name, script is WelcomeCamera ? zero : new Vector3(0.5f, 0.5f, 0f), t);
				child.transform.parent = script.transform;
				value = child.GetComponent(t);
			}
			if (value != null)
				f.SetValue(script, value);
		}
	}
}
