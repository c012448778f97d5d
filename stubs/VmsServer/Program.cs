// Stand-in for the management and recording servers of the VMS (see Server.cs). Starts the
// server with the options of the command line and runs until it is stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace VmsServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Dictionary<string, string> options = new Dictionary<string, string>();
			options["--port"] = "8080";
			options["--type"] = "corporate";
			options["--user"] = "admin";
			options["--password"] = "admin";
			options["--file"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "systeminfo.xml");
			options["--udp-port"] = "9090";
			options["--tcp-port"] = "9091";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (!options.ContainsKey(args[i]))
				{
					Console.Error.WriteLine("usage: VmsServer.exe [--port N] [--type corporate|standard] [--user U] [--password P] [--file systeminfo.xml] [--udp-port N] [--tcp-port N]");
					return 2;
				}
				options[args[i]] = args[i + 1];
			}
			Server server = new Server(int.Parse(options["--port"]), options["--type"] == "corporate", options["--user"], options["--password"], options["--file"], Console.Out);
			server.Start();
			server.StartGenericEventListeners(int.Parse(options["--udp-port"]), int.Parse(options["--tcp-port"]));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
