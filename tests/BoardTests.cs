using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
	// A game on stage n, through Play as a player would; waits until the board is laid.
	static Player Play(int stage, int seed = 7)
	{
		UnityEngine.Random.seed = seed;
		Player player = new Player();
		UserManager.GetInstance().Stage = stage;
		StageManager.GetInstance().GotoStage(stage);
		player.Run("click PlayGameButton", "wait 4");
		return player;
	}

	static void Set(int x, int y, int type)
	{
		Board.CubeAt(x, y).SetCubeType(type, false);
		GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(x, y, type);
	}

	[Fact]
	public void Explore()
	{
		Player p = Play(2);
		Set(0, 0, 5); Set(0, 1, 5); Set(1, 2, 5);
		Console.Error.WriteLine(p.Run("board", "show StageMovesLabel", "show GameScore"));
		Console.Error.WriteLine(p.Run("drag 1 2 0 2", "board", "wait 2", "board", "show StageMovesLabel", "show GameScore", "show GameTopBannerView"));
		Console.Error.WriteLine(string.Join("\n", Engine.Errors.Select(e => e.ToString().Split('\n').Take(3).Aggregate((a, b) => a + b)).Distinct()));
	}
}
