// The console host: `dotnet run --project stubs/AndroidHost -- <app>` reads commands from standard
// input, one a line, and prints the screen after each.
using System;

namespace AndroidHost
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 1 || !Device.Apps.ContainsKey(args[0]))
			{
				Console.Error.WriteLine("usage: AndroidHost <app>   (apps: " + string.Join(", ", Device.Apps.Keys) + ")");
				return 2;
			}
			var device = new Device(args[0]);
			Console.WriteLine(device.Run("show"));
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				if (line.Trim().Length > 0)
					Console.WriteLine("> " + line + Environment.NewLine + device.Run(line));
			}
			return 0;
		}
	}
}
