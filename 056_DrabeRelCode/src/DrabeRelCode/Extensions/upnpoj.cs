/*
 * Decides a boolean and an optional message from a seed in two phases: a state machine whose
 * transitions XOR the state with masks from upnrho.qvqupb, then a length test on the hash of a
 * seed remainder. Either phase can hand the same arguments to upnpok.vccpuc and return its result.
 * Otherwise it formats a message from the seed and returns a looked-up flag. Which branch runs
 * depends only on the seed and the integers qvqupb returns.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class upnpoj
	{
		internal static bool rdkkum(ulong seed, string key, string name, Assembly assembly, out string message)
		{
			int hash = 0;
			// Assigned up front so the out parameter is set on every return path; it stays null
			// unless case 113 formats it.
			message = null;
			seed %= (ulong)upnrho.qvqupb(3284);
			int outerState = upnrho.qvqupb(153);
			int state = upnrho.qvqupb(2);
			bool reachedRemainder = false;
			while (!reachedRemainder)
			{
				state ^= upnrho.qvqupb(222);
				// Subtracting 111 maps states 111 to 114 onto cases 0 to 3; a state that XORs to
				// 113, for example, runs case 2.
				switch (state - 111)
				{
				case 0:
					outerState = upnrho.qvqupb(153);
					state = upnrho.qvqupb(2);
					continue;
				case 1:
					state = 3;
					continue;
				case 2:
					switch (outerState)
					{
					case 109:
						outerState = 16;
						break;
					case 110:
						if (seed >= (ulong)upnrho.qvqupb(3285))
						{
							return upnpok.vccpuc(seed, key, name, assembly, out message);
						}
						outerState = 18;
						break;
					case 111:
						if (seed % (ulong)upnrho.qvqupb(3286) >= (ulong)upnrho.qvqupb(73))
						{
							reachedRemainder = true;
							continue;
						}
						outerState = upnrho.qvqupb(52);
						break;
					case 112:
						seed ^= (ulong)upnrho.qvqupb(3287);
						reachedRemainder = true;
						continue;
					default:
						state = 28;
						continue;
					}
					outerState ^= upnrho.qvqupb(163);
					state = upnrho.qvqupb(9);
					continue;
				case 3:
					outerState ^= upnrho.qvqupb(163);
					state = upnrho.qvqupb(9);
					continue;
				default:
					state = upnrho.qvqupb(9);
					continue;
				}
			}
			ulong remainder = seed % (ulong)upnrho.qvqupb(3288);
			int innerState = upnrho.qvqupb(41);
			while (true)
			{
				innerState ^= upnrho.qvqupb(252);
				switch (innerState)
				{
				case 110:
					// hash starts at 0, so if case 111 runs before this one the length test sees
					// the digits of 0.
					hash = remainder.ToString(upnrhr.qvqupl("", 62601)).GetHashCode();
					innerState = 21;
					break;
				case 111:
					// Counting the array's characters gives the length of the concatenated string.
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), upnrhr.qvqupl("", 61081)))) < upnrho.qvqupb(20))
					{
						innerState = 11;
						break;
					}
					return upnpok.vccpuc(seed, key, name, assembly, out message);
				case 112:
					innerState = 10;
					break;
				case 113:
					message = string.Format(upnrhr.qvqupl("", 58711), seed);
					innerState = 8;
					break;
				case 114:
					return upnrho.qvqupb(3) != 0;
				default:
					innerState = upnrho.qvqupb(41);
					break;
				}
			}
		}
	}
}
