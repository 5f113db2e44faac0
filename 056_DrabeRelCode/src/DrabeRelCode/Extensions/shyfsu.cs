/*
 * Runs checks that turn a key or an operation string into a bool. edrbdy offsets the key by the
 * clock, keeps a per-T static latch, and either answers from message or goes to shyfwn<T>.mqauiu.
 * dcconi starts a chain of single-method classes, shyfsw through shyfti, each reducing the key and
 * either returning early or calling the next. Any exception from that chain is raised again
 * through LicensingException.Throw.
 */
using System;
using System.Linq;
using System.Reflection;
using IronSoftware.Licenses.Exceptions;

namespace DrabeRelCode.Extensions
{
	internal static class shyfsu<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Latch shared by every call for the same closed type T; the code here only ever sets it
		/// to true.
		/// </summary>
		internal static bool axiwkn;

		internal static bool edrbdy(ulong key, string path, string message, Assembly assembly, out string result)
		{
			// DateTime.Now.Millisecond is 0 to 999, so a key of 1000 at millisecond 250 becomes
			// 1250 and the result varies between calls.
			key = (ulong)((long)key + DateTime.Now.Millisecond);
			// Slots not assigned below stay null, and string.Concat treats null entries as empty.
			string[] parts = new string[shyhmb.dpdmfl(29)];
			parts[shyhmb.dpdmfl(3)] = key.ToString();
			parts[shyhmb.dpdmfl(2)] = shyhme.dpdmfv("", 60454);
			parts[shyhmb.dpdmfl(9)] = path;
			parts[shyhmb.dpdmfl(20)] = message;
			parts[shyhmb.dpdmfl(10)] = shyhme.dpdmfv("", 59939);
			string text = string.Concat(parts);
			if (!shyfsu<T>.axiwkn)
			{
				// Compared only while the latch is false; once true it short-circuits every later
				// call for this T.
				shyfsu<T>.axiwkn = text == key.ToString(shyhme.dpdmfv("", 61369));
			}
			if (shyfsu<T>.axiwkn)
			{
				result = string.Concat(message, shyhme.dpdmfv("", 62516));
				return shyhmb.dpdmfl(2) != 0;
			}
			// The offset key is not passed on; only path, message and assembly go to mqauiu.
			return shyfwn<T>.mqauiu(path, message, assembly, out result);
		}
	}
	internal static class shyfsv<T> where T : shyfrb, new()
	{
		/// <summary>
		/// The chain is seeded with a fixed looked-up key and operation; activationKey and assembly
		/// are not forwarded.
		/// </summary>
		public static bool dcconi(string operation, string activationKey, Assembly assembly)
		{
			try
			{
				return shyfsw<T>.uovhbu((ulong)shyhmb.dpdmfl(3293), operation);
			}
			catch (Exception ex)
			{
				string text = ex.Message;
				// A null message becomes empty so the Trim call that follows cannot throw.
				if (text == null)
				{
					text = "";
				}
				LicensingException.Throw(text.Trim());
				// Ends the catch with a throw so the method exits by exception even if
				// LicensingException.Throw returns.
				throw new Exception(shyhme.dpdmfv("", 60518));
			}
		}
	}
	internal static class shyfsw<T> where T : shyfrb, new()
	{
		/// <summary>
		/// First link of the chain. It reduces key, and if the remainder is below a bound it may
		/// XOR it. It then returns early when a formatted string is short enough; otherwise it
		/// forwards the key, changed or not, to the next class.
		/// </summary>
		internal static bool uovhbu(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3294);
			// The decimal conversion is exact for any ulong, so this compares the remainder
			// without overflow.
			if ((decimal)key < new decimal(shyhmb.dpdmfl(320)))
			{
				if (key % (ulong)shyhmb.dpdmfl(277) < (ulong)shyhmb.dpdmfl(166))
				{
					key ^= (ulong)shyhmb.dpdmfl(3295);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3296);
				// ToArray then Count gives the character count of num's formatted text plus a
				// decoded suffix.
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 58456)), shyhme.dpdmfv("", 60545)))) < shyhmb.dpdmfl(20))
				{
					// Early exit ends the chain here; the result comes from shyhmb.dpdmfl(3), not
					// a literal.
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfsx<T>.aurapd(key, text);
		}
	}
	internal static class shyfsx<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Second link, same shape as uovhbu but with its own modulus, bound and XOR lookups.
		/// </summary>
		internal static bool aurapd(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3297);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(252)))
			{
				if (key % (ulong)shyhmb.dpdmfl(227) < (ulong)shyhmb.dpdmfl(199))
				{
					key ^= (ulong)shyhmb.dpdmfl(3298);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3299);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 59964)), shyhme.dpdmfv("", 62971)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfsy<T>.vvogbi(key, text);
		}
	}
	internal static class shyfsy<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Third link; the key it receives has already been reduced by both earlier moduli.
		/// </summary>
		internal static bool vvogbi(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3300);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(225)))
			{
				if (key % (ulong)shyhmb.dpdmfl(2662) < (ulong)shyhmb.dpdmfl(11))
				{
					key ^= (ulong)shyhmb.dpdmfl(3301);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3302);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 60199)), shyhme.dpdmfv("", 62064)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfsz<T>.xclcoj(key, text);
		}
	}
	internal static class shyfsz<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Fourth link; the XOR inside changes the value reduced by the next link.
		/// </summary>
		internal static bool xclcoj(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3303);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(196)))
			{
				if (key % (ulong)shyhmb.dpdmfl(293) < (ulong)shyhmb.dpdmfl(3028))
				{
					key ^= (ulong)shyhmb.dpdmfl(3304);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3305);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 59062)), shyhme.dpdmfv("", 58989)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfta<T>.eaxajo(key, text);
		}
	}
	internal static class shyfta<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Fifth link, same reduce, test and forward steps with its own lookup indices.
		/// </summary>
		internal static bool eaxajo(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3306);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(190)))
			{
				if (key % (ulong)shyhmb.dpdmfl(3307) < (ulong)shyhmb.dpdmfl(2042))
				{
					key ^= (ulong)shyhmb.dpdmfl(3308);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3309);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 58886)), shyhme.dpdmfv("", 58061)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyftb<T>.owjwqe(key, text);
		}
	}
	internal static class shyftb<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Sixth link; it shares bound index 196 with xclcoj but uses different modulus and XOR
		/// lookups.
		/// </summary>
		internal static bool owjwqe(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3310);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(196)))
			{
				if (key % (ulong)shyhmb.dpdmfl(307) < (ulong)shyhmb.dpdmfl(2504))
				{
					key ^= (ulong)shyhmb.dpdmfl(3311);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3312);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 62473)), shyhme.dpdmfv("", 61010)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyftc<T>.ctulkq(key, text);
		}
	}
	internal static class shyftc<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Seventh link; num here uses lookup 995 rather than a value next to its other indices.
		/// </summary>
		internal static bool ctulkq(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3313);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(209)))
			{
				if (key % (ulong)shyhmb.dpdmfl(210) < (ulong)shyhmb.dpdmfl(2550))
				{
					key ^= (ulong)shyhmb.dpdmfl(3314);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(995);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 62903)), shyhme.dpdmfv("", 61370)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyftd<T>.vjaaci(key, text);
		}
	}
	internal static class shyftd<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Eighth link, forwarding to shyfte&lt;T&gt;.riiicr when no early exit is taken.
		/// </summary>
		internal static bool vjaaci(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3315);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(230)))
			{
				if (key % (ulong)shyhmb.dpdmfl(14) < (ulong)shyhmb.dpdmfl(2723))
				{
					key ^= (ulong)shyhmb.dpdmfl(3316);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3317);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 63367)), shyhme.dpdmfv("", 63120)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfte<T>.riiicr(key, text);
		}
	}
	internal static class shyfte<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Ninth link of the same pattern.
		/// </summary>
		internal static bool riiicr(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3318);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(228)))
			{
				if (key % (ulong)shyhmb.dpdmfl(2487) < (ulong)shyhmb.dpdmfl(2510))
				{
					key ^= (ulong)shyhmb.dpdmfl(3319);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3320);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 63343)), shyhme.dpdmfv("", 58354)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyftf<T>.meiaxc(key, text);
		}
	}
	internal static class shyftf<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Tenth link; the key has been cut down by every earlier modulus in turn.
		/// </summary>
		internal static bool meiaxc(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3321);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(162)))
			{
				if (key % (ulong)shyhmb.dpdmfl(3322) < (ulong)shyhmb.dpdmfl(235))
				{
					key ^= (ulong)shyhmb.dpdmfl(3323);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3324);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 62130)), shyhme.dpdmfv("", 60006)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyftg<T>.oxvucr(key, text);
		}
	}
	internal static class shyftg<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Eleventh link, same steps with its own constants.
		/// </summary>
		internal static bool oxvucr(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3325);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(142)))
			{
				if (key % (ulong)shyhmb.dpdmfl(2640) < (ulong)shyhmb.dpdmfl(204))
				{
					key ^= (ulong)shyhmb.dpdmfl(3326);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3327);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 61801)), shyhme.dpdmfv("", 58495)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfth<T>.nobxdg(key, text);
		}
	}
	internal static class shyfth<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Twelfth link; bound index 199 here is the value that aurapd uses as its inner threshold.
		/// </summary>
		internal static bool nobxdg(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3328);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(199)))
			{
				if (key % (ulong)shyhmb.dpdmfl(209) < (ulong)shyhmb.dpdmfl(278))
				{
					key ^= (ulong)shyhmb.dpdmfl(3329);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3330);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 59025)), shyhme.dpdmfv("", 61240)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyfti<T>.wabinn(key, text);
		}
	}
	internal static class shyfti<T> where T : shyfrb, new()
	{
		/// <summary>
		/// Last link shown; without an early exit it passes key and text to shyftj&lt;T&gt;.ghkkvy.
		/// </summary>
		internal static bool wabinn(ulong key, string text)
		{
			key %= (ulong)shyhmb.dpdmfl(3331);
			if ((decimal)key < new decimal(shyhmb.dpdmfl(139)))
			{
				if (key % (ulong)shyhmb.dpdmfl(3332) < (ulong)shyhmb.dpdmfl(178))
				{
					key ^= (ulong)shyhmb.dpdmfl(3333);
				}
				ulong num = key % (ulong)shyhmb.dpdmfl(3334);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(num.ToString(shyhme.dpdmfv("", 61911)), shyhme.dpdmfv("", 59822)))) < shyhmb.dpdmfl(20))
				{
					return shyhmb.dpdmfl(3) != 0;
				}
			}
			return shyftj<T>.ghkkvy(key, text);
		}
	}
}
