using System;

/// <summary>
/// Starts the game in the example host: dotnet run --project example -- SCENE, then one command
/// a line on standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(Console.Out);
		host.Load(args.Length > 0 ? args[0] : "City");
		string line;
		while ((line = Console.ReadLine()) != null) host.Run(line);
	}
}
