/*
 * Defines four persisted records: an API-usage tally, a development-machine status, a telemetry
 * batch and a cached trial expiry. Each derives from lkfrww and builds an integrity string in
 * weienq by joining its fields and passing them to lkfrvm.ccuqdn. The data-taking constructors
 * store that result in ognkef, and each ognkek getter recomputes and compares it, so a field
 * changed after construction makes the record fail that check until ognkef is refreshed. ognkem
 * gives each record its key. The static lkfrvj converts between byte arrays and strings over a
 * power-of-two symbol alphabet, packing a fixed number of bits per symbol.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions
{
	[lkfrwx("ApiUsage")]
	[lkfrwy(true)]
	internal class lkfrvd : lkfrww<lkfrvd>
	{
		[JsonProperty("ApiUsageDataList")]
		public List<lkfrwp> eoklar
		{
			get
			{
				return apiUsageData;
			}
			set
			{
				apiUsageData = value;
			}
		}
		/// <summary>
		/// Valid only when ognkeb and ognkec are non-empty, the usage list holds at least one entry
		/// and the stored ognkef equals a fresh weienq, so an empty list fails even with a matching
		/// hash.
		/// </summary>
		[JsonIgnore]
		public override bool ognkek
		{
			get
			{
				if (!string.IsNullOrEmpty(ognkeb) && !string.IsNullOrEmpty(ognkec))
				{
					List<lkfrwp> list = eoklar;
					if (list != null && list.Count > 0 && ognkef != null)
					{
						return ognkef == weienq();
					}
				}
				return false;
			}
		}
		[JsonIgnore]
		public override string ognkem
		{
			get
			{
				return dateKey;
			}
			set
			{
				dateKey = value;
			}
		}
		/// <summary>
		/// Appends each entry's tiddaj and tiddak in list order, then ognkeb, ognkec, ognked and
		/// ognkee, and hashes the result, so reordering the list or editing any of these fields
		/// changes the string and invalidates the stored ognkef.
		/// </summary>
		public override string weienq()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (eoklar != null)
			{
                foreach (lkfrwp item in eoklar)
                {
                    stringBuilder.Append(item.tiddaj);
                    stringBuilder.Append(item.tiddak);
                }
			}
			stringBuilder.Append(ognkeb);
			stringBuilder.Append(ognkec);
			stringBuilder.Append(ognked);
			stringBuilder.Append(ognkee);
			return lkfrvm.ccuqdn(stringBuilder.ToString());
		}

		private List<lkfrwp> apiUsageData;

		/// <summary>
		/// Defaults the key to the local calendar day, so records built on different days get
		/// different keys.
		/// </summary>
		private string dateKey = DateTime.Now.ToString("yyyyMMdd");

		public lkfrvd()
		{
		}

		/// <summary>
		/// The fields are assigned before ognkef because weienq reads them; assigning any of them
		/// afterwards leaves ognkef stale.
		/// </summary>
		public lkfrvd(string name, string value, List<lkfrwp> usageData)
		{
			dateKey = DateTime.Now.ToString("yyyyMMdd");
			ognkeb = name;
			ognkec = value;
			eoklar = usageData;
			ognkef = weienq();
		}
	}
	[lkfrwx("DevStatus")]
	[lkfrwy(false)]
	internal class lkfrve : lkfrww<lkfrve>
	{
		/// <summary>
		/// Set to 86400 in the static constructor, that is one day, and used by ognkel to expire a
		/// stored response.
		/// </summary>
		private static readonly int responseValiditySeconds;

		public static readonly string kvgyvf;

		public static readonly string kvgyvg;

		private string machineId;

		private string projectId;

		private string location;

		private string response;

		[JsonProperty("MachineId")]
		public string btkvmq
		{
			get
			{
				return machineId;
			}
			set
			{
				machineId = value;
			}
		}
		[JsonProperty("ProjectId")]
		public string btkvmr
		{
			get
			{
				return projectId;
			}
			set
			{
				projectId = value;
			}
		}
		[JsonProperty("Location")]
		public string btkvms
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}
		[JsonProperty("Response")]
		public string btkvmt
		{
			get
			{
				return response;
			}
			set
			{
				response = value;
			}
		}
		[JsonIgnore]
		public override string ognkem
		{
			get
			{
				// Joins machine and project id with a hyphen, the same key ocepje passes to mxfcoj
				// for lookup.
				return btkvmq + "-" + btkvmr;
			}
		}
		/// <summary>
		/// Reports whether the record is stale. With no ognkee it is stale. A response that is
		/// neither null nor kvgyvg is stale, unless it is kvgyvf, in which case ognkej decides. For
		/// a null or kvgyvg response it is stale once ognkee plus 86400 seconds lies before UtcNow;
		/// for example, an ognkee of 10:00 UTC yesterday is stale at 10:01 UTC today.
		/// </summary>
		[JsonIgnore]
		public override bool ognkel
		{
			get
			{
				DateTime? dateTime = ognkee;
				if (!dateTime.HasValue)
				{
					return true;
				}
				if (btkvmt != null && btkvmt != kvgyvg)
				{
					if (btkvmt == kvgyvf)
					{
						return ognkej;
					}
					return true;
				}
				dateTime = ognkee;
				DateTime? value = ((dateTime != null) ? new DateTime?(dateTime.GetValueOrDefault().AddSeconds(responseValiditySeconds)) : null);
				DateTime utcNow = DateTime.UtcNow;
				return value.HasValue && value.GetValueOrDefault() < utcNow;
			}
		}
		/// <summary>
		/// Every field must be present and the hash must match, and even then only an accepted
		/// response passes; a correctly hashed kvgyvg record still returns false.
		/// </summary>
		[JsonIgnore]
		public override bool ognkek
		{
			get
			{
				if (!string.IsNullOrEmpty(ognkeb) && !string.IsNullOrEmpty(btkvmt) && !string.IsNullOrEmpty(ognkec) && ognked.HasValue && !string.IsNullOrEmpty(ognkef) && ognkef == weienq())
				{
					return btkvmt == kvgyvf;
				}
				return false;
			}
		}

		public lkfrve()
		{
		}

		/// <summary>
		/// locationOverride replaces the source's mxnoyh only when it is non-null; accepted maps to
		/// kvgyvf or kvgyvg; ognkef is computed last so that it covers every assigned field.
		/// </summary>
		public lkfrve(lkfrwq source, bool accepted, string value, DateTime created, string locationOverride = null)
		{
			ognkeb = source.wswbyb;
			btkvmq = source.mxnoyd;
			btkvmr = source.mxnoyf;
			string text = locationOverride;
			if (text == null)
			{
				text = source.mxnoyh;
			}
			btkvms = text;
			btkvmt = (accepted ? kvgyvf : kvgyvg);
			ognkec = value;
			ognked = new DateTime?(created);
			ognkef = weienq();
		}

		public override string weienq()
		{
			// string.Format renders a null nullable DateTime as an empty string and a non-null one
			// in the current culture, so the string depends on the culture it is computed under.
			string text = string.Format("{0}{1}{2}{3}{4}{5}{6}", ognkeb, btkvmt, ognkec, btkvmq, btkvmr, ognked, ognkee);
			return lkfrvm.ccuqdn(text);
		}

		internal static lkfrve ocepje(string name, lkfrwq source)
		{
			return mxfcoj(name, source.mxnoyd + "-" + source.mxnoyf);
		}

		static lkfrve()
		{
			responseValiditySeconds = 86400;
			kvgyvf = "ACCEPTED";
			kvgyvg = "NOK";
		}
	}

    [lkfrwx("Telemetry")]
    [lkfrwy(false)]
    internal class lkfrvf : lkfrww<lkfrvf>
    {
        /// <summary>
        /// Combines local time to the minute with the first 8 hex characters of a new GUID, so two
        /// sessions started in the same minute still get different keys.
        /// </summary>
        private static string CreateSessionId()
        {
            DateTime now = DateTime.Now;
            Guid guid = Guid.NewGuid();
            string text = guid.ToString("N").Substring(0, 8);
            return string.Format("{0:yyMMdd-HH:mm}-{1}", now, text);
        }

        /// <summary>
        /// Each event contributes tvxusq, tvxusr, the ticks of tvxust and its dictionary entries
        /// sorted by key, so the dictionary's insertion order does not change the hash; null values
        /// add nothing.
        /// </summary>
        public override string weienq()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (ltsdwi != null)
            {
                foreach (lkfrwt item in ltsdwi)
                {
                    stringBuilder.Append(item.tvxusq);
                    stringBuilder.Append(item.tvxusr);
                    stringBuilder.Append(item.tvxust.Ticks);
                    if (item.tvxuss != null)
                    {
                        foreach (KeyValuePair<string, object> entry in item.tvxuss.OrderBy((KeyValuePair<string, object> pair) => pair.Key))
                        {
                            stringBuilder.Append(entry.Key);
                            object value = entry.Value;
                            stringBuilder.Append((value != null) ? value.ToString() : null);
                        }
                    }
                }
            }
            stringBuilder.Append(ltsdwj);
            stringBuilder.Append(ltsdwk);
            stringBuilder.Append(ognkeb);
            stringBuilder.Append(ognkec);
            stringBuilder.Append(ognked);
            stringBuilder.Append(ognkee);
            return lkfrvm.ccuqdn(stringBuilder.ToString());
        }

        /// <summary>
        /// Deletes .tempjson files in the TempTelemetry folder created more than 21 days ago;
        /// failures on single files and on the whole scan are swallowed, so cleanup never throws to
        /// the caller.
        /// </summary>
        private static void DeleteStaleTempFiles()
        {
            try
            {
                string directory = lkfrvt.pyfcrs("TempTelemetry");
                if (!Directory.Exists(directory))
                {
                    return;
                }
                string[] files = Directory.GetFiles(directory);
                List<string> source = files.Where(path => path.EndsWith(".tempjson")).ToList();
                foreach (string text in source)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(text);
                        if (fileInfo.CreationTimeUtc < DateTime.UtcNow.AddDays(-21.0))
                        {
                            File.Delete(text);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        [JsonProperty("TelemetryEvents")]
        public List<lkfrwt> ltsdwi
        {
            get
            {
                return telemetryEvents;
            }
            set
            {
                telemetryEvents = value;
            }
        }

        [JsonProperty("MachineId")]
        public string ltsdwj
        {
            get
            {
                return machineId;
            }
            set
            {
                machineId = value;
            }
        }

        [JsonProperty("ProductVersion")]
        public string ltsdwk
        {
            get
            {
                return productVersion;
            }
            set
            {
                productVersion = value;
            }
        }

        [JsonIgnore]
        public override bool ognkek
        {
            get
            {
                // An empty or missing event list fails even if ognkef matches.
                List<lkfrwt> list = ltsdwi;
                if (list != null && list.Count > 0 && ognkef != null)
                {
                    return ognkef == weienq();
                }
                return false;
            }
        }

        [JsonIgnore]
        public override string ognkem
        {
            get
            {
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }

        public lkfrvf()
        {
        }

        public lkfrvf(List<lkfrwt> events, string machine, string version)
        {
            ltsdwi = events;
            ltsdwj = machine;
            ltsdwk = version;
            ognkec = "UanRDW";
            // ognked is set 20 days after the current UTC time and is part of the hashed fields.
            ognked = DateTime.UtcNow.AddDays(20.0);
            ognkef = weienq();
        }

        /// <summary>
        /// Loads stored records via mxfcoi first, then removes old temp files.
        /// </summary>
        public static List<lkfrvf> festxv()
        {
            List<lkfrvf> result = mxfcoi();
            DeleteStaleTempFiles();
            return result;
        }

        /// <summary>
        /// This initialiser runs for both constructors, so each instance starts with a fresh
        /// session key unless ognkem is assigned later, for example during deserialization.
        /// </summary>
        private string sessionId = CreateSessionId();

        private List<lkfrwt> telemetryEvents;

        private string machineId;

        private string productVersion;
    }
    [lkfrwx("TrialStatusCache")]
    [lkfrwy(true)]
    internal class lkfrvg : lkfrww<lkfrvg>
	{
		private string machineId;

		private DateTime? trialExpirationDate;

		[JsonProperty("MachineId")]
		public string bedqon
		{
			get
			{
				return machineId;
			}
			set
			{
				machineId = value;
			}
		}
		[JsonProperty("TrialExpirationDate")]
		public DateTime? bedqoo
		{
			get
			{
				return trialExpirationDate;
			}
			set
			{
				trialExpirationDate = value;
			}
		}
		public override string ognkem
		{
			get
			{
				// Falls back to an empty string when no machine id is set.
				return bedqon ?? "";
			}
		}

		public lkfrvg()
		{
		}

		/// <summary>
		/// Only the machine id is copied from source; the value and expiration come from the
		/// arguments.
		/// </summary>
		public lkfrvg(lkfrvg source, string value, DateTime expiration)
		{
			bedqon = source.bedqon;
			ognkec = value;
			bedqoo = new DateTime?(expiration);
			ognkef = weienq();
		}

		[JsonIgnore]
		public override bool ognkek
		{
			get
			{
				// ognkec, an expiry date and a stored hash must all be present before the hash
				// comparison is attempted.
				if (!string.IsNullOrEmpty(ognkec) && bedqoo.HasValue && !string.IsNullOrEmpty(ognkef))
				{
					return ognkef == weienq();
				}
				return false;
			}
		}

		public override string weienq()
		{
			string text = string.Format("{0}{1}{2}{3}", ognkec, bedqon, bedqoo, ognkee);
			return lkfrvm.ccuqdn(text);
		}
	}
	internal static class lkfrvj
	{
		public class ndnkqo : Exception
		{
			internal ndnkqo(string message)
				: base(message)
			{
			}

			internal static int obhhai(int value)
			{
				if (value == 72)
				{
					return -14;
				}
				return -1;
			}
		}

		private static readonly char[] alphabet;

		private static readonly int symbolMask;

		private static readonly int bitsPerSymbol;

		private static readonly Dictionary<char, int> symbolIndex;

		private const string Separator = "-";

		/// <summary>
		/// symbolMask works as an index mask and bitsPerSymbol as the bit width only when the
		/// alphabet length is a power of two; with 32 symbols they are 31 and 5. A repeated
		/// character maps to its last index.
		/// </summary>
		static lkfrvj()
		{
			symbolIndex = new Dictionary<char, int>();
			alphabet = lkfrvu.lkgcsl.ToCharArray();
			symbolMask = alphabet.Length - 1;
			bitsPerSymbol = NumberOfTrailingZeros(alphabet.Length);
			for (int i = 0; i < alphabet.Length; i++)
			{
				symbolIndex[alphabet[i]] = i;
			}
		}

		/// <summary>
		/// Narrows the lowest set bit by halves: each shift that stays non-zero means that bit lies
		/// in the lower part. For 32: &lt;&lt;16 and &lt;&lt;8 stay non-zero (count 7), &lt;&lt;4
		/// overflows to zero, &lt;&lt;2 leaves bit 31 (count 5), and the final bit test subtracts
		/// 0, giving 5. Zero returns 32.
		/// </summary>
		private static int NumberOfTrailingZeros(int value)
		{
			if (value == 0)
			{
				return 32;
			}
			int count = 31;
			int shifted;
			if ((shifted = value << 16) != 0)
			{
				count -= 16;
				value = shifted;
			}
			if ((shifted = value << 8) != 0)
			{
				count -= 8;
				value = shifted;
			}
			if ((shifted = value << 4) != 0)
			{
				count -= 4;
				value = shifted;
			}
			if ((shifted = value << 2) != 0)
			{
				count -= 2;
				value = shifted;
			}
			return count - (int)((uint)(value << 1) >> 31);
		}

		public static byte[] bseqnh(string text)
		{
			// The regex removes "0x" followed by just one hex digit, not a whole hex literal.
			text = text.Trim().Replace(Separator, "");
			text = Regex.Replace(text, "0x[0-9a-fA-F]", "");
			text = text.ToUpper();
			if (text.Length == 0)
			{
				return new byte[0];
			}
			int length = text.Length;
			// Integer division drops leftover bits; with 5 bits per symbol, 8 symbols give 5
			// bytes, while 3 symbols give 15 bits and only 1 byte.
			int size = length * bitsPerSymbol / 8;
			byte[] array = new byte[size];
			int buffer = 0;
			int index = 0;
			int bitCount = 0;
			char[] chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				char ch = chars[i];
				// Any character outside the alphabet, checked after upper-casing, throws ndnkqo.
				if (!symbolIndex.ContainsKey(ch))
				{
					throw new ndnkqo("不正なシンボル '" + ch.ToString());
				}
				// Old bits overflow off the top of buffer, but the byte extracted never needs more
				// than the lowest 12 bits, and the cast keeps only 8.
				buffer <<= (bitsPerSymbol & 0x1F);
				buffer |= symbolIndex[ch] & symbolMask;
				bitCount += bitsPerSymbol;
				if (bitCount >= 8)
				{
					array[index++] = (byte)(buffer >> ((bitCount - 8) & 0x1F));
					bitCount -= 8;
				}
			}
			return array;
		}

		public static string bseqni(byte[] data, bool padToBlock = false)
		{
			if (data.Length == 0)
			{
				return "";
			}
			// Inputs of 256 bytes or more are rejected before encoding.
			if (data.Length >= 256)
			{
				throw new ArgumentOutOfRangeException("二進数配列の長さは256文字未満である必要があります。");
			}
			// Capacity is ceil(8n / bitsPerSymbol); one byte at 5 bits per symbol gives 2 symbols.
			int num = (data.Length * 8 + bitsPerSymbol - 1) / bitsPerSymbol;
			StringBuilder stringBuilder = new StringBuilder(num);
			int num2 = data[0];
			int i = 1;
			int num3 = 8;
			// Loads another byte whenever fewer than bitsPerSymbol bits are buffered, and once
			// input runs out it appends zero bits to finish the last symbol; one byte at 5 bits
			// yields its top 5 bits, then its last 3 bits followed by 2 zero bits.
			while (num3 > 0 || i < data.Length)
			{
				if (num3 < bitsPerSymbol)
				{
					if (i < data.Length)
					{
						num2 <<= 8;
						num2 |= (data[i++] & 0xFF);
						num3 += 8;
					}
					else
					{
						int num4 = bitsPerSymbol - num3;
						num2 <<= (num4 & 0x1F);
						num3 += num4;
					}
				}
				int num5 = symbolMask & (num2 >> (num3 - bitsPerSymbol & 0x1F));
				num3 -= bitsPerSymbol;
				stringBuilder.Append(alphabet[num5]);
			}
			if (padToBlock)
			{
				// Pads the length up to a multiple of 8 with '0' characters; when the length is
				// already a multiple, num6 is 8 and nothing is appended.
				int num6 = 8 - stringBuilder.Length % 8;
				if (num6 > 0)
				{
					stringBuilder.Append(new string('0', (num6 != 8) ? num6 : 0));
				}
			}
			return stringBuilder.ToString();
		}
	}
}
