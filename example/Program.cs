using System;
using UnityEngine;

/// <summary>
/// Starts the game with the engine's part and plays the commands typed on standard input, one a
/// line, printing the game's state after the start and after each command. The first argument may
/// name the saved-state file.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(args.Length > 0 ? args[0] : "coinpusher.prefs");
		Console.WriteLine(host.Status());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Console.WriteLine(host.Run(line));
	}
}
