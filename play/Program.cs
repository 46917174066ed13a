using System;
using UnityEngine;

/// <summary>
/// dotnet run --project play -- stage N | ending N | profile N | epilogue
/// then one command a line on standard input: wait S, tap NAME, send OBJECT METHOD [ARG ...], quit.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (Environment.GetEnvironmentVariable("MUGEN_LOG") == "1") { Debug.logWriter = s => Console.Error.WriteLine("log: " + s); }
		string refused = Host.boot(args);
		if (refused != null)
		{
			Console.WriteLine(refused);
			return 2;
		}
		Console.WriteLine(Host.screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) { continue; }
			Console.WriteLine("> " + line.Trim());
			string said = Host.command(line);
			if (said.Length > 0) { Console.WriteLine(said); }
			if (line.Trim() == "quit") { return 0; }
			Console.WriteLine(Host.screen());
		}
		Host.command("quit");
		return 0;
	}
}
