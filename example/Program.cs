// Plays a level from typed commands: dotnet run --project example -- <level> [ta]
using System;

static class Program
{
	static int Main(string[] args)
	{
		bool timeAttack = args.Length > 1 && args[1] == "ta";
		// Exits with code 2 when no level is given, the level is unknown, the second word is not
		// "ta", or "ta" is asked of a level whose time-attack slot is negative.
		if (args.Length == 0 || !SceneTables.slots.ContainsKey(args[0]) || (args.Length > 1 && !timeAttack)
			|| (timeAttack && SceneTables.slots[args[0]][2] < 0))
		{
			Console.WriteLine("usage: <level> [ta], the level One … Ten; ta, its time-attack mode (not for One)");
			Console.WriteLine("commands: find <word>, miss, hint, pause, resume, back, yes, no, wait <seconds>");
			return 2;
		}

		LevelScene scene = LevelScene.Launch(args[0], timeAttack);
		Console.WriteLine(scene.State());
		string line;
		// Reads commands until input ends, skipping blank lines. The state is printed after every
		// command, even a refused one.
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			string said = scene.Run(line);
			if (said != null) Console.WriteLine(said);
			Console.WriteLine(scene.State());
		}
		return 0;
	}
}
