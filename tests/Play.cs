using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A start of the game in the example's scene, as a new process would start it, with the log kept.
/// Starting again on the same saved-state file is a restart.
/// </summary>
public sealed class Play
{
	public readonly Host host;
	public readonly StringWriter log = new StringWriter();
	public readonly string prefs;

	public Play(string prefsPath = null, int seed = 1)
	{
		prefs = prefsPath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Console.SetError(log);
		typeof(Global).TypeInitializer.Invoke(null, null);
		typeof(ScoreManager).TypeInitializer.Invoke(null, null);
		GoogleIAB.pays = false;
		TapjoyPlugin.AwardTapPoints(-TapjoyPlugin.QueryTapPoints());
		UnityEngine.Random.seed = seed;
		host = new Host(prefs);
	}

	public Global G { get { return host.global; } }

	public ScoreManager Sm { get { return host.global.g_scr_score_manager; } }

	public string Log { get { return log.ToString(); } }

	// Runs the commands and returns the last status line; no script may have failed on the way.
	public string Do(params string[] commands)
	{
		string status = host.Status();
		foreach (string c in commands)
			status = host.Run(c);
		Assert.DoesNotContain("ERROR", Log);
		return status;
	}

	// From the welcome screen through the sale info to play.
	public Play Playing()
	{
		Do("tap 400 176", "tap 595 255", "wait 0.6");
		Assert.Equal(GameMode.Playing, G.g_gamemode);
		return this;
	}

	public GameObject Coin(int i) { return (GameObject)G.g_arr_coins[i]; }

	public GameObject LastCoin() { return Coin(G.g_arr_coins.length - 1); }

	public static T Find<T>() where T : Component
	{
		UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(typeof(T));
		return found.Length == 0 ? null : (T)found[found.Length - 1];
	}

	// A coin of that kind at the front edge, so that "collect 1" takes it.
	public GameObject FrontCoin(CoinType type, PrizeType prize = PrizeType.Prize1, PrizeSubType sub = PrizeSubType.PrizeSub_1)
	{
		GameObject coin = G.g_scr_bonus_manager.createCoin(type, prize, sub, new Vector3(0f, 1f, -14f), Quaternion.identity);
		G.addCoin(coin);
		Do("wait 0.1");
		return coin;
	}

	public static CoinType Type(GameObject coin) { return ((CoinAction)coin.GetComponent(typeof(CoinAction))).coin_type; }
}
