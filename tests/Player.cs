// Plays the game through the host as a player would: commands in, the host's output back; a fresh data folder a game.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Player
{
	public readonly string DataDir;
	readonly StringWriter output = new StringWriter();
	public GameHost Host { get; private set; }

	public Player(string dataDir = null)
	{
		// a new player on a new device: not logged in to Facebook
		if (dataDir == null) FB.Logout();
		DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		// known random numbers from the start, as GAME_SEED gives the host (the map's animations draw them every frame)
		UnityEngine.Random.seed = 3;
		Host = new GameHost(output, DataDir);
		Host.Start();
	}

	// Runs the commands and returns what the host printed meanwhile.
	public string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string c in commands) Host.Run(c);
		return output.ToString().Substring(start);
	}

	// Buys coin pack `item` of the coin shop with diamonds, `times` over, as a player does from the map.
	public void BuyCoins(int item, int times = 1)
	{
		for (int i = 0; i < times; i++) Run("click JMPurchaseCoinsButton", "wait 0.5", "click JMPurchaseCItemScript#" + item, "wait 0.5");
	}

	// Quits and starts the game again on the same data.
	public Player Restart()
	{
		Run("quit");
		Host.Stop();
		return new Player(DataDir);
	}

	// No script raised an exception during the game.
	public static void NoErrors()
	{
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}

	public static T Find<T>(string name = null) where T : Component
	{
		GameObject go = GameHost.FindActive(name ?? typeof(T).Name);
		return go == null ? null : go.GetComponent(typeof(T)) as T;
	}
}
