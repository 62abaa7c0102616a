// The host's part: starts the game and plays the typed input, one command a line, till its end.
using System;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) Host.Execute(line);
	}
}
