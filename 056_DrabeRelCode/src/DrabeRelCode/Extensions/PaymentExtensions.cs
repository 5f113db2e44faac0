/*
 * Runs a value and a key through a fixed chain of nine check stages, each calling the next unless
 * an early-exit test inside it fires, and also provides separate tests for an attached debugger,
 * the request host and marker substrings. Every constant, format and comparison string is fetched
 * at run time by index through wcrmye.sqfrgc and wcrmyh.sqfrgm, so the actual numbers and text are
 * not visible here. The key is passed unchanged through the first eight stages and is used only in
 * the ninth. The ninth stage also keeps state in a static flag shared across calls.
 */
using System;
using System.Linq;
using System.Web;
using System.Diagnostics;
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage1
	{
		/// <summary>
		/// Returns the sqfrgc(3) flag when the reduced value passes the length test; otherwise it
		/// returns the next stage's result. The key is not read here.
		/// </summary>
		internal static bool Check(ulong value, string key)
		{
			// The modulus is cast through long to ulong. A lookup result of zero would throw
			// DivideByZeroException here and at each of the other remainder steps.
			value = value % (ulong)(long)wcrmye.sqfrgc(3298);
			// The comparison is done in decimal, so a value above the long range still compares
			// exactly.
			if ((decimal)value < new decimal(wcrmye.sqfrgc(105)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(2431);
				long limit = wcrmye.sqfrgc(2338);
				if (probe < (ulong)limit)
				{
					// Because value is reassigned, the XOR changes both the remainder computed
					// below and the value handed to the next stage.
					value ^= (ulong)wcrmye.sqfrgc(3299);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3300);
				// This counts the characters in the formatted remainder joined with a second
				// looked-up string, which is the length of that concatenation. The ToArray call
				// does not change the count.
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 61257)), wcrmyh.sqfrgm("", 63577))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			// This is reached when the value is at or above the threshold or when the length test
			// fails. The next stage receives the reduced and possibly XORed value, not the
			// original input.
			return KeyCheckStage2.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage2
	{
		/// <summary>
		/// Performs the same steps as the first stage but with different lookup indices. Stages
		/// three to eight follow the same pattern.
		/// </summary>
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(3301);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(44)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(165);
				long limit = wcrmye.sqfrgc(265);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3302);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3303);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 61880)), wcrmyh.sqfrgm("", 57724))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage3.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage3
	{
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(3304);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(157)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(2518);
				long limit = wcrmye.sqfrgc(9);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3305);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3306);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 58700)), wcrmyh.sqfrgm("", 61173))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage4.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage4
	{
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(2947);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(85)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(2125);
				long limit = wcrmye.sqfrgc(180);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3307);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3308);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 63624)), wcrmyh.sqfrgm("", 58364))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage5.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage5
	{
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(3309);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(216)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(18);
				long limit = wcrmye.sqfrgc(267);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3310);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3311);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 57755)), wcrmyh.sqfrgm("", 63581))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage6.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage6
	{
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(3312);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(188)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(254);
				long limit = wcrmye.sqfrgc(123);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3313);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3314);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 61389)), wcrmyh.sqfrgm("", 58079))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage7.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage7
	{
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(3315);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(85)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(2530);
				long limit = wcrmye.sqfrgc(105);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3316);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3317);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 60234)), wcrmyh.sqfrgm("", 57785))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage8.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage8
	{
		internal static bool Check(ulong value, string key)
		{
			value = value % (ulong)(long)wcrmye.sqfrgc(2582);
			if ((decimal)value < new decimal(wcrmye.sqfrgc(103)))
			{
				ulong probe = value % (ulong)(long)wcrmye.sqfrgc(2268);
				long limit = wcrmye.sqfrgc(3318);
				if (probe < (ulong)limit)
				{
					value ^= (ulong)wcrmye.sqfrgc(3319);
				}
				ulong remainder = value % (ulong)(long)wcrmye.sqfrgc(3320);
				if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(remainder.ToString(wcrmyh.sqfrgm("", 62803)), wcrmyh.sqfrgm("", 58415))))
					< wcrmye.sqfrgc(20))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			return KeyCheckStage9.Check(value, key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckStage9
	{
		/// <summary>
		/// This flag is shared by all calls in the process. This method sets it only while it is
		/// false and never clears it.
		/// </summary>
		internal static bool passed;
		internal static bool Check(ulong value, string key)
		{
			// Adds the current millisecond (0 to 999), so the same input can produce a different
			// value on each call. For inputs above long.MaxValue, the round trip through long
			// wraps without an exception in the default unchecked context.
			long shifted = (long)value + System.DateTime.Now.Millisecond;
			value = (ulong)shifted;
			// Builds the decimal text of the value, followed by a formatted string that takes the
			// key and the value's hash code as its two arguments.
			string composed = String.Concat(value.ToString(), string.Format(wcrmyh.sqfrgm("", 60089), key, value.GetHashCode()));
			if (!passed)
			{
				// The flag is set only if the composed text exactly equals the value formatted
				// with a looked-up format string.
				passed = composed == value.ToString(wcrmyh.sqfrgm("", 58204));
			}
			if (passed)
			{
				string.Format(wcrmyh.sqfrgm("", 58947), value.GetHashCode());
				return wcrmye.sqfrgc(2) != 0;
			}
			// When the flag is not set, the result comes solely from wcrloa.wsstbe applied to the
			// key.
			return wcrloa.wsstbe(key);
		}

	}
}
namespace DrabeRelCode.Extensions
{
	internal static class KeyCheckEnvironment
	{
		/// <summary>
		/// Returns the sqfrgc(2) flag if the text contains either of two looked-up substrings, and
		/// the sqfrgc(3) flag otherwise. A null text throws NullReferenceException.
		/// </summary>
		public static bool ContainsExemptMarker(string text)
		{
			if (text.Contains(wcrmyh.sqfrgm("", 60220)) || text.Contains(wcrmyh.sqfrgm("", 58776)))
			{
				return wcrmye.sqfrgc(2) != 0;
			}
			return wcrmye.sqfrgc(3) != 0;
		}

		public static bool IsDebuggerOrExemptHost()
		{
			// An attached debugger decides the result before any web request is inspected.
			if (Debugger.IsAttached)
			{
				return wcrmye.sqfrgc(2) != 0;
			}
			try
			{
				// Outside a web request, HttpContext.Current is null and the host comparison is
				// skipped.
				if (HttpContext.Current != null)
				{
					if (HttpContext.Current.Request.Url.Host == wcrmyh.sqfrgm("", 62386)
						|| HttpContext.Current.Request.Url.Host == wcrmyh.sqfrgm("", 58575))
					{
						return wcrmye.sqfrgc(2) != 0;
					}
				}
			}
			catch
			{
			}
			// Any exception raised while reading the request is swallowed, and execution falls
			// through to this sqfrgc(3) result.
			return wcrmye.sqfrgc(3) != 0;
		}
	}
}
