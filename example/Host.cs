using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The engine's part at run time: loads the scene, runs frames of 1/30 s, and turns typed commands
/// into taps, time, physics contacts and app pauses. Taps are in layout pixels of the 768x1024
/// screen, origin top-left.
/// </summary>
public class Host
{
	public const float FrameTime = 1f / 30f;
	public readonly Global global;

	public Host(string prefsPath)
	{
		FrameRunner.Reset();
		PlayerPrefs.path = prefsPath;
		Screen.width = 768;
		Screen.height = 1024;
		Application.platform = RuntimePlatform.Android;
		global = Scene.Build();
		FrameRunner.Load();
		FrameRunner.Step(FrameTime);
	}

	public string Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float a = w.Length > 1 ? float.Parse(w[1], CultureInfo.InvariantCulture) : 0f;
		switch (w.Length == 0 ? "" : w[0])
		{
		case "tap":
			Input.Click(new Vector3(a, Screen.height - float.Parse(w[2], CultureInfo.InvariantCulture), 0f));
			FrameRunner.Step(FrameTime);
			break;
		case "wait":
			for (int i = (int)Math.Round(a / FrameTime); i > 0 && !Application.quitRequested; i--)
				FrameRunner.Step(FrameTime);
			break;
		case "collect":
			Fall((c1, c2) => c1.transform.position.z.CompareTo(c2.transform.position.z), (int)a, "Receivecoin_Bet");
			break;
		case "lose":
			Fall((c1, c2) => Math.Abs(c2.transform.position.x).CompareTo(Math.Abs(c1.transform.position.x)), (int)a, "ReceiveFailedcoin_Bet");
			break;
		case "pause":
			FrameRunner.Pause(true, 0f);
			break;
		case "resume":
			FrameRunner.Pause(false, a);
			FrameRunner.Step(FrameTime);
			break;
		case "back":
			Input.PressKey(KeyCode.Escape);
			FrameRunner.Step(FrameTime);
			break;
		default:
			return "commands: tap X Y | wait S | collect N | lose N | pause | resume S | back";
		}
		return Status();
	}

	// The coins on the board, sorted.
	List<GameObject> Coins(Comparison<GameObject> order)
	{
		List<GameObject> coins = new List<GameObject>();
		for (int i = 0; i < global.g_arr_coins.length; i++)
			coins.Add((GameObject)global.g_arr_coins[i]);
		coins.Sort(order);
		return coins;
	}

	// A frame runs, so that a coin dropped just before has started as a real one has when it
	// falls; then the first n coins in that order touch the collector, and a frame runs.
	void Fall(Comparison<GameObject> order, int n, string collector)
	{
		FrameRunner.Step(FrameTime);
		List<GameObject> coins = Coins(order);
		Collision into = new Collision(GameObject.Find(collector));
		foreach (GameObject coin in coins.GetRange(0, Math.Min(n, coins.Count)))
			coin.SendMessage("OnCollisionEnter", into, SendMessageOptions.DontRequireReceiver);
		FrameRunner.Step(FrameTime);
	}

	public string Status()
	{
		ScoreManager sm = global.g_scr_score_manager;
		string s = global.g_gamemode + " | coins " + sm.available_coin_count + " | score " + sm.current_score + "/" + sm.level_target_score
			+ " | level " + sm.current_level + " | board " + global.getCoinCount() + " | slots " + sm.dropable_count
			+ " | shake " + sm.current_shake_progress.ToString("0.0", CultureInfo.InvariantCulture);
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (t.text.Length > 0)
				s += " | \"" + t.text.Replace("\n", " / ") + "\"";
		return s;
	}
}
