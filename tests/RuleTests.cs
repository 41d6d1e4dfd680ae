/*
 * Checks single rules of the game code directly: level targets, coin and shake limits, prize
 * tallies and the parameters they raise, refusals of random bonuses and prizes, platform lookups,
 * the spin wheel, bonus payouts and offline coins. Each test starts a fresh Play, whose reset of
 * the Global and ScoreManager statics keeps values set by hand in one test out of the next. Many
 * tests call ScoreManager, PrizeManager or BonusManager methods directly instead of tapping.
 * Restarts pass the same prefs path to a new Play so it reads the saved state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and refusals that the jobs rest on, related cases together.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Splitting gives one more piece than there are matches, so a log without the text counts 0.
	/// </summary>
	static int Count(string log, string text) { return log.Split(text).Length - 1; }

	[Fact]
	public void LevelTargetsGrowAndABigJumpPassesSeveralLevels()
	{
		Play p = new Play().Playing();
		// 250 points pass the level 1 target of 100 and the next one, landing on level 3 with a
		// target of 309. Although two levels are passed, only one level-up object exists and one
		// review line is logged.
		p.Sm.IncreaseScore(250);
		Assert.Contains("| score 250/309 | level 3 |", p.Do("wait 0.1"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(LevelupAction)));
		Assert.Equal(1, Count(p.Log, "Etcetera : review"));
	}

	[Fact]
	public void CoinChangesKeepTheLimitUnlessToldNot()
	{
		Play p = new Play();
		ScoreManager sm = p.Sm;
		// Without the flag the limit of 40 holds, so adding 5 at 40 returns 0. With the flag, 5 is
		// added and returned, −45 is returned in full to reach 0, and −1 at zero returns 0. At
		// zero the coin-shop particle is switched on.
		Assert.Equal(0, sm.IncreaseAvailableCoinCount(5, false));
		Assert.Equal(40, sm.available_coin_count);
		Assert.Equal(5, sm.IncreaseAvailableCoinCount(5, true));
		Assert.Equal(0, sm.IncreaseAvailableCoinCount(0, true));
		Assert.Equal(-45, sm.IncreaseAvailableCoinCount(-45, true));
		Assert.Equal(0, sm.IncreaseAvailableCoinCount(-1, true));
		Assert.Equal("0", sm.text_available_coin.text);
		Assert.True(p.G.coinshop_particle_enabled);
	}

	[Fact]
	public void ScoreChangesOfZeroOrBelowAnEmptyScoreAreIgnored()
	{
		Play p = new Play();
		// Negative changes to a score of 0 and changes of 0 are dropped, but once the score is 10,
		// −20 is applied and takes it to −10.
		p.Sm.IncreaseScore(-5);
		p.Sm.IncreaseScore(0);
		Assert.Equal(0, p.Sm.current_score);
		p.Sm.IncreaseScore(10);
		p.Sm.IncreaseScore(-20);
		Assert.Equal(-10, p.Sm.current_score);
	}

	[Fact]
	public void EachCoinKindPaysItsCoinsAndScore()
	{
		Play p = new Play().Playing();
		// Each tuple is a coin kind with the coins and score its collection adds; a coin-prize
		// coin adds neither.
		foreach (var (type, coins, score) in new[] { (CoinType.BonusCoin1, 1, 2), (CoinType.XP15, 1, 15), (CoinType.XP30, 1, 30), (CoinType.XP50, 1, 50), (CoinType.CoinPrize, 0, 0) })
		{
			int[] before = { p.Sm.available_coin_count, p.Sm.current_score };
			p.FrontCoin(type);
			p.Do("collect 1");
			Assert.Equal(new[] { before[0] + coins, before[1] + score }, new[] { p.Sm.available_coin_count, p.Sm.current_score });
		}
	}

	[Fact]
	public void NoSlotsLeftDropsNothing()
	{
		Play p = new Play().Playing();
		// Of six quick taps, five drop coins (40 to 35) and the sixth finds no slot left. Adding a
		// slot at zero still leaves 0, and within 3.5 s the slots are back to 5.
		Assert.Contains("| coins 35 | score 0/100 | level 1 | board 43 | slots 0 |", p.Do("tap 384 600", "tap 384 600", "tap 384 600", "tap 384 600", "tap 384 600", "tap 384 600"));
		p.Sm.IncreaseDropableCount(1);
		Assert.Equal(0, p.Sm.dropable_count);
		Assert.Contains("| slots 5 |", p.Do("wait 3.5"));
	}

	[Fact]
	public void TheShakeMeterDropsAStepAndIsCapped()
	{
		Play p = new Play().Playing();
		// decreaseShakeProgress takes 150 off, so 150 becomes 0 and 250 becomes 100. Play caps the
		// meter at 300, and at 99 a shake tap plays no shake sound.
		float[] after = new[] { 150f, 250f }.Select(v => { p.Sm.current_shake_progress = v; p.Sm.decreaseShakeProgress(); return p.Sm.current_shake_progress; }).ToArray();
		Assert.Equal(new[] { 0f, 100f }, after);
		p.Sm.current_shake_progress = 299.9f;
		p.Do("wait 1");
		Assert.Equal(300f, p.Sm.current_shake_progress);
		p.Sm.current_shake_progress = 99f;
		p.Do("tap 70 416");
		Assert.DoesNotContain("audio_shake", p.Log);
	}

	[Fact]
	public void ThePrizeTallyCountsSetsAndFindsMissingKinds()
	{
		Play p = new Play();
		PrizeManager pm = p.G.g_scr_prize_manager;
		// Type 0 gets 3, 1, 5, 2 across its four subtypes and type 1 gets 9 in each, giving
		// success counts of 1 and 6.
		int[] counts = { 3, 1, 5, 2 };
		for (int s = 0; s < 4; s++)
		{
			pm.increasePrizeCount(0, s, counts[s]);
			pm.increasePrizeCount(1, s, 9);
		}
		Assert.Equal(1, pm.getSuccessPrizeCount(0));
		Assert.Equal(6, pm.getSuccessPrizeCount(1));
		// Type 0 has no empty subtype, so the search returns −1. Empty type 2 gives 3 from start
		// 3, and once its subtype 0 holds a prize, start 0 gives 1.
		Assert.Equal(-1, pm.getZeroPrizeSubtype(0, 1));
		Assert.Equal(3, pm.getZeroPrizeSubtype(2, 3));
		pm.increasePrizeCount(2, 0, 1);
		Assert.Equal(1, pm.getZeroPrizeSubtype(2, 0));
		// Type 2 is the first type from 2 with subtype 1 empty. Searching subtype 0 from type 0
		// skips types 0, 1 and 2, which now hold prizes, and returns 3.
		Assert.Equal(2, pm.getZeroPrizeType(2, 1));
		Assert.Equal(3, pm.getZeroPrizeType(0, 0));
		// Taking 5 from a count of 1 stops at 0, and a negative count in the saved prefs is read
		// back as 0 by a restarted game.
		pm.increasePrizeCount(2, 0, -5);
		Assert.Equal(0, pm.getPrizeCount(2, 0));
		PlayerPrefs.SetInt("prize4_2", -3);
		p.Do("pause");
		PlayerPrefs.SetInt("prize4_2", -3);
		PlayerPrefs.Save();
		Assert.Equal(0, new Play(p.prefs).G.g_scr_prize_manager.getPrizeCount(4, 2));
	}

	[Fact]
	public void CompletedPrizeSetsRaiseTheParameters()
	{
		Play p = new Play();
		// Filling all four subtypes of types 0, 4, 6 and 9 completes four sets. The status then
		// reports a regeneration limit of 40 while the parameter reads 42.
		foreach (int type in new[] { 0, 4, 6, 9 })
			for (int s = 0; s < 4; s++)
				p.G.g_scr_prize_manager.increasePrizeCount(type, s, 2);
		Assert.Equal(new float[] { 26, 7, 15, 42 }, new float[] { Global.param_regeneration_max_counter, Global.param_coin_shower_count, Global.param_coinwall_stay_time, Global.param_coin_regeneration_limit });
		Assert.Contains("Coin Regeneration Limit : 40", p.host.Status());
	}

	[Fact]
	public void TheLevelSetsThePrizeAndBonusPace()
	{
		Play p = new Play();
		// At level 8 the prize interval is 92, with at most 3 prizes and 4 bonuses; level 200
		// brings the interval down to 5.
		p.Sm.SetLevel(8);
		Assert.Equal(new[] { 92f, 3f, 4f }, new[] { Global.param_prize_generation_interval, Global.max_prize_count, Global.max_bonus_count });
		p.Sm.SetLevel(200);
		Assert.Equal(5f, Global.param_prize_generation_interval);
	}

	[Fact]
	public void RandomBonusesAreRefusedNearTheLimits()
	{
		Play p = new Play();
		BonusManager bm = p.G.g_scr_bonus_manager;
		// A coin limit of 38 refuses every call, and so does a bonus limit of 1. With room under
		// both limits, at least one of 40 calls under seed 1 succeeds, and each success logs one
		// Generate bonus line.
		Global.max_coin_count = 38;
		Assert.DoesNotContain(true, Enumerable.Range(0, 10).Select(i => bm.generateRandomBonus()));
		Assert.Contains("coin count is already exceed.", p.Log);
		Global.max_coin_count = 60;
		Global.max_bonus_count = 1;
		Assert.DoesNotContain(true, Enumerable.Range(0, 10).Select(i => bm.generateRandomBonus()));
		Assert.Contains("bonus count is already exceed.", p.Log);
		Global.max_bonus_count = 100;
		Global.max_coin_count = 48;
		bool[] results = Enumerable.Range(0, 40).Select(i => bm.generateRandomBonus()).ToArray();
		Assert.Contains(true, results);
		Assert.Contains("when coinshower bonus is collected.", p.Log);
		Assert.Contains("when coingift bonus is collected.", p.Log);
		Assert.Contains("random range is ignored.", p.Log);
		Assert.Equal(results.Count(r => r), Count(p.Log, "Generate bonus"));
	}

	[Fact]
	public void RandomPrizesAreRefusedByCountAndInterval()
	{
		Play p = new Play();
		BonusManager bm = p.G.g_scr_bonus_manager;
		// A prize limit of 1 refuses outright. With room, a generation stamped just now refuses
		// when the interval is checked, but passing false skips that check. Moving the stamp 100 s
		// back lets a checked call through.
		Global.max_prize_count = 1;
		Assert.False(bm.generateRandomPrize(true));
		Global.max_prize_count = 5;
		bm.last_prize_gen_time = Time.time;
		Assert.False(bm.generateRandomPrize(true));
		Assert.Contains("prize generation interval", p.Log);
		Assert.True(bm.generateRandomPrize(false));
		Assert.Equal(2, p.G.getPrizeCount());
		bm.last_prize_gen_time = Time.time - 100f;
		Assert.True(bm.generateRandomPrize(true));
		Assert.Equal(3, p.G.getPrizeCount());
	}

	[Fact]
	public void PlatformValuesAreLookedUpByName()
	{
		new Play();
		// Each lookup joins the prefix with a suffix picked from Application.platform. On iPhone a
		// 640 × 1136 screen chooses the iPhone value over the iPad one, and on OSX this prefix has
		// no value, giving null.
		Assert.Equal("com.kingdom.coins.100coins", Global.GetStaticValByPlatform(typeof(Global), "inapp_100coins_"));
		Assert.Equal("YOUR_TAPJOY_CURRENCY_ID_ANDROID", Global.GetStaticValByPlatform(typeof(CSGlobal), "tapjoy_currency_"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal("YOUR_CHARTBOOST_APP_ID_IPAD", Global.GetStaticValByPlatform(typeof(Global), "chartboost_appid_"));
		Screen.width = 640;
		Screen.height = 1136;
		Assert.True(Global.IsIphone5());
		Assert.Equal("YOUR_CHARTBOOST_APP_ID_IPHONE", Global.GetStaticValByPlatform(typeof(Global), "chartboost_appid_"));
		Application.platform = RuntimePlatform.OSXPlayer;
		Assert.Equal("com.kingdom.coinsMAC.100", Global.GetStaticValByPlatform(typeof(Global), "inapp_100coins_"));
		Assert.Null(Global.GetStaticValByPlatform(typeof(Global), "chartboost_appid_"));
	}

	[Theory]
	[InlineData(100f, 33)]
	[InlineData(355f, 2)]
	public void TheWheelSnapsToTheNearestSlice(float angle, int coins)
	{
		Play p = new Play().Playing();
		p.G.setGameMode(GameMode.SpinWheel);
		p.Do("wait 0.1");
		SpinWheel wheel = Play.Find<SpinWheel>();
		// Private wheel fields are set by reflection to a stop already under way at the given
		// angle. After 0.1 s the wheel settles on a slice, where 100 degrees pays 33 coins and 355
		// pays 2.
		foreach (var f in new (string, object)[] { ("ang_current", angle), ("ang_velocity", 0f), ("ang_acceleration", -180f), ("prev_time", Time.time), ("state", SpinState.Stop_Pressed) })
			typeof(SpinWheel).GetField(f.Item1, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(wheel, f.Item2);
		p.Do("wait 0.1");
		Assert.Equal("You just won " + coins + " coins!", wheel.text_result.text);
		Assert.Equal(40 + coins, p.Sm.available_coin_count);
	}

	[Fact]
	public void BonusKindsBringTheirCoins()
	{
		Play p = new Play().Playing();
		// A coin shower adds 6 coins to the board, and a coin gift adds the four listed kinds at
		// the next indexes. With the parameter at 3, a giant bonus adds a giant coin first and
		// brings the board to 15 above its start; the vibration line comes a frame later.
		int board = p.G.getCoinCount();
		p.FrontCoin(CoinType.CoinShower);
		p.Do("collect 1");
		Assert.Equal(board + 6, p.G.getCoinCount());
		p.FrontCoin(CoinType.CoinGift);
		p.Do("collect 1");
		Assert.Equal(new[] { CoinType.CoinWall, CoinType.CoinShower, CoinType.CoinGift, CoinType.BonusCoinGiant }, Enumerable.Range(board + 6, 4).Select(i => Play.Type(p.Coin(i))));
		Global.param_giant_to_more_coins_count = 3;
		p.FrontCoin(CoinType.BonusCoinGiant);
		p.Do("collect 1");
		Assert.Equal(CoinType.GiantCoin, Play.Type(p.Coin(board + 10)));
		Assert.Equal(board + 15, p.G.getCoinCount());
		p.Do("wait 0.1");
		Assert.Contains("Vibrating for giant coin", p.Log);
	}

	[Fact]
	public void LoadedCoinsLandQuietly()
	{
		Play p = new Play().Playing();
		// 30 points lead to a giant-coin vibration, but a restart from the saved state reloads the
		// coins with no vibration and no sound.
		p.Sm.IncreaseScore(30);
		p.Do("wait 0.5", "pause");
		Assert.Contains("Vibrating for giant coin", p.Log);
		Play again = new Play(p.prefs);
		again.Do("wait 0.5");
		Assert.DoesNotContain("Vibrating for giant coin", again.Log);
		Assert.DoesNotContain("Sound :", again.Log);
	}

	[Fact]
	public void OfflineCoinsStopAtTheLimit()
	{
		Play p = new Play().Playing();
		// Offline time adds coins only up to the limit of 40. At 40, 900 s adds nothing; at 35,
		// 299 s adds nothing, while 3000 s gives 5 and reaches 40.
		Assert.StartsWith("Playing | coins 40 |", p.Do("pause", "resume 900"));
		p.Sm.IncreaseAvailableCoinCount(-5, true);
		Assert.StartsWith("Playing | coins 35 |", p.Do("pause", "resume 299"));
		Assert.Contains("\"While offline you gained 5 coins.\"", p.Do("pause", "resume 3000"));
		Assert.Contains("| coins 40 |", p.host.Status());
	}

	[Fact]
	public void StartingAfterTimeAwayGivesCoins()
	{
		Play p = new Play().Playing();
		p.Sm.IncreaseAvailableCoinCount(-5, true);
		p.Do("pause");
		// Moving the saved pause time 910 s back before a restart gives 3 coins.
		PlayerPrefs.SetString("paused_time", DateTime.Now.AddSeconds(-910).ToBinary().ToString());
		PlayerPrefs.Save();
		Assert.Contains("\"While offline you gained 3 coins.\"", new Play(p.prefs).host.Status());
	}
}
