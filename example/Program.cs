using System;

/// <summary>
/// Starts the game at SCENE (mainMenu by default) and plays the commands read from standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "mainMenu";
		if (Array.IndexOf(Scenes.Levels, scene) < 0)
		{
			Console.WriteLine("unknown scene: " + scene);
			return 1;
		}
		Game.Start(scene);
		string line;
		while (!Game.Over && (line = Console.ReadLine()) != null)
		{
			string answer = Game.Run(line);
			if (answer.Length > 0) Console.WriteLine(answer);
		}
		return 0;
	}
}
