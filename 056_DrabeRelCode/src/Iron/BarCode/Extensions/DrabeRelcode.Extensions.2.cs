/*
 * Defines record types built on the generic base orrbek<T> (an API usage list, a status per
 * machine and project, a telemetry batch and a cached trial expiry), plus two static codecs that
 * turn bytes into alphabet characters and back. Each record's parameterized constructor assigns
 * its fields and then stores wvynwt() in dofpra. wvynwt joins the record's fields in a fixed order
 * and passes the text to orrbcr.ypyxhc. xjesgo recomputes that value and compares it with dofpra,
 * so changing a hashed field after construction breaks the match until dofpra is reassigned.
 * xjesgp supplies each record's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Pairs a list of orrbea entries with the inherited dofpqw and dofpqx values; dofpra covers
    /// both the list contents and those values.
    /// </summary>
    [orrbel("ApiUsage")]
    [orrbem(true)]
    class orrbch : orrbek<orrbch>
    {
        private List<orrbea> apiUsageDataList;
        [Newtonsoft.Json.eqa("ApiUsageDataList")]
        public List<orrbea> mcmtex
        {
            get
            {
                return apiUsageDataList;
            }
            set
            {
                apiUsageDataList = value;
            }
        }
        [Newtonsoft.Json.epv]
        public override bool xjesgo
        {
            get
            {
                // A null list makes the lifted comparison mcmtex?.Count > ... false, so a record
                // without a list skips the recomputation and returns the fallback constant.
                if (!string.IsNullOrEmpty(dofpqw) && !string.IsNullOrEmpty(dofpqx) && mcmtex?.Count > orrbkn.jcomog(1) && dofpra != null)
                {
                    return dofpra == wvynwt();
                }

                return orrbkn.jcomog(1) != 0;
            }
        }
        [Newtonsoft.Json.epv]
        public override string xjesgp
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        /// <summary>
        /// The initializer runs for every instance, including ones made by the parameterless
        /// constructor; the parameterized constructor overwrites the key using a second format
        /// pattern read from orrbkm.
        /// </summary>
        private string key = DateTime.Now.ToString(orrbkm.jcomod(63571));
        /// <summary>
        /// Appends xpjrao then xpjrap for each entry, then dofpqw through dofpqz. Reordering,
        /// adding or removing a field changes every result, so previously stored dofpra values
        /// would stop matching.
        /// </summary>
        public override string wvynwt()
        {
            StringBuilder builder = new StringBuilder();
            if (mcmtex != null)
            {
                foreach (var usage in mcmtex)
                {
                    builder.Append(usage.xpjrao);
                    builder.Append(usage.xpjrap);
                }
            }

            builder.Append(dofpqw);
            builder.Append(dofpqx);
            builder.Append(dofpqy);
            builder.Append(dofpqz);
            return orrbcr.ypyxhc(builder.ToString());
        }
        public orrbch()
        {
        }

        public orrbch(string primaryValue, string secondaryValue, List<orrbea> usageData)
        {
            key = System.DateTime.Now.ToString(orrbkm.jcomod(63546));
            dofpqw = primaryValue;
            dofpqx = secondaryValue;
            mcmtex = usageData;
            // Must come last, because wvynwt reads every field assigned above; calling it earlier
            // would store a value that xjesgo later rejects.
            dofpra = wvynwt();
        }

    }
    /// <summary>
    /// Status record keyed by machine and project. owoutc holds one of the two static strings
    /// xxblci or xxblcj, chosen by the accepted flag in the constructor.
    /// </summary>
    [orrbel("DevStatus")]
    [orrbem(false)]
    class orrbci : orrbek<orrbci>
    {
        /// <summary>
        /// Assigned once in the static constructor and added to dofpqz in owoute.
        /// </summary>
        private static readonly int expirySeconds;
        public static readonly string xxblci;
        public static readonly string xxblcj;
        private string machineId;
        private string projectId;
        private string location;
        private string response;
        [Newtonsoft.Json.eqa("MachineId")]
        public string owousz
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
        [Newtonsoft.Json.eqa("ProjectId")]
        public string owouta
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
        [Newtonsoft.Json.eqa("Location")]
        public string owoutb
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
        [Newtonsoft.Json.eqa("Response")]
        public string owoutc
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
        [Newtonsoft.Json.epv]
        public override string xjesgp
        {
            get
            {
                // Joins machine id and project id with a separator from orrbkm, so two records for
                // the same pair share one key.
                return owousz + orrbkm.jcomod(63498) + owouta;
            }
        }
        [Newtonsoft.Json.epv]
        public override bool owoute
        {
            get
            {
                // Without dofpqz the fallback constant is returned. A null owoutc or xxblcj falls
                // through to the time test. xxblci returns dofpre, and any other string returns
                // the fallback.
                if (dofpqz.HasValue)
                {
                    if (owoutc != null && owoutc != xxblcj)
                    {
                        if (owoutc == xxblci)
                        {
                            return dofpre;
                        }

                        return orrbkn.jcomog(2) != 0;
                    }

                    // True once dofpqz plus expirySeconds lies before the current UTC time. For
                    // example, with dofpqz at 10:00 UTC and a period of 3600 seconds, the result
                    // becomes true after 11:00. dofpqz is therefore read as UTC, and a local time
                    // would shift the cutoff by the UTC offset.
                    return dofpqz.GetValueOrDefault().AddSeconds((double)(expirySeconds)) < DateTime.UtcNow;
                }

                return orrbkn.jcomog(2) != 0;
            }
        }
        [Newtonsoft.Json.epv]
        public override bool xjesgo
        {
            get
            {
                // Every listed field must be present and the stored dofpra must equal a fresh
                // wvynwt(). Only then does the result depend on owoutc, being true just when it
                // equals xxblci.
                if (!string.IsNullOrEmpty(dofpqw) && !string.IsNullOrEmpty(owoutc) && !string.IsNullOrEmpty(dofpqx) && dofpqy.HasValue && !string.IsNullOrEmpty(dofpra) && dofpra == wvynwt())
                {
                    return owoutc == xxblci;
                }

                return orrbkn.jcomog(1) != 0;
            }
        }
        public orrbci()
        {
        }

        /// <summary>
        /// locationOverride takes precedence over licenseInfo.llngxc. The accepted flag selects
        /// xxblci or xxblcj. dofpqz is not assigned here.
        /// </summary>
        public orrbci(orrbeb licenseInfo, bool accepted, string token, System.DateTime date, string locationOverride = null)
        {
            dofpqw = licenseInfo.xpjran;
            owousz = licenseInfo.llngwy;
            owouta = licenseInfo.llngxa;
            owoutb = locationOverride ?? licenseInfo.llngxc;
            owoutc = accepted ? xxblci : xxblcj;
            dofpqx = token;
            dofpqy = date;
            dofpra = wvynwt();
        }

        public override string wvynwt()
        {

            // The format receives dofpqw, owoutc, dofpqx, owousz, owouta, dofpqy and dofpqz.
            // owoutb is left out, so changing the location does not affect the comparison in
            // xjesgo. The dates are formatted with the current culture, so the text depends on it.
            string text = string.Format(orrbkm.jcomod(63496), dofpqw, owoutc, dofpqx, owousz, owouta, dofpqy, dofpqz);
            return orrbcr.ypyxhc(text);
        }
        /// <summary>
        /// Runs once before the first use of the type, so expirySeconds and both status strings are
        /// set before any property reads them.
        /// </summary>
        static orrbci()
        {
            expirySeconds = orrbkn.jcomog(1099);
            xxblci = orrbkm.jcomod(63504);
            xxblcj = orrbkm.jcomod(63511);
        }
        /// <summary>
        /// Builds a key from licenseInfo's llngwy and llngxa and hands it with the source to
        /// orrbek&lt;orrbci&gt;.usvuid.
        /// </summary>
        internal static orrbci imjsyw(string source, orrbeb licenseInfo)
        {
            return orrbek<orrbci>.usvuid(source, licenseInfo.llngwy + orrbkm.jcomod(63506) + licenseInfo.llngxa);
        }
    }
    /// <summary>
    /// Telemetry batch. Each instance gets its own key from CreateKey, and the batch carries a
    /// machine id and a product version.
    /// </summary>
    [orrbel("Telemetry")]
    [orrbem(false)]
    class orrbcj : orrbek<orrbcj>
    {
        private List<orrbee> telemetryEvents;
        private string machineId;
        private string productVersion;
        private string key = CreateKey();
        [Newtonsoft.Json.eqa("TelemetryEvents")]
        public List<orrbee> suhpmy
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
        [Newtonsoft.Json.eqa("MachineId")]
        public string suhpmz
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
        [Newtonsoft.Json.eqa("ProductVersion")]
        public string suhpna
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
        [Newtonsoft.Json.epv]
        public override bool xjesgo
        {
            get
            {
                // A batch whose event count does not exceed orrbkn.jcomog(1), or one with no
                // stored dofpra, returns the fallback constant without recomputing.
                if (suhpmy?.Count > orrbkn.jcomog(1) && dofpra != null)
                {
                    return dofpra == wvynwt();
                }

                return orrbkn.jcomog(1) != 0;
            }
        }
        [Newtonsoft.Json.epv]
        public override string xjesgp
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        /// <summary>
        /// For each event, appends gvksme, gvksmf and the Ticks of gvksmh, then the gvksmg entries.
        /// The machine id, version and inherited fields come last.
        /// </summary>
        public override string wvynwt()
        {
            StringBuilder builder = new StringBuilder();
            if (suhpmy != null)
            {
                foreach (var telemetryEvent in suhpmy)
                {
                    builder.Append(telemetryEvent.gvksme);
                    builder.Append(telemetryEvent.gvksmf);
                    builder.Append(telemetryEvent.gvksmh.Ticks);
                    if (telemetryEvent.gvksmg != null)
                    {
                        // Entries are sorted by key so that the result does not depend on the
                        // dictionary's enumeration order; a null value appends nothing.
                        foreach (var entry in (from pair in telemetryEvent.gvksmg orderby pair.Key select pair))
                        {
                            builder.Append(entry.Key);
                            builder.Append(entry.Value?.ToString());
                        }
                    }
                }
            }

            builder.Append(suhpmz);
            builder.Append(suhpna);
            builder.Append(dofpqw);
            builder.Append(dofpqx);
            builder.Append(dofpqy);
            builder.Append(dofpqz);
            return orrbcr.ypyxhc(builder.ToString());
        }
        /// <summary>
        /// Combines the current local time with a slice of a new Guid's text, so two keys created
        /// at the same instant still differ.
        /// </summary>
        private static string CreateKey()
        {
            DateTime now = DateTime.Now;
            Guid guid = Guid.NewGuid();
            string suffix = guid.ToString(orrbkm.jcomod(63692)).Substring(orrbkn.jcomog(1), orrbkn.jcomog(20));
            return string.Format(orrbkm.jcomod(63659), now, suffix);
        }
        public orrbcj()
        {
        }

        public orrbcj(List<orrbee> events, string machine, string version)
        {
            suhpmy = events;
            suhpmz = machine;
            suhpna = version;
            // dofpqx gets a fixed string from orrbkm. dofpqy is set to the current UTC time
            // shifted by orrbkn.jcomoj(21) days, and both are assigned before dofpra is computed.
            dofpqx = orrbkm.jcomod(63669);
            dofpqy = DateTime.UtcNow.AddDays(orrbkn.jcomoj(21));
            dofpra = wvynwt();
        }
        /// <summary>
        /// Records are loaded through orrbek&lt;orrbcj&gt;.usvuic before old files are pruned, so
        /// the returned list reflects the directory as it was before deletion.
        /// </summary>
        public static List<orrbcj> uxuuyx()
        {
            var records = orrbek<orrbcj>.usvuic();

            DeleteOldFiles();

            return records;
        }
        /// <summary>
        /// Deletes files with a given suffix from a directory resolved by orrbcy.sjykcr when their
        /// creation time is earlier than the current UTC time shifted by orrbkn.jcomoj(22) days.
        /// </summary>
        private static void DeleteOldFiles()
        {
            try
            {
                var directory = orrbcy.sjykcr(orrbkm.jcomod(63647));
                if (!System.IO.Directory.Exists(directory))
                {
                    return;
                }

                List<string> files = System.IO.Directory.GetFiles(directory).Where(file => file.EndsWith(orrbkm.jcomod(63838))).ToList();

                foreach (var file in files)
                {
                    // The inner catch lets one file that fails to delete leave the rest of the
                    // loop running. The outer catch keeps directory errors from reaching uxuuyx.
                    try
                    {
                        var info = new System.IO.FileInfo(file);
                        if (info.CreationTimeUtc < DateTime.UtcNow.AddDays(orrbkn.jcomoj(22)))
                        {
                            System.IO.File.Delete(file);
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
    }
    /// <summary>
    /// Caches a trial expiration date per machine id; xjesgp falls back to an empty string when the
    /// id is null.
    /// </summary>
    [orrbel("TrialStatusCache")]
    [orrbem(true)]
    class orrbck : orrbek<orrbck>
    {
        [Newtonsoft.Json.eqa("MachineId")]
        public string xjesgm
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
        [Newtonsoft.Json.eqa("TrialExpirationDate")]
        public DateTime? xjesgn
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
        public override string xjesgp
        {
            get
            {
                return xjesgm ?? "";
            }
        }
        public orrbck()
        {
        }

        /// <summary>
        /// Copies only the machine id from source; the token and expiration come from the
        /// arguments, and dofpra is computed after all three are set.
        /// </summary>
        public orrbck(orrbck source, string token, DateTime expirationDate)
        {
            xjesgm = source.xjesgm;
            dofpqx = token;
            xjesgn = expirationDate;
            dofpra = wvynwt();
        }
        [Newtonsoft.Json.epv]
        public override bool xjesgo
        {
            get
            {
                // Requires a token, an expiration date and a stored dofpra before comparing;
                // otherwise returns the fallback constant.
                if (!string.IsNullOrEmpty(dofpqx) && xjesgn.HasValue && !string.IsNullOrEmpty(dofpra))
                {
                    return dofpra == wvynwt();
                }

                return orrbkn.jcomog(1) != 0;
            }
        }
        public override string wvynwt()
        {

            // The text is built from dofpqx, the machine id, the expiration date and dofpqz. A
            // change to any of these after construction alters the result.
            string text = string.Format(orrbkm.jcomod(63788), dofpqx, xjesgm, xjesgn, dofpqz);
            return orrbcr.ypyxhc(text);
        }
        private string machineId;
        private DateTime? trialExpirationDate;
    }
    /// <summary>
    /// Converts between bytes and text over an alphabet read from orrbkm. mask and bitsPerChar are
    /// derived from the alphabet length, and charMap maps characters back to their index for
    /// decoding.
    /// </summary>
    static class orrbcn
    {
        private static readonly char[] alphabet;
        private static readonly int mask;
        private static readonly int bitsPerChar;
        private static readonly Dictionary<char, int> charMap;
        private const string Separator = "-";
        static orrbcn()
        {
            charMap = new Dictionary<char, int>();
            alphabet = orrbkm.jcomod(63801).ToCharArray();
            mask = alphabet.Length - orrbkn.jcomog(2);
            bitsPerChar = TrailingZeroCount(alphabet.Length);
            // If a character occurs twice in the alphabet, the later index overwrites the earlier
            // one in charMap.
            for (int index = orrbkn.jcomog(1); index < alphabet.Length; index += orrbkn.jcomog(2))
                charMap[alphabet[index]] = index;
        }
        public class cdldav : Exception
        {
            internal cdldav(string message) : base(message)
            {
            }
        }
        /// <summary>
        /// Narrows a running count through a fixed series of shift tests, each subtracting from the
        /// count when the shifted value is nonzero. A zero input returns a constant directly.
        /// </summary>
        private static int TrailingZeroCount(int value)
        {
            if (value == 0) return orrbkn.jcomog(18);
            int count = orrbkn.jcomog(17), shifted;
            if ((shifted = value << orrbkn.jcomog(21)) != 0)
            {
                count -= orrbkn.jcomog(21);
                value = shifted;
            }

            if ((shifted = value << orrbkn.jcomog(20)) != 0)
            {
                count -= orrbkn.jcomog(20);
                value = shifted;
            }

            if ((shifted = value << orrbkn.jcomog(4)) != 0)
            {
                count -= orrbkn.jcomog(4);
                value = shifted;
            }

            if ((shifted = value << orrbkn.jcomog(0)) != 0)
            {
                count -= orrbkn.jcomog(0);
                value = shifted;
            }
            return count - (value << orrbkn.jcomog(2) >>> orrbkn.jcomog(17));
        }
        /// <summary>
        /// Strips a string from orrbkm and a regex pattern, then uppercases, so lowercase input
        /// decodes the same as uppercase. Text that is empty after this cleanup yields a new array
        /// of length orrbkn.jcomog(1) without entering the loop.
        /// </summary>
        public static byte[] qiavtd(string text)
        {
            text = text.Trim().Replace(orrbkm.jcomod(63988), "");
            text = System.Text.RegularExpressions.Regex.Replace(text, orrbkm.jcomod(63899), "");
            text = text.ToUpper();
            if (text.Length == 0) return new byte[orrbkn.jcomog(1)];
            var length = text.Length;
            // Integer division drops any trailing bits that do not fill a whole byte.
            var byteCount = length * bitsPerChar / orrbkn.jcomog(20);
            byte[] result = new byte[byteCount];
            int buffer = orrbkn.jcomog(1), index = orrbkn.jcomog(1), bitsLeft = orrbkn.jcomog(1);
            foreach (char character in text.ToCharArray())
            {
                // The first character missing from charMap stops decoding with cdldav, whose
                // message includes that character.
                if (!charMap.ContainsKey(character))
                    throw new cdldav(orrbkm.jcomod(63901) + character);
                buffer <<= bitsPerChar & orrbkn.jcomog(17);
                buffer |= charMap[character] & mask;
                bitsLeft += bitsPerChar;
                if (bitsLeft >= orrbkn.jcomog(20))
                {
                    // Once enough bits have accumulated, the oldest full byte is taken from the
                    // top of the pending bits and the count is reduced.
                    result[index++] = (byte)(buffer >> (bitsLeft - orrbkn.jcomog(20) & orrbkn.jcomog(17)));
                    bitsLeft -= orrbkn.jcomog(20);
                }
            }

            return result;
        }
        /// <summary>
        /// Empty input returns an empty string, and an array at or above a length limit throws
        /// ArgumentOutOfRangeException. capacity rounds the bit count up to whole characters.
        /// </summary>
        public static string qiavte(byte[] data, bool pad = false)
        {
            if (data.Length == 0) return "";
            if (data.Length >= orrbkn.jcomog(1105))
            {
                throw new ArgumentOutOfRangeException(orrbkm.jcomod(64121));
            }

            var capacity = (data.Length * orrbkn.jcomog(20) + bitsPerChar - orrbkn.jcomog(2)) / bitsPerChar;
            StringBuilder builder = new StringBuilder(capacity);
            int buffer = data[orrbkn.jcomog(1)], next = orrbkn.jcomog(2), bitsLeft = orrbkn.jcomog(20);
            while (bitsLeft > orrbkn.jcomog(1) || next < data.Length)
            {
                // When fewer than bitsPerChar bits remain, the loop loads another byte. After the
                // last byte it instead shifts in zero bits, so the final partial group still
                // produces one character.
                if (bitsLeft < bitsPerChar)
                {
                    if (next < data.Length)
                    {
                        buffer <<= orrbkn.jcomog(20);
                        buffer |= data[next++] & orrbkn.jcomog(19);
                        bitsLeft += orrbkn.jcomog(20);
                    }
                    else
                    {
                        int padding = bitsPerChar - bitsLeft;
                        buffer <<= padding & orrbkn.jcomog(17);
                        bitsLeft += padding;
                    }

                }

                int charIndex = (mask & (buffer >> (bitsLeft - bitsPerChar & orrbkn.jcomog(17))));
                bitsLeft -= bitsPerChar;
                builder.Append(alphabet[charIndex]);
            }

            if (pad)
            {
                // When pad is set, appends the padding character from orrbkn.jcomog(1106) until
                // the length reaches the next multiple of the group size.
                int padding = orrbkn.jcomog(20) - builder.Length % orrbkn.jcomog(20);
                if (padding > orrbkn.jcomog(1))
                {
                    builder.Append(new string((char)orrbkn.jcomog(1106), padding == orrbkn.jcomog(20) ? orrbkn.jcomog(1) : padding));
                }

            }

            return builder.ToString();
        }
    }
    /// <summary>
    /// Encodes bytes only, reading its alphabet from orrbkm. A null array throws
    /// ArgumentNullException, and an empty array returns an empty string.
    /// </summary>
    static class orrbco
    {
        private const string Alphabet = "0123456789ABCDEFGHJKMNPQRSTVWXYZ";
        private const int BitsPerChar = 5;
        public static string qwubqr(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(orrbkm.jcomod(64113));
            }

            StringBuilder builder = new StringBuilder((data.Length * orrbkn.jcomog(20) + orrbkn.jcomog(5) - orrbkn.jcomog(2)) / orrbkn.jcomog(5));
            int buffer = orrbkn.jcomog(1), bitCount = orrbkn.jcomog(1);
            foreach (byte value in data)
            {
                // The buffer is never masked, so older bits move past the top of the int. Only the
                // low bitCount bits are read, so those moved bits are never used.
                buffer = (buffer << orrbkn.jcomog(20)) | value;
                bitCount += orrbkn.jcomog(20);
                while (bitCount >= orrbkn.jcomog(5))
                {
                    bitCount -= orrbkn.jcomog(5);
                    builder.Append(orrbkm.jcomod(64006)[(buffer >> (bitCount & orrbkn.jcomog(17))) & orrbkn.jcomog(17)]);
                }

            }

            // Leftover bits are shifted left to fill one last character, with zeros in the low
            // positions.
            if (bitCount > orrbkn.jcomog(1))
            {
                builder.Append(orrbkm.jcomod(64006)[(buffer << (orrbkn.jcomog(5) - bitCount & orrbkn.jcomog(17))) & orrbkn.jcomog(17)]);
            }

            return builder.ToString();
        }
    }
}
