/*
 * Runs a VmsServer.Server on a system-chosen port with a fixed user, password and sample file.
 * Everything the server prints goes into a thread-safe log, which tests read through Log and poll
 * with WaitForLog. The assembly attribute turns off parallel test runs, so tests run one after
 * another.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VideoOS.Sdk.SystemInformation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoOS.Sdk.Tests
{
	/// <summary>
	/// The stand-in server of stubs/VmsServer on a free port of 127.0.0.1, with its printout.
	/// </summary>
	internal sealed class StandIn : IDisposable
	{
		public const string User = "admin";
		public const string Password = "secret";
		private readonly StringWriter _log = new StringWriter();
		private readonly TextWriter _syncLog;
		public readonly VmsServer.Server Server;

		public StandIn(bool corporate, string file = null)
		{
			_syncLog = TextWriter.Synchronized(_log);
			// Port 0 is passed here, and Address reads the actual port back from Server.Port.
			Server = new VmsServer.Server(0, corporate, User, Password, file ?? SampleFile, _syncLog);
			Server.Start();
		}

		public static string SampleFile
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "systeminfo.xml"); }
		}

		public string Address
		{
			get { return "http://localhost:" + Server.Port; }
		}

		public string Log
		{
			get
			{
				// Locks the synchronized writer itself, which is the object its writes lock on, so
				// a read never sees a write half done.
				lock (_syncLog)
					return _log.ToString();
			}
		}

		public SystemInfo Connect()
		{
			SystemInfo systemInfo = new SystemInfo();
			Assert.True(systemInfo.Connect(Address, User, Password, AuthenticationType.Basic));
			return systemInfo;
		}

		/// <summary>
		/// Waits until the condition holds, at most ten seconds.
		/// </summary>
		public static bool WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				// Each round checks the condition first and only then gives up, once more than
				// 10000 ms have passed. Otherwise it polls again after 50 ms.
				if (watch.ElapsedMilliseconds > 10000)
					return false;
				Thread.Sleep(50);
			}
			return true;
		}

		public bool WaitForLog(string text)
		{
			return WaitFor(() => Log.Contains(text));
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// The port is read while the listener is running, then released for the caller.
			// SystemInfoTests uses it as an address with no server behind it.
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			Server.Stop();
		}
	}
}
