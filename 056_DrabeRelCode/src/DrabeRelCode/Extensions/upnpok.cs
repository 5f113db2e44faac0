/*
 * Adds the current millisecond (0 to 999) to the seed and builds a string from the seed, the key,
 * the name and two lookups. It forwards to upnpsd.bqbpzf unless the static flag is set; when the
 * flag is set, it returns a name-based message and a looked-up flag directly.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class upnpok
	{
		/// <summary>
		/// Once set to true it is never cleared here, so every later call takes the direct return.
		/// </summary>
		internal static bool fffhuj;

		internal static bool vccpuc(ulong seed, string key, string name, Assembly assembly, out string message)
		{
			long shifted = (long)seed + DateTime.Now.Millisecond;
			seed = (ulong)shifted;
			// Slots left unassigned stay null, and string.Concat treats them as empty; if two
			// lookups give the same index, the later write wins.
			string[] parts = new string[upnrho.qvqupb(29)];
			parts[upnrho.qvqupb(3)] = seed.ToString();
			parts[upnrho.qvqupb(2)] = upnrhr.qvqupl("", 61577);
			parts[upnrho.qvqupb(9)] = key;
			parts[upnrho.qvqupb(20)] = name;
			parts[upnrho.qvqupb(10)] = upnrhr.qvqupl("", 62225);
			string text = string.Concat(parts);
			if (!fffhuj)
			{
				fffhuj = text == seed.ToString(upnrhr.qvqupl("", 59961));
			}
			if (!fffhuj)
			{
				return upnpsd.bqbpzf(key, name, assembly, out message);
			}
			message = string.Concat(name, upnrhr.qvqupl("", 63609));
			return upnrho.qvqupb(2) != 0;
		}
	}
}
