// The board's part of the host: touches on board cells and the board printed as rows of cube types.
// A cell is given in the game's own coordinates: X the row (0 at the bottom), Y the column (0 at the left).
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Board
{
	static GameEngine Engine() { return GameEngine.GetInstance(); }

	public static GameCube CubeAt(int x, int y)
	{
		foreach (GameObject go in UnityEngine.Engine.Objects)
		{
			GameCube cube = go.GetComponent(typeof(GameCube)) as GameCube;
			if (cube != null && go.activeInHierarchy && !cube.IsDestroying() && cube.GetCOX() == x && cube.GetCOY() == y) return cube;
		}
		return null;
	}

	// The background tile that reads itself as cell x,y (GameCubeBackground.OnPress works out its cell from its position).
	static GameObject BackgroundAt(int x, int y)
	{
		foreach (GameObject go in UnityEngine.Engine.Objects)
			if (go.activeInHierarchy && go.GetComponent(typeof(GameCubeBackground)) != null
				&& (int)(go.transform.localPosition.y / 80f) == x && (int)(go.transform.localPosition.x / 80f) == y) return go;
		return null;
	}

	// The window of MessageWindow's that covers the board, if any: NGUI lets no touch through a window (the goal's and the
	// tutorials' banners and the booster's "touch to use" leave the board open).
	static string Cover()
	{
		Transform windows = MessageWindow.GetInstance().transform;
		for (int i = 0; i < windows.childCount; i++)
		{
			Transform window = windows.GetChild(i);
			if (window.gameObject.activeInHierarchy && window.name.EndsWith("(Clone)") && !window.name.StartsWith("stageTargetBanner")
				&& !window.name.StartsWith("splashTimeBanner") && !window.name.StartsWith("touchToUse") && !window.name.ToLower().Contains("training")) return window.name;
		}
		return null;
	}

	// tap: press and release on the piece at a cell, or on its background; drag: press on the first cell's piece, move one
	// tile toward each next cell with a frame between steps, release.
	public static bool Touch(bool tap, int[] cells, TextWriter output)
	{
		if (Engine() == null || cells.Length < 2 || (!tap && (cells.Length < 4 || cells.Length % 2 != 0))) { output.WriteLine("no board"); return false; }
		string cover = Cover();
		if (cover != null) { output.WriteLine("the board is under " + cover); return false; }
		GameCube cube = CubeAt(cells[0], cells[1]);
		GameObject target = cube != null ? cube.gameObject : tap ? BackgroundAt(cells[0], cells[1]) : null;
		if (target == null) { output.WriteLine("nothing at " + cells[0] + " " + cells[1]); return false; }
		if (tap) { GameHost.Click(target); return true; }
		target.SendMessage("OnPress", true);
		UnityEngine.Engine.Frame();
		for (int i = 2; i + 1 < cells.Length; i += 2)
		{
			target.SendMessage("OnDrag", new Vector2((cells[i + 1] - cells[i - 1]) * Engine().tileWidth, (cells[i] - cells[i - 2]) * Engine().tileHeight));
			UnityEngine.Engine.Frame();
		}
		target.SendMessage("OnPress", false);
		return true;
	}

	// The rows of cube types (GameEngine's _data, where a piece stands), top row first; '.' for a cell with no piece.
	public static void Print(TextWriter output)
	{
		GameEngine engine = Engine();
		const BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
		int[,] types = engine == null ? null : typeof(GameEngine).GetField("_data", field).GetValue(engine) as int[,];
		GameObject[,] pieces = types == null ? null : typeof(GameEngine).GetField("_cubeData", field).GetValue(engine) as GameObject[,];
		if (pieces == null) { output.WriteLine("no board"); return; }
		StringBuilder text = new StringBuilder();
		for (int x = pieces.GetLength(0) - 1; x >= 0; x--)
		{
			for (int y = 0; y < pieces.GetLength(1); y++) text.Append(pieces[x, y] != null ? types[x, y].ToString().PadLeft(4) : "   .");
			text.AppendLine();
		}
		output.Write(text.ToString());
	}
}
