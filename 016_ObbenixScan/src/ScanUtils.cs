/*
 * Helpers for naming mutexes and finding a free local port. GetAvailablePort gathers ports at or
 * above the start that have an active TCP connection, TCP listener or UDP listener. It adds the
 * TCP ranges that netsh reports as excluded. It then returns the lowest port from the start that
 * is in none of them.
 */
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace Obbenix.Scan
{
	public static class ScanUtils
	{
		/// <summary>
		/// Example: ("Scan", "7") gives Scan_7; a null or empty id gives the name alone.
		/// </summary>
		public static string GetMutexName(string mutexName, string id) => mutexName + (string.IsNullOrEmpty(id) ? "" : "_" + id);

		public static ushort GetAvailablePort(ushort startingPort)
		{
			var portsInUse = new HashSet<ushort>();

			var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

			foreach (ushort port in ipGlobalProperties.GetActiveTcpConnections().Where(n => n.LocalEndPoint.Port >= startingPort).Select(n => (ushort)n.LocalEndPoint.Port))
			{
				portsInUse.Add(port);
			}

			foreach (ushort port in ipGlobalProperties.GetActiveTcpListeners().Where(n => n.Port >= startingPort).Select(n => (ushort)n.Port))
			{
				portsInUse.Add(port);
			}

			foreach (ushort port in ipGlobalProperties.GetActiveUdpListeners().Where(n => n.Port >= startingPort).Select(n => (ushort)n.Port))
			{
				portsInUse.Add(port);
			}

			var startInfo = new ProcessStartInfo
			{
				FileName = "netsh",
				Arguments = "interface ipv4 show excludedportrange protocol=tcp",
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};


            // Runs the Windows netsh tool and throws if no process starts; its output is read
            // after it exits.
            var process = Process.Start(startInfo);
			if (process == null)
			{
				throw new Exception("netsh process is null");
			}

            process.WaitForExit();

			var result = process.StandardOutput.ReadToEnd();

			if (!string.IsNullOrEmpty(result))
			{
				// Each line containing two whitespace-separated numbers becomes a range, so a line
				// with 50000 and 50059 adds those 60 ports. Lines without such a pair, such as
				// headers, are skipped. Excluded ranges are added even below startingPort.
				foreach (var portRange in result
					.Split([Environment.NewLine], StringSplitOptions.None)
					.Select(i => Regex.Match(i, @"(?<start>[\d]+)\s+(?<end>[\d]+)"))
					.Where(i => i.Success)
					.Select(i => new PortRange(ushort.Parse(i.Groups["start"].Value), ushort.Parse(i.Groups["end"].Value))).ToList())
				{
					for (int portNumber = portRange.Start; portNumber <= portRange.End; ++portNumber)
					{
						portsInUse.Add((ushort)portNumber);
					}
				}
			}

			var list = portsInUse.ToList();
			list.Sort();
			// counter is an int, so the loop can pass 65535 and stop; 0 is returned when every
			// port from the start upward is taken.
			for (int counter = startingPort; counter <= ushort.MaxValue; ++counter)
			{
				ushort port = (ushort)counter;

				if (!list.Contains(port))
				{
					return port;
				}
			}

			return 0;
		}

		private record PortRange(ushort Start, ushort End);
	}
}
