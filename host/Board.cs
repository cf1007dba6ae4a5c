// The board's part of the host: touches on board cells and the board printed as rows of cube types.
using System.IO;

public static class Board
{
	public static bool Touch(bool tap, int[] cells, TextWriter output)
	{
		output.WriteLine("no board");
		return false;
	}

	public static void Print(TextWriter output)
	{
		output.WriteLine("no board");
	}
}
