/*
 * Exposes system readings as properties behind the shycjp contract, with one shared instance held
 * in gvmfif. Each getter builds its query key and field names from
 * shycxr.jhdhry(shyhme.dpdmfv(...), shyhmb.dpdmfl(...)) pairs. It then calls either shycor.ebxkss,
 * which yields a string array, or shycor.ebxkst, which yields a sequence of string-keyed records.
 * Empty results and failures turn into fallbacks (string.Empty, the value of shyhmb.dpdmfl(3), an
 * empty dictionary or a derived list) rather than errors. The getters keep no state, so each read
 * runs its query again and they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal sealed class shyckc : shycjp
	{
		/// <summary>
		/// Single shared instance, typed as the shycjp contract, so callers use this object instead
		/// of constructing their own.
		/// </summary>
		public static readonly shycjp gvmfif = new shyckc();

		public string pmhdfi
		{
			get
			{
				// The field list passed here has two names where most getters pass one; the result
				// still goes through the same empty check and single-element pick.
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 60393), shyhmb.dpdmfl(687)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 57531), shyhmb.dpdmfl(688)),
					shycxr.jhdhry(shyhme.dpdmfv("", 62516), shyhmb.dpdmfl(689))
				});
				// Only an empty array falls through to string.Empty; otherwise the element at
				// index shyhmb.dpdmfl(3) is returned.
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdfj
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 58575), shyhmb.dpdmfl(690)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 61243), shyhmb.dpdmfl(691))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdfk
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 63663), shyhmb.dpdmfl(692)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 62343), shyhmb.dpdmfl(693))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdfl
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 63392), shyhmb.dpdmfl(475)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 60337), shyhmb.dpdmfl(359))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public long pmhdfm
		{
			get
			{
				// The running total starts from shyhmb.dpdmfl(3), and that same value is returned
				// on failure.
				long num = shyhmb.dpdmfl(3);
				try
				{
					// Adds the named field of each returned record, converted to Int64. If any
					// conversion or lookup throws, the partial sum is discarded and the fallback
					// is returned.
					foreach (Dictionary<string, object> dictionary in shycor.ebxkst(shycxr.jhdhry(shyhme.dpdmfv("", 62325), shyhmb.dpdmfl(694))))
					{
						num += Convert.ToInt64(dictionary[shycxr.jhdhry(shyhme.dpdmfv("", 57694), shyhmb.dpdmfl(695))]);
					}
				}
				catch (Exception)
				{
					return shyhmb.dpdmfl(3);
				}
				return num;
			}
		}

		public long pmhdfn
		{
			get
			{
				// Reports the working set of this process in bytes, using Environment.WorkingSet
				// only when no Process object is available.
				Process currentProcess = Process.GetCurrentProcess();
				if (currentProcess == null)
				{
					return Environment.WorkingSet;
				}
				return currentProcess.WorkingSet64;
			}
		}

		public int pmhdfo
		{
			get
			{
				try
				{
					// Only the first record is read, because the loop body returns at once; if
					// there are no records, or the lookup or Int32 conversion throws, the fallback
					// value is returned.
					foreach (Dictionary<string, object> dictionary in shycor.ebxkst(shycxr.jhdhry(shyhme.dpdmfv("", 60791), shyhmb.dpdmfl(696))))
					{
						return Convert.ToInt32(dictionary[shycxr.jhdhry(shyhme.dpdmfv("", 61190), shyhmb.dpdmfl(697))]);
					}
				}
				catch (Exception)
				{
					return shyhmb.dpdmfl(3);
				}
				return shyhmb.dpdmfl(3);
			}
		}

		public int pmhdfp
		{
			get
			{
				try
				{
					// Same first-record pattern as pmhdfo, applied to a different query and field.
					foreach (Dictionary<string, object> dictionary in shycor.ebxkst(shycxr.jhdhry(shyhme.dpdmfv("", 59682), shyhmb.dpdmfl(698))))
					{
						return Convert.ToInt32(dictionary[shycxr.jhdhry(shyhme.dpdmfv("", 62971), shyhmb.dpdmfl(699))]);
					}
				}
				catch (Exception)
				{
					return shyhmb.dpdmfl(3);
				}
				return shyhmb.dpdmfl(3);
			}
		}

		public string pmhdfq
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 61501), shyhmb.dpdmfl(700)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 62657), shyhmb.dpdmfl(701))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdfr
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 59984), shyhmb.dpdmfl(702)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 60817), shyhmb.dpdmfl(703))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdfs
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 59095), shyhmb.dpdmfl(704)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 61196), shyhmb.dpdmfl(705))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdft
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 57487), shyhmb.dpdmfl(706)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 58824), shyhmb.dpdmfl(707))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string[] pmhdfu
		{
			get
			{
				// Returns the query result unchanged, so callers may get an empty array.
				return shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 61351), shyhmb.dpdmfl(708)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 59282), shyhmb.dpdmfl(709))
				});
			}
		}

		public string[] pmhdfv
		{
			get
			{
				return shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 61343), shyhmb.dpdmfl(710)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 59776), shyhmb.dpdmfl(673))
				});
			}
		}

		public string[] pmhdfw
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 63404), shyhmb.dpdmfl(711)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 58820), shyhmb.dpdmfl(712))
				});
				// A non-empty direct result wins; the record scan below runs only when that query
				// returns nothing.
				if (source.Any<string>())
				{
					return source;
				}
				string rootPath = Path.GetTempPath();
				if (rootPath != null)
				{
					char[] trimChars = new char[]
					{
						Path.DirectorySeparatorChar,
						Path.AltDirectorySeparatorChar
					};
					rootPath = Path.GetPathRoot(rootPath).TrimEnd(trimChars);
				}
				List<string> list = new List<string>();
				using (IEnumerator<Dictionary<string, object>> enumerator = shycor.ebxkst(shycxr.jhdhry(shyhme.dpdmfv("", 59755), shyhmb.dpdmfl(713))).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Dictionary<string, object> dictionary = enumerator.Current;
						string name = dictionary[shycxr.jhdhry(shyhme.dpdmfv("", 62997), shyhmb.dpdmfl(714))] as string;
						// Records with a null, empty or non-string name field are skipped.
						if (!string.IsNullOrEmpty(name))
						{
							string primary = dictionary[shycxr.jhdhry(shyhme.dpdmfv("", 62488), shyhmb.dpdmfl(715))] as string;
							string secondary = dictionary[shycxr.jhdhry(shyhme.dpdmfv("", 61561), shyhmb.dpdmfl(716))] as string;
							// Keeps a record when its primary field equals the temp root, ignoring
							// case, and its secondary field is empty or differs from that root. A
							// record whose two fields both equal "C:" is left out.
							if (string.Equals(primary, rootPath, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(secondary) || !string.Equals(secondary, rootPath, StringComparison.OrdinalIgnoreCase)))
							{
								list.Add(name);
							}
						}
					}
				}
				// May be empty when no record matches.
				return list.ToArray();
			}
		}

		public string pmhdfx
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 61584), shyhmb.dpdmfl(717)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 57357), shyhmb.dpdmfl(718))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public string pmhdfy
		{
			get
			{
				string[] source = shycor.ebxkss(shycxr.jhdhry(shyhme.dpdmfv("", 63595), shyhmb.dpdmfl(719)), new string[]
				{
					shycxr.jhdhry(shyhme.dpdmfv("", 58077), shyhmb.dpdmfl(720))
				});
				if (source.Any<string>())
				{
					return source[shyhmb.dpdmfl(3)];
				}
				return string.Empty;
			}
		}

		public IDictionary<string, object> pmhdfz
		{
			get
			{
				// Returns the first record from the query as it is and never reads a second one.
				using (IEnumerator<Dictionary<string, object>> enumerator = shycor.ebxkst(shycxr.jhdhry(shyhme.dpdmfv("", 59434), shyhmb.dpdmfl(721))).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						return enumerator.Current;
					}
				}
				// When the query yields no records, callers get a new empty dictionary rather than
				// null.
				return new Dictionary<string, object>();
			}
		}
	}
}
