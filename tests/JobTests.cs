/*
 * Drives the game through the Play harness, one fact per job: each test makes a new Play, feeds Do
 * command strings such as screen taps, waits in seconds, collects, losses, pauses and resumes,
 * then checks the game mode, fields of the returned status line, objects found in the scene and
 * lines of the log. Status fields are matched with the bars around them, so that, for example,
 * "coins 4" cannot match "coins 43". The last test builds a second Play from the first one's prefs
 * to check what a restart brings back.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, each from its start or trigger to what must come out.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartShowsWelcomeWithTheFirstLayout()
	{
		Play p = new Play();
		Assert.Equal(GameMode.Welcome, p.G.g_gamemode);
		// Only the first five bar-separated fields are compared, so fields further along the
		// status line can change without breaking this check.
		Assert.Equal("Welcome | coins 40 | score 0/100 | level 1 | board 38", string.Join(" | ", p.host.Status().Split(" | ").Take(5)));
		int[] types = Enumerable.Range(0, 38).Select(i => (int)Play.Type(p.Coin(i))).ToArray();
		Assert.Equal(36, types.Count(t => t == (int)CoinType.Normal));
		Assert.Equal(new[] { (int)CoinType.CoinPrize, (int)CoinType.CoinShower }, types.Skip(36));
		Assert.Contains("Chartboost : init", p.Log);
		Assert.Contains("GoogleIAB : init", p.Log);
		Assert.Contains("Coin Regeneration Limit : 40 Coins", p.host.Status());
	}

	[Fact]
	public void WelcomeLeadsToSaleInfoAndOn()
	{
		Play p = new Play();
		// Taps are pixel points on the 768 by 1024 screen the stubs default to, aimed at the
		// buttons of each screen.
		p.Do("tap 400 176");
		Assert.Equal(GameMode.SaleInfo, p.G.g_gamemode);
		Assert.Equal("saleinfo/Bg_sale", Play.Find<SaleInfoCamera>().texture_sale_bg.texture.name);
		p.Do("tap 379 775");
		Assert.Equal(GameMode.CoinShop, p.G.g_gamemode);
		// Puts the game straight back on the sale screen to try its other button without going
		// back through the shop.
		p.G.setGameMode(GameMode.SaleInfo);
		p.Do("tap 595 255");
		Assert.Equal(GameMode.Playing, p.G.g_gamemode);
	}

	[Fact]
	public void TapOnTheBoardDropsACoin()
	{
		Play p = new Play().Playing();
		// One tap spends a coin and adds it to the board: coins 40 to 39, board 38 to 39.
		Assert.Contains("| coins 39 | score 0/100 | level 1 | board 39 | slots 4 |", p.Do("tap 300 500"));
		Vector3 screen = Camera.main.WorldToScreenPoint(p.LastCoin().transform.position);
		// Projecting the dropped coin's world position back to the screen gives the tapped x of
		// 300, to two decimals.
		Assert.Equal(300f, screen.x, 2);
		Assert.True(p.LastCoin().transform.position.z <= 12f);
		Assert.Equal(CoinType.Normal, Play.Type(p.LastCoin()));
		Assert.True(p.G.taphere.GetComponent<TapHere>().touched);
		Assert.Contains("| slots 5 |", p.Do("wait 4"));
	}

	[Fact]
	public void CollectedCoinsAreCreditedWithABanner()
	{
		Play p = new Play().Playing();
		// Collecting three coins gives coins 40 + 3 = 43, score 3 and board 38 - 3 = 35.
		Assert.Contains("| coins 43 | score 3/100 | level 1 | board 35 |", p.Do("collect 3"));
		Assert.Equal("t_triple_coin", Play.Find<EffectAction>().transform.Find("MainTexture").guiTexture.texture.name);
		p.Do("wait 2");
		Assert.Null(Play.Find<EffectAction>());
		Assert.Matches("Generate bonus|Random bonus is failed", p.Log);
		Assert.Contains("| coins 43 | score 3/100 | level 1 | board 34 |", p.Do("lose 1"));
		// The tap spends one (42, board 35) and the collect gives it back (43, board 34), raising
		// the score to 4.
		Assert.Contains("| coins 43 | score 4/100 | level 1 | board 34 |", p.Do("tap 384 840", "collect 1"));
	}

	[Fact]
	public void ReachingTheTargetLevelsUp()
	{
		Play p = new Play().Playing();
		p.Sm.IncreaseScore(99);
		// 99 plus the one collected coin meets the target of 100, so the level goes to 2 and the
		// next target is 203.
		Assert.Contains("| score 100/203 | level 2 |", p.Do("collect 1"));
		Assert.NotNull(Play.Find<LevelupAction>());
		Assert.Contains("Sound : audio_levelup", p.Log);
		Assert.Contains("Etcetera : review App review : Congratulations! You made it to Level 2!", p.Log);
		Assert.Contains("Tapjoy : action complete", p.Log);
	}

	[Fact]
	public void ACoinWallRisesStaysAndSinks()
	{
		Play p = new Play().Playing();
		GameObject wall = p.G.g_scr_bonus_manager.coinWall_left;
		p.FrontCoin(CoinType.CoinWall);
		p.Do("collect 1", "wait 1.5");
		// The waits add up: the wall is at 1.5 after 1.5 s, still above 1 at 13.5 s, and back at
		// -2 by 16.5 s.
		Assert.Equal(1.5f, wall.transform.position.y, 0);
		Assert.NotNull(Play.Find<BonusCollectEffect>());
		p.Do("wait 12");
		Assert.True(wall.transform.position.y > 1f);
		p.Do("wait 3");
		Assert.Equal(-2f, wall.transform.position.y);
		Assert.Contains("Sound : audio_open_wall", p.Log);
		Assert.Contains("Sound : audio_close_wall", p.Log);
	}

	[Fact]
	public void ACollectedPrizeIsTalliedAndShown()
	{
		Play p = new Play().Playing();
		p.G.g_scr_bonus_manager.last_prize_gen_time = 1000f;
		p.Do("collect 38");
		Assert.Equal(1, p.G.g_scr_prize_manager.getPrizeCount(2, 2));
		Assert.NotNull(Play.Find<PrizeCollectEffect>());
		p.Do("wait 6");
		Assert.Null(Play.Find<PrizeCollectEffect>());
		Assert.Contains("Chartboost : show interstitial tiger cub prize", p.Log);
		Global.prize_collected_count = 3;
		p.FrontCoin(CoinType.CoinPrize);
		p.Do("collect 1", "wait 6");
		Assert.Equal(GameMode.SpinWheel, p.G.g_gamemode);
	}

	[Fact]
	public void TheSpinWheelPaysOnce()
	{
		Play p = new Play().Playing();
		p.G.setGameMode(GameMode.SpinWheel);
		p.Do("wait 0.1", "tap 384 622", "wait 2", "tap 384 622", "wait 9");
		string text = Play.Find<SpinWheel>().text_result.text;
		Match won = Regex.Match(text, "^You just won ([0-9]+) coins!$");
		Assert.True(won.Success, text);
		// The win is credited once: 40 plus the number in the result text, and the later check
		// shows it unchanged after the wheel closes.
		Assert.Equal(40 + int.Parse(won.Groups[1].Value), p.Sm.available_coin_count);
		p.Do("wait 3.1");
		Assert.Equal(GameMode.Playing, p.G.g_gamemode);
		Assert.Equal(40 + int.Parse(won.Groups[1].Value), p.Sm.available_coin_count);
	}

	[Fact]
	public void CoinsComeBackWhilePlaying()
	{
		Play p = new Play().Playing();
		p.Do("tap 384 600", "tap 384 600");
		Assert.Contains("\"20\"", p.Do("wait 9.3"));
		// Two taps leave 38; one coin comes back by 30.3 s, a second by 60.3 s, and none past 40,
		// the limit shown at start.
		Assert.Contains("| coins 39 |", p.Do("wait 21"));
		Assert.Contains("| coins 40 |", p.Do("wait 30"));
		Assert.Contains("| coins 40 |", p.Do("wait 30"));
	}

	[Fact]
	public void TimeAwayGivesCoins()
	{
		Play p = new Play().Playing();
		p.Do("tap 384 600", "tap 384 600", "tap 384 600", "tap 384 600", "tap 384 600");
		string status = p.Do("pause", "resume 900");
		// Five taps leave 35; after 900 seconds away, three coins come back (38) and the game
		// reopens on the welcome screen.
		Assert.StartsWith("Welcome | coins 38 |", status);
		Assert.Contains("\"While offline you gained 3 coins.\"", status);
	}

	[Fact]
	public void ARestartBringsTheGameBack()
	{
		Play p = new Play().Playing();
		p.Sm.IncreaseScore(120);
		p.G.g_scr_prize_manager.increasePrizeCount(4, 1, 2);
		Global.SetMute(true);
		Global.DisableNotifcation(true);
		TapjoyPlugin.AwardTapPoints(7);
		p.Do("tap 300 500", "wait 5.1");
		GameObject dropped = p.LastCoin();
		Vector3 place = dropped.transform.position;
		p.Do("pause");
		CoinType[] types = Enumerable.Range(0, p.G.getCoinCount()).Select(i => Play.Type(p.Coin(i))).ToArray();

		// The second Play starts from the first one's prefs, so everything checked below has to
		// come through them.
		Play again = new Play(p.prefs);
		Assert.Equal(new[] { 2, 120, 46, p.G.getCoinCount() }, new[] { again.Sm.current_level, again.Sm.current_score, again.Sm.available_coin_count, again.G.getCoinCount() });
		Assert.Equal(2, again.G.g_scr_prize_manager.getPrizeCount(4, 1));
		Assert.True(Global.g_mute && Global.g_disable_notification);
		Assert.Equal(7, Global.g_tapjoy_coins);
		GameObject restored = again.LastCoin();
		// Exact match: the stub's Vector3 and Quaternion keep default field-by-field equality,
		// with no tolerance.
		Assert.Equal(place, restored.transform.position);
		Assert.Equal(dropped.transform.rotation, restored.transform.rotation);
		Assert.Equal(types, Enumerable.Range(0, types.Length).Select(i => Play.Type(again.Coin(i))));
	}
}
