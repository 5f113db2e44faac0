/*
 * Picks a local port number that appears to be unused, scanning upward from a given start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace Obbenix.BaseProxy.Hosting
{
    public static class Utils
    {

        /// <summary>
        /// Получить доступный порт
        /// </summary>
        /// <returns>ushort Port or 0 not found</returns>
        public static ushort GetAvailablePort(ushort startingPort)
        {
            // Collects every port at or above startingPort that is seen in use: local ends of TCP
            // connections, TCP listeners and UDP listeners. The set merges duplicates.
            var portArray = new HashSet<ushort>();

            var properties = IPGlobalProperties.GetIPGlobalProperties();

            var connections = properties
                .GetActiveTcpConnections()
                .Where(n => n.LocalEndPoint.Port >= startingPort)
                .Select(n => (ushort)n.LocalEndPoint.Port);

            foreach (var c in connections)
                portArray.Add(c);

            var endPoints = properties.GetActiveTcpListeners()
                .Where(n => n.Port >= startingPort)
                .Select(n => (ushort)n.Port);

            foreach (var e in endPoints)
                portArray.Add(e);

            var udpList = properties.GetActiveUdpListeners()
                .Where(n => n.Port >= startingPort)
                .Select(n => (ushort)n.Port);
            foreach (var udpPort in udpList)
                portArray.Add(udpPort);

            // Also adds the TCP port ranges that Windows excludes, read from netsh output. This
            // needs netsh to be runnable, and empty output adds no ranges.
            var cmd = Process.Start(new ProcessStartInfo()
            {
                FileName = "netsh",
                Arguments = "interface ipv4 show excludedportrange protocol=tcp",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            if (cmd == null)
                throw new Exception("netsh process is null");

            cmd.WaitForExit();

            var output = cmd.StandardOutput.ReadToEnd();
            if (!string.IsNullOrEmpty(output))
            {
                // Any line containing two whitespace-separated numbers yields an inclusive
                // start-to-end range from the first such pair; other lines are dropped. A number
                // above 65535 makes ushort.Parse throw.
                var portRangeList = output.Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                    .Select(i => Regex.Match(i, @"(?<start>[\d]+)\s+(?<end>[\d]+)"))
                    .Where(i => i.Success)
                    .Select(i => new PortRange(ushort.Parse(i.Groups["start"].Value), ushort.Parse(i.Groups["end"].Value)))
                    .ToList();

                foreach (var range in portRangeList)
                    for (int port = range.Start; port <= range.End; port++)
                        portArray.Add((ushort)port);
            }

            var availablePorts = portArray.ToList();
            availablePorts.Sort();

            // Returns the first port that was not collected. For example, starting at 5000 with
            // 5000 and 5001 taken returns 5002. The counter is an int so the loop can pass 65535
            // and stop; if every port is taken, 0 is returned.
            for (var port = (int)startingPort; port <= ushort.MaxValue; port++)
            {
                var p = (ushort)port;
                if (!availablePorts.Contains(p))
                    return p;
            }
            return ushort.MinValue;
        }

        private record PortRange(ushort Start, ushort End);
    }
}
