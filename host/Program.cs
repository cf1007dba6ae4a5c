// The start: builds the scene, runs the player loop and reads commands, one a line, from standard input.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		GameHost host = new GameHost(Console.Out);
		host.Start();
		string line;
		while (!host.Ended && (line = Console.ReadLine()) != null) host.Run(line);
		host.Stop();
		return 0;
	}
}
