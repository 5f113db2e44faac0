/*
 * Turns a key into a bool and an out string. updjpz reduces the key, then runs two dispatch loops:
 * in each pass a step value is XORed with a number from shyhmb.dpdmfl, and a switch picks the next
 * move. Depending on those numbers, the call either goes to shyfst<T>.aalkgs or formats result
 * from the key.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class shyfss<T> where T : shyfrb, new()
	{
		internal static bool updjpz(ulong key, string path, string message, Assembly assembly, out string result)
		{
			int hash = 0;
			result = null;
			// Reduces key modulo a looked-up value first, so every later comparison in both loops
			// sees only the remainder.
			key %= (ulong)shyhmb.dpdmfl(2006);
			int state = shyhmb.dpdmfl(15);
			int step = 8;
			bool verify = false;
			while (!verify)
			{
				step ^= shyhmb.dpdmfl(3926);
				// The case taken depends on what shyhmb.dpdmfl(3926) returns each pass, not on the
				// literals shown.
				switch (step - 164)
				{
				case 0:
					state = shyhmb.dpdmfl(15);
					step = 8;
					continue;
				case 1:
					step = 10;
					continue;
				case 2:
					switch (state)
					{
					case 174:
						if (key % (ulong)shyhmb.dpdmfl(3286) >= (ulong)shyhmb.dpdmfl(56))
						{
							verify = true;
							continue;
						}
						state = 20;
						break;
					case 175:
						if (key >= (ulong)shyhmb.dpdmfl(3285))
						{
							return shyfst<T>.aalkgs(key, path, message, assembly, out result);
						}
						state = 11;
						break;
					case 176:
						state = 21;
						break;
					case 177:
						// key is changed just before the loop exits, so the remainder computed
						// below uses the XORed key.
						key ^= (ulong)shyhmb.dpdmfl(3287);
						verify = true;
						continue;
					default:
						step = 11;
						continue;
					}
					state ^= shyhmb.dpdmfl(2731);
					step = shyhmb.dpdmfl(72);
					continue;
				case 3:
					state ^= shyhmb.dpdmfl(2731);
					step = shyhmb.dpdmfl(72);
					continue;
				default:
					step = shyhmb.dpdmfl(72);
					continue;
				}
			}

			ulong remainder = key % (ulong)shyhmb.dpdmfl(3288);
			int check = shyefy.bnvmus(94);
			while (true)
			{
				check ^= shyhmb.dpdmfl(3922);
				switch (check)
				{
				case -167:
					// Counts the characters of hash joined with a decoded suffix; reaching the
					// threshold sends the call on with the current key.
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), shyhme.dpdmfv("", 60498)))) >= shyhmb.dpdmfl(20))
					{
						return shyfst<T>.aalkgs(key, path, message, assembly, out result);
					}
					check = -12;
					break;
				case -166:
					result = string.Format(shyhme.dpdmfv("", 58150), key);
					check = -13;
					break;
				case -165:
					hash = remainder.ToString(shyhme.dpdmfv("", 63267)).GetHashCode();
					check = shyefy.bnvmus(95);
					break;
				case -164:
					check = -14;
					break;
				case -163:
					// result keeps whatever was assigned on the way, null if case -166 never ran.
					return shyhmb.dpdmfl(3) != 0;
				default:
					check = shyefy.bnvmus(94);
					break;
				}
			}
		}
	}
}
