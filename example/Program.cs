// The start of the game here: plays the engine's player by reading typed commands and printing what
// the screen shows.
using System;

public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Game.Command(line));
	}
}
