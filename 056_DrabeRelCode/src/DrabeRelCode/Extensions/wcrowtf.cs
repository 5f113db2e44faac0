/*
 * Two sealed wcriiw subclasses hold nullable settings whose getters each call vwgkvt with the
 * class Name and a per-property string before returning a private field. wcrijc also overrides
 * ywxeqx: it fetches a wcrigb from the context, checks two separator-split lists and a flag
 * against it, and returns a fixed wcriiv value on the first failed check, otherwise deferring to
 * the base class. The static wcrijd class runs a key through turprn and hands the input and the
 * result to one shared wcrijo instance.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcrijb : wcriiw
	{
		public override string Name => wcriuv.qibeqg(wcrmyh.sqfrgm("", 61706), wcrmye.sqfrgc(833));

		public int? xvhucu
		{
			// Each getter follows the same pattern: vwgkvt runs with the class Name and a
			// property-specific string before the field is returned, so every read goes through
			// that call while writes go straight to the field.
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 60146), wcrmye.sqfrgc(834)));
				return this.firstCount;
			}
			set => firstCount = value;
		}

		public int? xvhucv
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 60037), wcrmye.sqfrgc(835)));
				return this.secondCount;
			}
			set => secondCount = value;
		}

		public int? xvhucw
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57928), wcrmye.sqfrgc(836)));
				return this.thirdCount;
			}
			set => thirdCount = value;
		}

		/// <summary>
		/// Read-only: the shown code has no setter for this property.
		/// </summary>
		public int? xvhucx
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59743), wcrmye.sqfrgc(837)));
				return this.fourthCount;
			}
		}

		public TimeSpan? xvhucy
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 60960), wcrmye.sqfrgc(838)));
				return this.firstInterval;
			}
			set => firstInterval = value;
		}

		public string xvhucz
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57946), wcrmye.sqfrgc(839)));
				return this.textValue;
			}
			set => textValue = value;
		}

		public TimeSpan? xvhuda
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58044), wcrmye.sqfrgc(840)));
				return this.secondInterval;
			}
		}

		/// <summary>
		/// Subtracts a computed negative offset from value, switches on the result, and returns a
		/// constant built from wcrmye.sqfrgc calls for each listed case; every other value falls to
		/// the default branch.
		/// </summary>
		internal static int xwjvdu(int value)
        {
			switch (value - -(wcrmye.sqfrgc(842) ^ wcrmye.sqfrgc(843)))
			{
				case 3: return (~wcrmye.sqfrgc(844) ^ wcrmye.sqfrgc(845)) << wcrmye.sqfrgc(2) >> wcrmye.sqfrgc(47);
				case 6: return ~(wcrmye.sqfrgc(846) + wcrmye.sqfrgc(847) ^ wcrmye.sqfrgc(848));
				case 5: return -~wcrmye.sqfrgc(9);
				case 4: return -(-wcrmye.sqfrgc(849) ^ wcrmye.sqfrgc(849)) >> wcrmye.sqfrgc(20);
				case 0: return ~(-wcrmye.sqfrgc(850) + wcrmye.sqfrgc(851));
				case 1: return ~wcrmye.sqfrgc(852) >> wcrmye.sqfrgc(29);
				case 7: return ~-(wcrmye.sqfrgc(853) - wcrmye.sqfrgc(854));
				case 14: return -~(wcrmye.sqfrgc(855) + wcrmye.sqfrgc(856));
				case 16: return -(wcrmye.sqfrgc(857) + wcrmye.sqfrgc(858) + wcrmye.sqfrgc(859));
				case 17: return -~wcrmye.sqfrgc(0);
				case 12: return -(wcrmye.sqfrgc(860) + wcrmye.sqfrgc(861) >> wcrmye.sqfrgc(29));
				default: return ~(~wcrmye.sqfrgc(862) - wcrmye.sqfrgc(863));
			}
        }

		private string textValue;
		private int? firstCount;
		private int? secondCount;
		private int? thirdCount;
		private int? fourthCount;
		private TimeSpan? firstInterval;
		private TimeSpan? secondInterval;
	}

	internal sealed class wcrijc : wcriiw
	{
		public override string Name => wcriuv.qibeqg(wcrmyh.sqfrgm("", 57899), wcrmye.sqfrgc(523));

		public string yicptm
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 62878), wcrmye.sqfrgc(864)));
				return this.firstList;
			}
			set => firstList = value;
		}

		public string yicptn
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 60883), wcrmye.sqfrgc(865)));
				return this.secondList;
			}
			set => secondList = value;
		}

		public bool? yicpto
		{
			get
			{
				this.vwgkvt(Name, wcriuv.qibeqg(wcrmyh.sqfrgm("", 63503), wcrmye.sqfrgc(866)));
				return this.expectedFlag;
			}
			set => expectedFlag = value;
		}

		/// <summary>
		/// Runs three checks in order (the first list, the second list, then the flag); any failed
		/// check returns early, so later checks and the base call are skipped.
		/// </summary>
		public override wcriiv ywxeqx(wcrigg context, Type targetType, object state)
		{
            if (context == null)
            {
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60527), wcrmye.sqfrgc(867)));
            }
			// The wcrigb is fetched from the context by type; a null result throws
			// InvalidOperationException instead of failing later in the checks.
			wcrigb source = (wcrigb)context.wsycxv(typeof(wcrigb));
			if (source == null)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59230), wcrmye.sqfrgc(868)));
			}
			char[] separator;
			string text = this.firstList;
			// A null or empty firstList skips this check entirely, so an unset list accepts every
			// value.
			if (!string.IsNullOrEmpty(text))
			{
				separator = new char[wcrmye.sqfrgc(9)];
				separator[wcrmye.sqfrgc(3)] = (char)wcrmye.sqfrgc(181);
				separator[wcrmye.sqfrgc(2)] = (char)wcrmye.sqfrgc(153);
				string[] array = text.Split(separator);
				// The value compared against each list entry comes from source.wndiok, which is
				// given the same context.
				string current = source.wndiok(context);
				int i;
				for (i = wcrmye.sqfrgc(3); i < array.Length; i += wcrmye.sqfrgc(2))
				{
					// Entries are trimmed before comparison, so spaces around separators do not
					// affect a match; the comparison mode comes from a cast wcrmye.sqfrgc value.
					if (string.Equals(array[i].Trim(), current, (StringComparison)wcrmye.sqfrgc(29)))
					{
						break;
					}
				}
				// The loop breaks on the first match, so the index ends at array.Length only when
				// the scan finished without one.
				if (i == array.Length)
				{
					return (wcriiv)wcrmye.sqfrgc(20);
				}
			}
			text = this.secondList;
			// The second list follows the same rules as the first, but compares entries against
			// source.uwngyr.
			if (!string.IsNullOrEmpty(text))
			{
				separator = new char[wcrmye.sqfrgc(9)];
				separator[wcrmye.sqfrgc(3)] = (char)wcrmye.sqfrgc(181);
				separator[wcrmye.sqfrgc(2)] = (char)wcrmye.sqfrgc(153);
				string[] array2 = text.Split(separator);
				string expected = source.uwngyr;
				int num2;
				for (num2 = wcrmye.sqfrgc(3); num2 < array2.Length; num2 += wcrmye.sqfrgc(2))
				{
					if (string.Equals(array2[num2].Trim(), expected, (StringComparison)wcrmye.sqfrgc(29)))
					{
						break;
					}
				}
				if (num2 == array2.Length)
				{
					return (wcriiv)wcrmye.sqfrgc(20);
				}
			}
			// The check applies only when expectedFlag is set and false; then a true source.uwngyn
			// rejects the context, while a null flag or a true flag lets it pass.
			if (this.expectedFlag.HasValue && !this.expectedFlag.Value && source.uwngyn)
			{
				return (wcriiv)wcrmye.sqfrgc(20);
			}
			// Reached only when every configured check has passed.
			return base.ywxeqx(context, targetType, state);
		}

		private string firstList;
		private string secondList;
		private bool? expectedFlag;
	}
	internal static class wcrijd
	{
		/// <summary>
		/// The string-key overloads encode key as UTF-8 before turprn; the byte[] overloads pass
		/// key unchanged. Every overload throws ArgumentNullException for a null key, and input is
		/// passed through without a check here.
		/// </summary>
		public static string turprh(this string input, string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59473), wcrmye.sqfrgc(869)));
			}
			byte[] keyHash = wcrijd.turprn(Encoding.UTF8.GetBytes(key));
			return transformer.makakz(input, keyHash);
		}

		public static string turpri(this string input, string key, wcrikx option)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62301), wcrmye.sqfrgc(870)));
			}
			byte[] keyHash = wcrijd.turprn(Encoding.UTF8.GetBytes(key));
			return transformer.makala(input, keyHash, option);
		}

		public static string turprj(this string input, string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62275), wcrmye.sqfrgc(871)));
			}
			byte[] keyHash = wcrijd.turprn(Encoding.UTF8.GetBytes(key));
			return transformer.makalc(input, keyHash);
		}

		public static string turprk(this string input, string key, wcrikx option)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59082), wcrmye.sqfrgc(770)));
			}
			byte[] keyHash = wcrijd.turprn(Encoding.UTF8.GetBytes(key));
			return transformer.makald(input, keyHash, option);
		}

		public static string turprl(this string input, byte[] key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57978), wcrmye.sqfrgc(872)));
			}
			return transformer.makakz(input, wcrijd.turprn(key));
		}

		public static string turprm(this string input, byte[] key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62337), wcrmye.sqfrgc(873)));
			}
			return transformer.makalc(input, wcrijd.turprn(key));
		}

		/// <summary>
		/// Builds a new wcrilf for each call, passes data with length data.Length to riuphs, and
		/// returns its iyosfl, so no hasher state is shared between calls.
		/// </summary>
		internal static byte[] turprn(byte[] data)
		{
			wcrilf hasher = new wcrilf(wcrmye.sqfrgc(3));
			hasher.riuphs(data, wcrmye.sqfrgc(3), data.Length);
			return hasher.iyosfl;
		}

		/// <summary>
		/// One wcrijo instance created at type initialization is shared by every method in this
		/// class.
		/// </summary>
		private static wcrijo transformer = new wcrijo();
	}
}
