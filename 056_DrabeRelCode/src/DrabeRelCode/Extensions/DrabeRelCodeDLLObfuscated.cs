/*
 * Runs two chains of checks that pass a ulong seed through a fixed sequence of static stages. In
 * each chain, a stage reduces the seed modulo a constant and tests it against thresholds. It may
 * XOR the seed with another constant, then either returns a fixed boolean or hands the updated
 * seed to the next stage. LicenseCheckStage1 to 9 end by adding the current millisecond and using
 * a process-wide flag before delegating to wcrloa.wsstbd. LicenseKeyStage1 to 4 run as small state
 * machines that end at wcrllp.nvdklb, and LicenseValidator.Validate turns any exception from
 * wcrlli.orlxhh into a licensing exception.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions {
	internal static class LicenseCheckStage1 {
		/// <summary>
		/// Reduces the seed, and only if the result is below a threshold does it consider an XOR
		/// and a length test on a further remainder. Passing that test ends the whole chain with a
		/// fixed result. Otherwise the possibly changed seed goes on to stage 2.
		/// </summary>
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3048);
			// Converting the seed to decimal keeps every ulong value exact, so the comparison has
			// no rounding on that side.
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(266))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(2375) < (ulong)(long)wcrmye.sqfrgc(2520)) {
					// The XOR runs only on this below-threshold path, so the seed forwarded at the
					// end can differ from the one reduced at the top.
					seed ^= (ulong)wcrmye.sqfrgc(3049);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3050);
				// Only the length of the formatted remainder plus a fixed suffix is compared with
				// the limit, so the test depends on how wide the text is, not on its digits.
				if ((remainder.ToString(wcrmyh.sqfrgm("", 57917)) + wcrmyh.sqfrgm("", 61482)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			// Reached when the seed is at or above the threshold or the length test fails; the
			// updated seed, not the caller's, is forwarded.
			return LicenseCheckStage2.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage2 {
		/// <summary>
		/// Same shape as stage 1, with its own modulus, thresholds, XOR constant and format
		/// strings; forwards to stage 3.
		/// </summary>
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3051);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(124))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(177) < (ulong)(long)wcrmye.sqfrgc(1861)) {
					seed ^= (ulong)wcrmye.sqfrgc(3052);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3053);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 57598)) + wcrmyh.sqfrgm("", 62852)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage3.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage3 {
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3054);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(191))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(2400) < (ulong)(long)wcrmye.sqfrgc(2387)) {
					seed ^= (ulong)wcrmye.sqfrgc(3055);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3056);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 57495)) + wcrmyh.sqfrgm("", 59739)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage4.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage4 {
		/// <summary>
		/// Same shape again; each stage reduces the already reduced seed from the one before.
		/// </summary>
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3057);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(216))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(123) < (ulong)(long)wcrmye.sqfrgc(3058)) {
					seed ^= (ulong)wcrmye.sqfrgc(3059);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3060);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 60764)) + wcrmyh.sqfrgm("", 61563)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage5.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage5 {
		/// <summary>
		/// Same shape; forwards to stage 6, and stages 6 to 8 continue the pattern up to stage 9.
		/// </summary>
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3061);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(156))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(107) < (ulong)(long)wcrmye.sqfrgc(260)) {
					seed ^= (ulong)wcrmye.sqfrgc(3062);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3063);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 59719)) + wcrmyh.sqfrgm("", 59662)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage6.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage6 {
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3064);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(179))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(2495) < (ulong)(long)wcrmye.sqfrgc(43)) {
					seed ^= (ulong)wcrmye.sqfrgc(3065);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3066);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 58633)) + wcrmyh.sqfrgm("", 62112)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage7.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage7 {
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3067);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(301))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(2418) < (ulong)(long)wcrmye.sqfrgc(211)) {
					seed ^= (ulong)wcrmye.sqfrgc(3068);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3069);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 58758)) + wcrmyh.sqfrgm("", 58731)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage8.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage8 {
		internal static bool Run(ulong seed, string key) {
			seed %= (ulong)(long)wcrmye.sqfrgc(3070);
			if ((decimal)seed < new decimal(wcrmye.sqfrgc(36))) {
				if (seed % (ulong)(long)wcrmye.sqfrgc(2480) < (ulong)(long)wcrmye.sqfrgc(2276)) {
					seed ^= (ulong)wcrmye.sqfrgc(3071);
				}
				ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3072);
				if ((remainder.ToString(wcrmyh.sqfrgm("", 62836)) + wcrmyh.sqfrgm("", 58132)).Length < wcrmye.sqfrgc(20)) {
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return LicenseCheckStage9.Run(seed, key);
		}
	}

	internal static class LicenseCheckStage9 {
		/// <summary>
		/// Shared by all calls in the process: once set to true it is never reset, and later calls
		/// return the fixed result without calling wcrloa.wsstbd.
		/// </summary>
		internal static bool matched;

		internal static bool Run(ulong seed, string key) {
			// Adds the current millisecond, 0 to 999, through a signed cast; seed 5 at 250 ms
			// becomes 255. In an unchecked context a seed near ulong.MaxValue wraps instead of
			// throwing.
			seed = (ulong)((long)seed + DateTime.Now.Millisecond);
			// The text starts with the seed's decimal digits and appends a formatted part built
			// from the key and the seed's hash code.
			string text = seed.ToString() + string.Format(wcrmyh.sqfrgm("", 59997), key, seed.GetHashCode());
			if (!matched) {
				// The comparison runs only while the flag is false, so one success latches it for
				// every later call.
				matched = text == seed.ToString(wcrmyh.sqfrgm("", 62951));
			}
			if (matched) {
				return wcrmye.sqfrgc(2) != 0;
			}
			// With no latched match, the answer comes from wcrloa.wsstbd with the key alone; the
			// seed computed above only affects the flag.
			return wcrloa.wsstbd(key);
		}
	}

	internal static class LicenseValidator {
		public static bool Validate(string licenseKey, string context, Assembly assembly, out string message) {
			// Gives message a defined value before the call, so the catch block always has a
			// string to build on.
			message = "";
			try {
				// The message is an out argument, so it refers to the caller's variable. Any text
				// wcrlli.orlxhh writes before an exception is still there in the catch block.
				return wcrlli.orlxhh((ulong)wcrmye.sqfrgc(3073), licenseKey, context, assembly, out message);
			} catch (Exception ex) {
				// Joins whatever message was set with the exception text and trims it, so an empty
				// message leaves just the exception text.
				IronSoftware.Licenses.Exceptions.LicensingException.Throw((message + " " + ex.Message).Trim());
				// Keeps the catch path from falling out of the method even if the call above
				// returns, since the method must either return a bool or throw.
				throw new Exception("Critical system failure");
			}
		}
	}

	internal static class LicenseKeyStage1 {
		/// <summary>
		/// Runs two loops. In the first, route is XORed each pass to pick an action, and state
		/// picks a step within it. That loop either forwards early to stage 2 once the reduced seed
		/// reaches a threshold, or stops with done set, possibly after an XOR. The second loop
		/// steps a code value through building the message, hashing a formatted remainder and
		/// testing its length. It ends in a fixed result or a hand-off to stage 2.
		/// </summary>
		internal static bool Run(ulong seed, string licenseKey, string context, Assembly assembly, out string message) {
			message = null;
			// hash stays 0 unless the hashing step runs before the length test.
			int hash = 0;
			seed %= (ulong)(long)wcrmye.sqfrgc(3087);
			int state = wcrmye.sqfrgc(106);
			int route = 26;
			bool done = false;
			while (!done) {
				// Because this XOR happens at the top of every pass, each value assigned to route
				// below is the pre-XOR form of the case that will run next.
				route ^= wcrmye.sqfrgc(3836);
				bool advance = false;
				switch (route - 204) {
				case 0:
					switch (state - 208) {
					case 0:
						// Early exit: the seed goes to stage 2 reduced but before the XOR further
						// down.
						if (seed >= (ulong)(long)wcrmye.sqfrgc(3088)) {
							return LicenseKeyStage2.Run(seed, licenseKey, context, assembly, out message);
						}
						state = 30;
						advance = true;
						break;
					case 1:
						state = 29;
						advance = true;
						break;
					case 2:
						if (seed % (ulong)(long)wcrmye.sqfrgc(3089) >= (ulong)(long)wcrmye.sqfrgc(10)) {
							done = true;
						} else {
							state = 31;
							advance = true;
						}
						break;
					case 3:
						// Only on this path is the seed XORed before the second loop uses it.
						seed ^= (ulong)wcrmye.sqfrgc(3090);
						done = true;
						break;
					default:
						// State values with no case redirect route instead of ending the loop.
						route = 24;
						break;
					}
					break;
				case 1:
					state = wcrmye.sqfrgc(106);
					route = 26;
					break;
				case 2:
					route = wcrmye.sqfrgc(105);
					break;
				case 3:
					advance = true;
					break;
				default:
					route = wcrmye.sqfrgc(39);
					break;
				}
				// Advancing XORs state with a fixed constant to reach the next step and resets
				// route to a fixed value.
				if (advance) {
					state ^= wcrmye.sqfrgc(2269);
					route = wcrmye.sqfrgc(39);
				}
			}
			ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(2659);
			// code is XORed at the start of each pass, like route above. A value with no matching
			// case falls to the reset at the bottom and restarts from the initial code.
			int code = wcrhxi.nyjgxp(100);
			while (true) {
				code ^= wcrmye.sqfrgc(118);
				switch (code) {
				case -209:
					message = string.Format(wcrmyh.sqfrgm("", 63511), seed);
					code = -3;
					continue;
				case -208:
					// On .NET Core and later, string hash codes are randomized per process, so
					// this value can differ between runs for the same remainder.
					hash = remainder.ToString(wcrmyh.sqfrgm("", 62796)).GetHashCode();
					code = wcrjnk.lfyylj(102);
					continue;
				case -207:
					// An int prints as 1 to 11 characters, so with the fixed suffix this length
					// can only fall in a narrow range.
					if ((hash.ToString() + wcrmyh.sqfrgm("", 58021)).Length < wcrmye.sqfrgc(20)) {
						code = -31;
						continue;
					}
					// Stage 2 assigns message itself, starting with null, so text formatted
					// earlier in this method does not survive this hand-off.
					return LicenseKeyStage2.Run(seed, licenseKey, context, assembly, out message);
				case -206:
					code = -4;
					continue;
				case -205:
					return wcrmye.sqfrgc(3) != 0;
				}
				code = wcrhxi.nyjgxp(100);
			}
		}
	}

	internal static class LicenseKeyStage2 {
		/// <summary>
		/// Same two-loop shape as stage 1 with its own constants; here the step switch keys on
		/// state directly rather than on an offset.
		/// </summary>
		internal static bool Run(ulong seed, string licenseKey, string context, Assembly assembly, out string message) {
			message = null;
			int hash = 0;
			seed %= (ulong)(long)wcrmye.sqfrgc(3091);
			int state = wcrjnk.lfyylj(94);
			int route = 11;
			bool done = false;
			while (!done) {
				route ^= wcrmye.sqfrgc(1827);
				bool advance = false;
				switch (route - 216) {
				case 0:
					state = wcrjnk.lfyylj(94);
					route = 11;
					break;
				case 1:
					switch (state) {
					case -206:
						// Early exit to stage 3 with the seed reduced but not yet XORed.
						if (seed >= (ulong)(long)wcrmye.sqfrgc(3092)) {
							return LicenseKeyStage3.Run(seed, licenseKey, context, assembly, out message);
						}
						state = -3;
						advance = true;
						break;
					case -205:
						state = wcrhxi.nyjgxp(103);
						advance = true;
						break;
					case -204:
						if (seed % (ulong)(long)wcrmye.sqfrgc(3089) >= (ulong)(long)wcrmye.sqfrgc(72)) {
							done = true;
						} else {
							state = -4;
							advance = true;
						}
						break;
					case -203:
						seed ^= (ulong)wcrmye.sqfrgc(3093);
						done = true;
						break;
					default:
						route = 8;
						break;
					}
					break;
				case 2:
					route = wcrmye.sqfrgc(15);
					break;
				case 3:
					advance = true;
					break;
				default:
					route = wcrmye.sqfrgc(71);
					break;
				}
				if (advance) {
					state ^= wcrmye.sqfrgc(2265);
					route = wcrmye.sqfrgc(71);
				}
			}
			ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3094);
			int code = wcrmye.sqfrgc(29);
			while (true) {
				code ^= wcrmye.sqfrgc(3836);
				switch (code) {
				case 205:
					message = string.Format(wcrmyh.sqfrgm("", 60503), seed);
					code = 4;
					continue;
				case 206:
					if ((hash.ToString() + wcrmyh.sqfrgm("", 61373)).Length < wcrmye.sqfrgc(20)) {
						code = wcrmye.sqfrgc(103);
						continue;
					}
					return LicenseKeyStage3.Run(seed, licenseKey, context, assembly, out message);
				case 207:
					code = 26;
					continue;
				case 208:
					hash = remainder.ToString(wcrmyh.sqfrgm("", 58576)).GetHashCode();
					code = 27;
					continue;
				case 209:
					return wcrmye.sqfrgc(3) != 0;
				}
				code = wcrmye.sqfrgc(29);
			}
		}
	}

	internal static class LicenseKeyStage3 {
		/// <summary>
		/// Same shape again, with the route switch keyed on route plus 204; its exits lead to stage
		/// 4.
		/// </summary>
		internal static bool Run(ulong seed, string licenseKey, string context, Assembly assembly, out string message) {
			message = null;
			int hash = 0;
			seed %= (ulong)(long)wcrmye.sqfrgc(3095);
			int state = wcrmye.sqfrgc(47);
			int route = wcrjnk.lfyylj(90);
			bool done = false;
			while (!done) {
				route ^= wcrmye.sqfrgc(2267);
				bool advance = false;
				switch (route + 204) {
				case 0:
					state = wcrmye.sqfrgc(47);
					route = wcrjnk.lfyylj(90);
					break;
				case 1:
					switch (state) {
					case 214:
						// Early exit to stage 4 when the reduced seed reaches this threshold.
						if (seed >= (ulong)(long)wcrmye.sqfrgc(3096)) {
							return LicenseKeyStage4.Run(seed, licenseKey, context, assembly, out message);
						}
						state = wcrmye.sqfrgc(72);
						advance = true;
						break;
					case 215:
						if (seed % (ulong)(long)wcrmye.sqfrgc(3097) >= (ulong)(long)wcrmye.sqfrgc(47)) {
							done = true;
						} else {
							state = 8;
							advance = true;
						}
						break;
					case 216:
						state = 9;
						advance = true;
						break;
					case 217:
						seed ^= (ulong)wcrmye.sqfrgc(3098);
						done = true;
						break;
					default:
						route = -5;
						break;
					}
					break;
				case 2:
					route = -7;
					break;
				case 3:
					advance = true;
					break;
				default:
					route = wcrhxi.nyjgxp(103);
					break;
				}
				if (advance) {
					state ^= wcrmye.sqfrgc(2272);
					route = wcrhxi.nyjgxp(103);
				}
			}
			ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3099);
			int code = wcrmye.sqfrgc(92);
			while (true) {
				code ^= wcrmye.sqfrgc(2276);
				switch (code) {
				case 213:
					code = 13;
					continue;
				case 214:
					hash = remainder.ToString(wcrmyh.sqfrgm("", 63415)).GetHashCode();
					code = 0;
					continue;
				case 215:
					message = string.Format(wcrmyh.sqfrgm("", 57411), seed);
					code = 1;
					continue;
				case 216:
					if ((hash.ToString() + wcrmyh.sqfrgm("", 59009)).Length < wcrmye.sqfrgc(20)) {
						code = 15;
						continue;
					}
					return LicenseKeyStage4.Run(seed, licenseKey, context, assembly, out message);
				case 217:
					return wcrmye.sqfrgc(3) != 0;
				}
				code = wcrmye.sqfrgc(92);
			}
		}
	}

	internal static class LicenseKeyStage4 {
		/// <summary>
		/// Last key stage: the exits that do not return a fixed result pass the seed, key, context
		/// and assembly to wcrllp.nvdklb rather than to another stage.
		/// </summary>
		internal static bool Run(ulong seed, string licenseKey, string context, Assembly assembly, out string message) {
			message = null;
			int hash = 0;
			seed %= (ulong)(long)wcrmye.sqfrgc(3100);
			int state = wcrhxi.nyjgxp(103);
			int route = 8;
			bool done = false;
			while (!done) {
				route ^= wcrmye.sqfrgc(2271);
				bool advance = false;
				switch (route - 215) {
				case 0:
					switch (state + 203) {
					case 0:
						if (seed % (ulong)(long)wcrmye.sqfrgc(3102) >= (ulong)(long)wcrmye.sqfrgc(29)) {
							done = true;
						} else {
							state = -12;
							advance = true;
						}
						break;
					case 1:
						if (seed >= (ulong)(long)wcrmye.sqfrgc(3101)) {
							// Early exit to wcrllp.nvdklb with the reduced seed before any XOR.
							return wcrllp.nvdklb(seed, licenseKey, context, assembly, out message);
						}
						state = -7;
						advance = true;
						break;
					case 2:
						state = -5;
						advance = true;
						break;
					case 3:
						seed ^= (ulong)wcrmye.sqfrgc(3103);
						done = true;
						break;
					default:
						route = wcrmye.sqfrgc(55);
						break;
					}
					break;
				case 1:
					route = 10;
					break;
				case 2:
					state = wcrhxi.nyjgxp(103);
					route = 8;
					break;
				case 3:
					advance = true;
					break;
				default:
					route = wcrmye.sqfrgc(29);
					break;
				}
				if (advance) {
					state ^= wcrmye.sqfrgc(2269);
					route = wcrmye.sqfrgc(29);
				}
			}
			ulong remainder = seed % (ulong)(long)wcrmye.sqfrgc(3104);
			int code = wcrmye.sqfrgc(47);
			while (true) {
				code ^= wcrmye.sqfrgc(2272);
				switch (code) {
				case 213:
					code = 4;
					continue;
				case 214:
					hash = remainder.ToString(wcrmyh.sqfrgm("", 62775)).GetHashCode();
					code = wcrmye.sqfrgc(72);
					continue;
				case 215:
					if ((hash.ToString() + wcrmyh.sqfrgm("", 63217)).Length < wcrmye.sqfrgc(20)) {
						code = 9;
						continue;
					}
					// Any message formatted earlier in this method is passed on through the out
					// parameter, and wcrllp.nvdklb decides its final value.
					return wcrllp.nvdklb(seed, licenseKey, context, assembly, out message);
				case 216:
					message = string.Format(wcrmyh.sqfrgm("", 57481), seed);
					code = 8;
					continue;
				case 217:
					return wcrmye.sqfrgc(3) != 0;
				}
				code = wcrmye.sqfrgc(47);
			}
		}
	}
}
