/*
 * Drives the game through the Play harness with scripted commands: taps at screen points, waits in
 * seconds, pause, resume and back. Each test then checks the mode at the start of the returned
 * status line, fields of the game objects, or the captured error log. Every test builds a fresh
 * Play, which reruns the static initialisers of Global and ScoreManager so no state carries over,
 * and most call Playing first to reach the play mode. After a tap jumps to another page, several
 * tests set the mode back to Playing directly so the next tap is read by the play menu again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game: the menus, the services and the engine-driven parts.
/// </summary>
public class MenuAndServiceJobTests
{
	[Fact]
	public void AFullMeterShakesTheBed()
	{
		Play p = new Play().Playing();
		// One second of play adds 0.8 to the shake meter, so the value read before the wait plus
		// 0.8 must match to three decimals.
		float meter = p.Sm.current_shake_progress;
		p.Do("wait 1");
		Assert.Equal(meter + 0.8f, p.Sm.current_shake_progress, 3);
		ParticleSystem particle = ((MenuCamera)p.G.g_scr_menucamera).particle_shake.particleSystem;
		Assert.False(particle.enableEmission);
		// A value of 250 is above what a shake needs, so the shake particles begin emitting within
		// the next 0.1 s.
		p.Sm.current_shake_progress = 250f;
		p.Do("wait 0.1");
		Assert.True(particle.enableEmission);
		p.Do("tap 70 416");
		// The plate position is taken before the shake frame, so the checks after it can show that
		// the pusher plate holds still while the bed shakes and moves again once the bed settles.
		Vector3 plate = p.G.moving_bet.transform.position;
		p.Do("wait 0.1");
		// The shake tap at 70 416 costs 150 points, taking the meter from 250 to 100.
		Assert.Equal(100f, p.Sm.current_shake_progress, 0);
		Assert.NotEqual(Vector3.zero, p.G.g_mainBet.transform.position);
		// During the shake the first coin is pushed toward negative z.
		Assert.True(p.Coin(0).rigidbody.force.z < 0f);
		Assert.Equal(plate, p.G.moving_bet.transform.position);
		Assert.Contains("Sound : audio_shake", p.Log);
		p.Do("wait 0.5");
		// Half a second later the bed is back at the origin.
		Assert.Equal(Vector3.zero, p.G.g_mainBet.transform.position);
		Assert.NotEqual(plate, p.G.moving_bet.transform.position);
	}

	[Fact]
	public void ThePlayMenuOpensEachPage()
	{
		Play p = new Play().Playing();
		// Each tap point opens one page, and the status line starts with the new mode; two
		// different points both lead to the coin shop.
		Assert.StartsWith("Prize", p.Do("tap 89 87"));
		p.G.setGameMode(GameMode.Playing);
		Assert.StartsWith("CoinShop", p.Do("tap 692 268"));
		p.G.setGameMode(GameMode.Playing);
		Assert.StartsWith("CoinShop", p.Do("tap 618 79"));
		p.G.setGameMode(GameMode.Playing);
		Assert.StartsWith("HelpPage", p.Do("tap 66 286"));
		p.G.setGameMode(GameMode.Playing);
		// These two taps reach outside services, so they are checked only through the lines
		// written to the log.
		p.Do("tap 689 586", "tap 689 431");
		Assert.Contains("PlayHaven : content request from PlayHavenMoreGames", p.Log);
		Assert.Contains("Tapjoy : offers for YOUR_TAPJOY_CURRENCY_ID_ANDROID", p.Log);
	}

	[Fact]
	public void ThePrizePageShowsTheTally()
	{
		Play p = new Play().Playing();
		p.Do("tap 89 87");
		// This adds 2 to subtype 3 of type 9; the page numbers types from 1, so the count shows as
		// the fourth figure of Prize 10.
		p.G.g_scr_prize_manager.increasePrizeCount(9, 3, 2);
		Assert.Contains("Prize 1 : 0 0 0 0 / Prize 2 : 0 0 0 0", p.Do("wait 0.1"));
		Assert.Contains("Prize 10 : 0 0 0 2", p.host.Status());
		// The tap at 73 115 is the back button here and on the shop and help pages below.
		Assert.StartsWith("Playing", p.Do("wait 0.5", "tap 73 115"));
		Assert.DoesNotContain("Prize 1 :", p.host.Status());
	}

	[Fact]
	public void TheCoinShopBuysOnlyWhenPaid()
	{
		Play p = new Play().Playing();
		// The first tap opens the shop, and the four package taps fail while the pays flag is
		// false, leaving the starting 40 coins.
		p.Do("tap 692 268", "tap 384 336", "tap 384 482", "tap 384 628", "tap 384 774");
		Assert.Equal(4, p.Log.Split("purchase failed called with error = unpaid").Length - 1);
		Assert.Equal(40, p.Sm.available_coin_count);
		GoogleIAB.pays = true;
		p.Do("tap 384 336", "tap 384 482", "tap 384 628", "tap 384 774");
		// Once purchases succeed, the four packages add 120, 450, 1050 and 1800 coins to the 40
		// already held.
		Assert.Equal(40 + 120 + 450 + 1050 + 1800, p.Sm.available_coin_count);
		Assert.StartsWith("Playing", p.Do("tap 73 115"));
	}

	[Fact]
	public void NoCoinsLeftShowsTheAlert()
	{
		Play p = new Play().Playing();
		// Taking away all 40 coins with the flag set empties the balance, so a drop tap opens the
		// alert instead of dropping a coin.
		p.Sm.IncreaseAvailableCoinCount(-40, true);
		Assert.StartsWith("CoinShopAlert", p.Do("tap 384 600"));
		// No coin was dropped, so the board count is still 38.
		Assert.Equal(38, p.G.getCoinCount());
		// From the alert, a tap at 384 590 after 0.6 s opens the coin shop, while a tap elsewhere
		// returns to play.
		Assert.StartsWith("CoinShop |", p.Do("wait 0.6", "tap 384 590"));
		p.G.setGameMode(GameMode.CoinShopAlert);
		Assert.StartsWith("Playing", p.Do("tap 300 300"));
		p.G.setGameMode(GameMode.CoinShopAlert);
		// Gaining even one coin while the alert is up returns the game to play by itself.
		p.Sm.IncreaseAvailableCoinCount(1, false);
		Assert.Equal(GameMode.Playing, p.G.g_gamemode);
	}

	[Fact]
	public void TheHelpPagesLeadOnAndBack()
	{
		Play p = new Play().Playing();
		p.Do("tap 66 286");
		Assert.StartsWith("CoinKey", p.Do("tap 385 351"));
		Assert.StartsWith("HelpPage", p.Do("tap 73 115"));
		p.Do("tap 385 471");
		Assert.Contains("Chartboost : show more apps", p.Log);
		HelpCamera help = (HelpCamera)p.G.g_scr_helpcamera;
		// The social and notification buttons on the help page are laid out with zero width.
		Assert.Equal(0f, Global.GetTextureRect(help.texture_help_btn_facebook).width);
		Assert.Equal(0f, Global.GetTextureRect(help.texture_help_btn_gamecenter).width);
		Assert.Equal(0f, Global.GetTextureRect(help.texture_help_btn_notification).width);
		Assert.StartsWith("Playing", p.Do("tap 73 115"));
	}

	[Fact]
	public void TapjoyPointsBecomeCoins()
	{
		Play p = new Play().Playing();
		// 25 awarded points turn into coins within 5 s, 40 + 25 = 65; a second wait still shows
		// 65, so the same points are not added twice, and 25 is kept under topjoyCoins.
		TapjoyPlugin.AwardTapPoints(25);
		Assert.Contains("| coins 65 |", p.Do("wait 5"));
		Assert.Equal(25, PlayerPrefs.GetInt("topjoyCoins"));
		Assert.Contains("| coins 65 |", p.Do("wait 5"));
	}

	[Fact]
	public void AnIdlePlayerIsShownAnAd()
	{
		Play p = new Play().Playing();
		// The ad request comes between 89 and 91 seconds of idle play.
		p.Do("wait 89");
		Assert.DoesNotContain("PlayHaven : content request from PlayHavenAd", p.Log);
		p.Do("wait 2");
		Assert.Contains("PlayHaven : content request from PlayHavenAd", p.Log);
	}

	[Fact]
	public void TheBackKeySavesAndQuits()
	{
		Play p = new Play().Playing();
		// One dropped coin takes the balance from 40 to 39; after the back key the prefs file on
		// disk already holds 39 in both entries.
		p.Do("tap 384 600", "back");
		Assert.True(Application.quitRequested);
		Assert.Contains("i\tavailable_coins\t39", System.IO.File.ReadAllText(p.prefs));
		Assert.Contains("i\tcoin_count\t39", System.IO.File.ReadAllText(p.prefs));
	}

	[Fact]
	public void TheHintBlinksUntilACoinDrops()
	{
		// Without Playing the hint blinks on the welcome screen; sampling every 0.6 s over 3 s
		// catches both states.
		Play p = new Play();
		Renderer hint = p.G.taphere.renderer;
		bool[] seen = Enumerable.Range(0, 5).Select(i => { p.Do("wait 0.6"); return hint.enabled; }).ToArray();
		Assert.Contains(true, seen);
		Assert.Contains(false, seen);
		// Dropping a coin hides the hint and it stays hidden for 3 s; after a pause, a resume one
		// second later and 1.2 s more of play, it shows again.
		p.Playing().Do("tap 384 600");
		Assert.False(hint.enabled);
		p.Do("wait 3");
		Assert.False(hint.enabled);
		p.Do("pause", "resume 1", "wait 1.2");
		Assert.True(hint.enabled);
	}

	[Fact]
	public void ThePusherPlateMovesBackAndForth()
	{
		// The plate moves 5 units per second and turns back after 10 units: z − 5 at 1 s, z − 10
		// at 2 s, z − 5 again at 3 s.
		Play p = new Play();
		float z = p.G.moving_bet.transform.position.z;
		p.Do("wait 1");
		Assert.Equal(z - 5f, p.G.moving_bet.transform.position.z, 1);
		p.Do("wait 1");
		Assert.Equal(z - 10f, p.G.moving_bet.transform.position.z, 0);
		p.Do("wait 1");
		Assert.Equal(z - 5f, p.G.moving_bet.transform.position.z, 0);
	}

	[Fact]
	public void SoundsPlayTheirClips()
	{
		Play p = new Play().Playing();
		// One drop leaves exactly one collected-sound line, and collect 1 takes one more coin and
		// logs a second.
		p.Do("tap 384 600", "wait 0.1");
		Assert.Single(p.Log.Split("\n"), l => l.StartsWith("Sound : audio_coin_collected plays at"));
		p.Do("collect 1");
		Assert.Equal(2, p.Log.Split("\n").Count(l => l.StartsWith("Sound : audio_coin_collected plays at")));
		p.G.PlayGlobalAudio(SoundType.Sound_Levelup);
		Assert.Contains("Sound : audio_levelup plays on AudioContainer", p.Log);
		((AudioContainer)p.G.g_scr_audiocontainer).audio_coin_collected = null;
		// With the clip set to null, collecting plays nothing, so the count of Sound lines is
		// unchanged.
		int played = p.Log.Split("Sound :").Length;
		p.Do("collect 1");
		Assert.Equal(played, p.Log.Split("Sound :").Length);
	}

	[Fact]
	public void TheVolumeKnobFollowsTheFinger()
	{
		// Dragging past the track's right end clamps the volume to 1 and the knob to xMax. A point
		// a quarter track past a 10-unit margin gives (w / 4) / (w − 10); with w = 210 that is
		// 52.5 / 200 = 0.2625.
		Play p = new Play().Playing();
		MainMenu menu = (MainMenu)p.G.g_scr_mainmenu;
		Rect knob = Global.GetTextureRect(menu.texture_volume_slider), track = Global.GetTextureRect(menu.texture_volume_slider_bg);
		Vector2 at = Global.ViewPointToScreen(new Vector2(knob.x + 5f, knob.y + 5f));
		Drag(at, TouchPhase.Began);
		Drag(Global.ViewPointToScreen(new Vector2(track.xMax + 50f, knob.y + 5f)), TouchPhase.Moved);
		Assert.Equal(1f, AudioListener.volume, 3);
		Assert.Equal(track.xMax, Global.GetTextureRect(menu.texture_volume_slider).x, 3);
		Drag(Global.ViewPointToScreen(new Vector2(track.x + 10f + track.width / 4f, knob.y + 5f)), TouchPhase.Moved);
		Assert.Equal((track.width / 4f) / (track.width - 10f), AudioListener.volume, 3);
		Drag(at, TouchPhase.Ended);
		// On the help page a touch at view point 10, 10 returns to play.
		p.G.setGameMode(GameMode.HelpPage);
		Drag(Global.ViewPointToScreen(new Vector2(10f, 10f)), TouchPhase.Began);
		Assert.Equal(GameMode.Playing, p.G.g_gamemode);
	}

	/// <summary>
	/// Sets a single touch and advances one frame, so each touch phase is handled in its own frame.
	/// </summary>
	static void Drag(Vector2 screen, TouchPhase phase)
	{
		Input.SetTouches(new Touch(phase, screen));
		FrameRunner.Step(Host.FrameTime);
	}

	[Fact]
	public void AFollowerCopiesItsTarget()
	{
		Play p = new Play();
		// After half a second the follower has the plate's position and rotation; turned 90
		// degrees about y, its forward points along x.
		FollowTransform follow = Play.Find<FollowTransform>();
		p.G.moving_bet.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		p.Do("wait 0.5");
		Assert.Equal(p.G.moving_bet.transform.position, follow.transform.position);
		Assert.Equal(1f, follow.transform.forward.x, 4);
	}

	[Fact]
	public void ParticlesSlowDown()
	{
		Play p = new Play();
		ParticleSystem ps = p.G.g_coinshop_particle.particleSystem;
		// After 0.1 s each velocity component has moved 0.15 toward zero: 1 becomes 0.85 and −0.5
		// becomes −0.35, while −0.02 stops at 0 rather than crossing it. The alpha ends at 80.
		ps.SetParticles(new[] { new ParticleSystem.Particle { velocity = new Vector3(1f, -0.02f, -0.5f) } }, 1);
		p.Do("wait 0.1");
		ParticleSystem.Particle[] got = new ParticleSystem.Particle[1];
		ps.GetParticles(got);
		Assert.Equal(0.85f, got[0].velocity.x, 4);
		Assert.Equal(0f, got[0].velocity.y);
		Assert.Equal(-0.35f, got[0].velocity.z, 4);
		Assert.Equal(80, got[0].color.a);
	}
}
