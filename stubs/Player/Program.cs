// The host's part (stands in for the Unity player as a console program): `Player SCENE` loads SCENE
// and reads one command a line from standard input; the end of input quits.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: Player SCENE   (MainScene or EscapeScene)");
			return 2;
		}
		Runner runner = new Runner();
		runner.Start(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!runner.Execute(line)) return 0;
		}
		runner.Quit();
		return 0;
	}
}
