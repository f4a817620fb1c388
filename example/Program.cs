using System;

/// <summary>
/// The start: loads the scene, opens the game on its launch screen and carries out one typed
/// command a line until the input ends, the player quits or the game does.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		Console.WriteLine("Commands: click NAME, drag NAME TARGET FRAMES, key escape, wait SECONDS, look, quit");
		string line;
		while ((line = Console.ReadLine()) != null && Host.Execute(line))
		{
		}
	}
}
