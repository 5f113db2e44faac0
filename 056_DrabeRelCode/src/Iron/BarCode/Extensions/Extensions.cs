/*
 * Defines records that are stored through the generic base cnticy<T>, each serialized to JSON
 * under fixed property names, plus a static class that converts between text and bytes. Each
 * record builds a digest string in stkmgq by combining its fields and passing the result through
 * cntibo.cuyifd. Each non-default constructor stores that digest in obtpgj only after it has set
 * the other fields. Each vqneax override then recomputes stkmgq and compares it with the stored
 * value, so any field that changes after construction makes the check fail. cntibl packs
 * characters of a looked-up alphabet into bytes through an integer bit buffer, and unpacks bytes
 * back into characters the same way.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Holds a response for a machine and project pair taken from a cntics source, keeping the
    /// accepted or rejected outcome as one of the two static marker strings.
    /// </summary>
    [cnticz("DevStatus")]
    [cntida(false)]
    internal class cntibg : cnticy<cntibg>
    {
        /// <summary>
        /// Fetches a stored record through the base brlvaf, using a key made from the source's
        /// tflstw and tflsty joined by a looked-up separator.
        /// </summary>
        internal static cntibg pabfvc(string key, cntics source)
        {
            return cnticy<cntibg>.brlvaf(key, source.tflstw + cntiij.hvdwhf(1381) + source.tflsty);
        }
        /// <summary>
        /// Fills the expiry window and the two response markers from lookup tables before any
        /// instance code reads them.
        /// </summary>
        static cntibg()
        {
            expirySeconds = cntiik.hvdwhi(1089);
            pxnard = cntiij.hvdwhf(1394);
            pxnare = cntiij.hvdwhf(1387);
        }

        /// <summary>
        /// Changing a JsonProperty name changes the stored format, so records saved under the old
        /// name would no longer load into this property; renaming the C# property does not have
        /// that effect.
        /// </summary>
        [JsonProperty("MachineId")]
        public string vqneat
        {
            get => machineId;
            set
            {
                machineId = value;
            }
        }

        [JsonProperty("ProjectId")]
        public string vqneau
        {
            get => projectId;
            set
            {
                projectId = value;
            }
        }

        [JsonProperty("Location")]
        public string vqneav
        {
            get => location;
            set
            {
                location = value;
            }
        }

        [JsonProperty("Response")]
        public string vqneaw
        {
            get => response;
            set
            {
                response = value;
            }
        }

        public cntibg()
        {
        }

        /// <summary>
        /// Builds the record's identity from the machine and project values joined by a looked-up
        /// separator.
        /// </summary>
        [JsonIgnore]
        public override string vqneaz => vqneat + cntiij.hvdwhf(644) + vqneau;

        /// <summary>
        /// Decides from obtpgi and the response marker. A missing obtpgi gives a constant result. A
        /// response that is neither marker gives a constant result, and pxnard defers to obtpgn. A
        /// null response or pxnare falls through to the time-window test below.
        /// </summary>
        [JsonIgnore]
        public override bool vqneay {
            get
            {
                DateTime? checkedAt = obtpgi;
                if (!checkedAt.HasValue)
                {
                    return cntiik.hvdwhi(0) != 0;
                }
                if (vqneaw != null)
                {
                    if (!(vqneaw == pxnare))
                    {
                        if (vqneaw == pxnard)
                        {
                            return obtpgn;
                        }

                        return cntiik.hvdwhi(0) != 0;
                    }
                }

                DateTime? lastCheck = obtpgi;
                // The window ends expirySeconds after the last check: a check at 12:00 with an
                // N-second window ends at 12:00 plus N seconds, and the property turns true once
                // UtcNow passes that moment. DateTime comparison ignores Kind, so obtpgi has to
                // hold a UTC time for this to line up.
                DateTime? expiration = (!lastCheck.HasValue) ? default(DateTime?) : new DateTime?(lastCheck.GetValueOrDefault().AddSeconds(expirySeconds));
                DateTime now = DateTime.UtcNow;
                if (!expiration.HasValue)
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                return expiration.GetValueOrDefault() < now;
            }
        }

        /// <summary>
        /// Gives a constant result as soon as a required value is empty or null, or the stored
        /// digest differs from a fresh one. Only a fully populated record whose digest still
        /// matches reaches the final test, which passes only for the pxnard marker.
        /// </summary>
        [JsonIgnore]
        public override bool vqneax {
            get
            {
                if (string.IsNullOrEmpty(obtpgf))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (string.IsNullOrEmpty(vqneaw))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (string.IsNullOrEmpty(obtpgg))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (obtpgh == null)
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (string.IsNullOrEmpty(obtpgj))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (obtpgj != stkmgq())
                {
                    return cntiik.hvdwhi(1) != 0;
                }

                return vqneaw == pxnard;
            }
        }

        /// <summary>
        /// All fields are set before obtpgj so that the digest covers their final values; assigning
        /// any field afterwards would make vqneax fail until the digest is rebuilt.
        /// </summary>
        public cntibg(cntics source, bool accepted, string token, DateTime expiry, string locationOverride = null)
        {
            obtpgf = source.wtghqb;
            vqneat = source.tflstw;
            vqneau = source.tflsty;
            vqneav = locationOverride ?? source.tflsua;
            vqneaw = (accepted ? pxnard : pxnare);
            obtpgg = token;
            obtpgh = expiry;
            obtpgj = stkmgq();
        }

        /// <summary>
        /// Places the fields at looked-up positions in an argument array of looked-up size and
        /// formats them with a looked-up pattern. Each position must fall inside the array. The
        /// date values are formatted with the current culture. Moving a field, or adding or
        /// removing one, changes every digest, so stored records would no longer match.
        /// </summary>
        public override string stkmgq()
        {
            var format = cntiij.hvdwhf(650);
            object[] args = new object[cntiik.hvdwhi(55)];
            args[cntiik.hvdwhi(1)] = obtpgf;
            args[cntiik.hvdwhi(0)] = vqneaw;
            args[cntiik.hvdwhi(2)] = obtpgg;
            args[cntiik.hvdwhi(4)] = vqneat;
            args[cntiik.hvdwhi(3)] = vqneau;
            args[cntiik.hvdwhi(10)] = obtpgh;
            args[cntiik.hvdwhi(72)] = obtpgi;
            string text = string.Format(format, args);
            return cntibo.cuyifd(text);
        }

        /// <summary>
        /// The window length in seconds that vqneay adds to obtpgi.
        /// </summary>
        private readonly static int expirySeconds;

        /// <summary>
        /// The marker that the constructor stores when accepted is true, and the only response
        /// value that lets vqneax reach its final true test.
        /// </summary>
        public readonly static string pxnard;

        /// <summary>
        /// The marker stored when accepted is false.
        /// </summary>
        public readonly static string pxnare;

        private string machineId;

        private string projectId;

        private string location;

        private string response;
    }
    /// <summary>
    /// Carries a batch of cnticv events together with the machine and product version that reported
    /// them, keyed by an id created per instance.
    /// </summary>
    [cnticz("Telemetry")]
    [cntida(false)]
    internal class cntibh : cnticy<cntibh>
    {
        [JsonProperty("TelemetryEvents")]
        public List<cnticv> isesuu
        {
            get => events;
            set
            {
                events = value;
            }
        }

        [JsonProperty("MachineId")]
        public string isesuv
        {
            get => machineId;
            set
            {
                machineId = value;
            }
        }
        [JsonProperty("ProductVersion")]
        public string isesuw
        {
            get => productVersion;
            set
            {
                productVersion = value;
            }
        }

        public cntibh()
        {
        }

        /// <summary>
        /// Continues past the constant fallback only when the event list exists, its count exceeds
        /// a looked-up threshold and a digest is stored; it then returns whether that digest
        /// matches a fresh one.
        /// </summary>
        [JsonIgnore]
        public override bool vqneax {
            get
            {
                List<cnticv> list = isesuu;
                if (list != null)
                {
                    if (list.Count > cntiik.hvdwhi(1))
                    {
                        if (obtpgj != null)
                        {
                            return obtpgj == stkmgq();
                        }
                    }
                }

                return cntiik.hvdwhi(1) != 0;
            }
        }

        /// <summary>
        /// Settable so that the base class or a caller can replace the id that the field
        /// initializer generated.
        /// </summary>
        [JsonIgnore]
        public override string vqneaz {
            get => id;
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Joins the local time with a slice of a new GUID, so two ids made in the same instant
        /// still differ; the slice bounds must fit within the formatted GUID length.
        /// </summary>
        private static string CreateId()
        {
            DateTime now = DateTime.Now;
            Guid guid = Guid.NewGuid();
            string arg = guid.ToString(cntiij.hvdwhf(1350)).Substring(cntiik.hvdwhi(1), cntiik.hvdwhi(20));
            return string.Format(cntiij.hvdwhf(1352), now, arg);
        }

        /// <summary>
        /// Uses a fixed looked-up token and an expiry offset by a looked-up number of days from
        /// UtcNow, then computes the digest last, after every field it covers is set.
        /// </summary>
        public cntibh(List<cnticv> telemetryEvents, string machine, string version)
        {
            isesuu = telemetryEvents;
            isesuv = machine;
            isesuw = version;
            obtpgg = cntiij.hvdwhf(1281);
            obtpgh = DateTime.UtcNow.AddDays(cntiik.hvdwhl(20));
            obtpgj = stkmgq();
        }

        /// <summary>
        /// Concatenates each event's two text fields and timestamp ticks, then its properties
        /// sorted by key, so the dictionary's enumeration order cannot change the digest. For
        /// example, properties {b:2, a:1} add "a1b2". A null value adds only its key. The
        /// record-level fields follow the events, and null values append nothing.
        /// </summary>
        public override string stkmgq()
        {
            StringBuilder sb = new StringBuilder();
            if (isesuu != null)
            {
                foreach (cnticv evt in isesuu)
                {
                    sb.Append(evt.rfdepo);
                    sb.Append(evt.rfdepp);
                    DateTime timestamp = evt.rfdepr;
                    sb.Append(timestamp.Ticks);
                    if (evt.rfdepq != null)
                    {
                        Dictionary<string, object> properties = evt.rfdepq;
                        foreach (KeyValuePair<string, object> keyValuePair in from
                            pair in properties
                            orderby pair.Key
                            select pair)
                        {
                            sb.Append(keyValuePair.Key);
                            object value = keyValuePair.Value;
                            sb.Append((value == null) ? null : value.ToString());
                        }
                    }
                }
            }

            sb.Append(isesuv);
            sb.Append(isesuw);
            sb.Append(obtpgf);
            sb.Append(obtpgg);
            sb.Append(obtpgh);
            sb.Append(obtpgi);
            return cntibo.cuyifd(sb.ToString());
        }

        /// <summary>
        /// Loads every stored record through the base brlvae first and prunes old files afterwards,
        /// so the returned list is read before any deletion.
        /// </summary>
        public static List<cntibh> nupvyg()
        {
            List<cntibh> result = cnticy<cntibh>.brlvae();
            DeleteOldFiles();
            return result;
        }

        /// <summary>
        /// Deletes files with a looked-up suffix whose creation time is earlier than UtcNow shifted
        /// by a looked-up number of days. The inner catch lets one locked or vanished file be
        /// skipped without stopping the rest, and the outer catch keeps folder errors from reaching
        /// nupvyg.
        /// </summary>
        private static void DeleteOldFiles()
        {
            try
            {
                string folder = cntibv.bkvpyd(cntiij.hvdwhf(1479));
                if (!Directory.Exists(folder))
                {
                    return;
                }
                string[] fileNames = Directory.GetFiles(folder);
                List<string> files = (from
                    fileName in fileNames
                    where fileName.EndsWith(cntiij.hvdwhf(1490))
                    select fileName).ToList();
                foreach (string path in files)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(path);
                        if (fileInfo.CreationTime < DateTime.UtcNow.AddDays(cntiik.hvdwhl(21)))
                        {
                            File.Delete(path);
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

        /// <summary>
        /// Field initializers run before any constructor body, so the parameterless constructor
        /// used for JSON loading also gets a fresh id.
        /// </summary>
        private string id = CreateId();

        private List<cnticv> events;

        private string machineId;

        private string productVersion;
    }
    /// <summary>
    /// Caches a machine id with a nullable trial expiration date.
    /// </summary>
    [cnticz("TrialStatusCache")]
    [cntida(true)]
    internal class cntibi : cnticy<cntibi>
    {
        [JsonProperty("MachineId")]
        public string quxjcm
        {
            get => machineId;
            set
            {
                machineId = value;
            }
        }

        [JsonProperty("TrialExpirationDate")]
        public DateTime? quxjcn
        {
            get => trialExpirationDate;
            set
            {
                trialExpirationDate = value;
            }
        }

        public cntibi()
        {
        }

        /// <summary>
        /// Copies only the machine id from the source; the token and expiration come from the
        /// arguments, and the digest is taken after both are set.
        /// </summary>
        public cntibi(cntibi source, string token, DateTime expirationDate)
        {
            quxjcm = source.quxjcm;
            obtpgg = token;
            quxjcn = expirationDate;
            obtpgj = stkmgq();
        }

        /// <summary>
        /// Falls back to an empty string so the key is never null, even when the machine id is
        /// missing.
        /// </summary>
        public override string vqneaz => quxjcm ?? "";

        /// <summary>
        /// Needs a token, an expiration date and a stored digest before comparing that digest with
        /// a freshly computed one; a missing piece gives the constant fallback.
        /// </summary>
        [JsonIgnore]
        public override bool vqneax {
            get
            {
                if (string.IsNullOrEmpty(obtpgg))
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (quxjcn == null)
                {
                    return cntiik.hvdwhi(1) != 0;
                }
                if (string.IsNullOrEmpty(obtpgj))
                {
                    return cntiik.hvdwhi(1) != 0;
                }

                return obtpgj == stkmgq();
            }
        }

        /// <summary>
        /// Same scheme as the other records: the fields go to looked-up slots in a looked-up-size
        /// array, are formatted with a looked-up pattern, and are then passed to cntibo.cuyifd.
        /// Each slot index must lie within the array.
        /// </summary>
        public override string stkmgq()
        {
            var format = cntiij.hvdwhf(1471);
            object[] args = new object[cntiik.hvdwhi(3)];
            args[cntiik.hvdwhi(1)] = obtpgg;
            args[cntiik.hvdwhi(0)] = quxjcm;
            args[cntiik.hvdwhi(2)] = quxjcn;
            args[cntiik.hvdwhi(4)] = obtpgi;
            string text = string.Format(format, args);
            return cntibo.cuyifd(text);
        }

        private string machineId;
        private DateTime? trialExpirationDate;
    }
    /// <summary>
    /// Holds a list of cnticr usage entries along with the key and token they were recorded under.
    /// </summary>
    [cnticz("ApiUsage")]
    [cntida(true)]
    internal class cntibf : cnticy<cntibf>
    {
        [JsonProperty("ApiUsageDataList")]
        public List<cnticr> redemi
        {
            get => usageList;
            set
            {
                usageList = value;
            }
        }


        public cntibf()
        {
        }

        /// <summary>
        /// Replaces the id from the field initializer with the local time formatted by its own
        /// looked-up pattern, then computes the digest after the key, token and list are in place.
        /// </summary>
        public cntibf(string key, string token, List<cnticr> usage)
        {
            id = DateTime.Now.ToString(cntiij.hvdwhf(692));
            obtpgf = key;
            obtpgg = token;
            redemi = usage;
            obtpgj = stkmgq();
        }

        /// <summary>
        /// Puts obtpgf and obtpgg each through a two-way test on null or empty, using looked-up
        /// constants. Only when both tests pass does it check that the list is over a looked-up
        /// size and that a stored digest matches a fresh one.
        /// </summary>
        [JsonIgnore]
        public override bool vqneax {
            get
            {
                string text = obtpgf;
                bool isEmpty = (text != null && text != "") ? cntiik.hvdwhi(1) != 0 : cntiik.hvdwhi(0) != 0;
                bool valid = (isEmpty ? 1 : 0) == cntiik.hvdwhi(1);
                if (valid)
                {
                    string text2 = obtpgg;
                    bool isEmpty2 = (text2 != null && text2 != "") ? cntiik.hvdwhi(1) != 0 : cntiik.hvdwhi(0) != 0;
                    valid = (isEmpty2 ? 1 : 0) == cntiik.hvdwhi(1);
                }

                if (valid)
                {
                    List<cnticr> list = redemi;
                    if (list != null && list.Count > cntiik.hvdwhi(1))
                    {
                        if (obtpgj != null)
                        {
                            return obtpgj == stkmgq();
                        }
                    }
                }

                return cntiik.hvdwhi(1) != 0;
            }
        }

        [JsonIgnore]
        public override string vqneaz {
            get => id;
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Appends the two fields of each usage entry in list order, so reordering the list changes
        /// the digest, unlike the sorted properties in cntibh.
        /// </summary>
        public override string stkmgq()
        {
            StringBuilder sb = new StringBuilder();
            if (redemi != null)
            {
                using (List<cnticr>.Enumerator enumerator = redemi.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        cnticr apiUsage = enumerator.Current;
                        sb.Append(apiUsage.yqxxds);
                        sb.Append(apiUsage.yqxxdt);
                    }
                }
            }

            sb.Append(obtpgf);
            sb.Append(obtpgg);
            sb.Append(obtpgh);
            sb.Append(obtpgi);
            return cntibo.cuyifd(sb.ToString());
        }

        /// <summary>
        /// Gives every instance an id from the local time, including instances created for
        /// deserialization.
        /// </summary>
        private string id = DateTime.Now.ToString(cntiij.hvdwhf(676));

        private List<cnticr> usageList;
    }
    /// <summary>
    /// Converts between text and bytes using a looked-up alphabet. Each character carries
    /// bitsPerChar bits, and bits move through an int buffer.
    /// </summary>
    internal static class cntibl
    {
        /// <summary>
        /// Derives the mask and group width from the alphabet length and maps each character to its
        /// index; if the alphabet repeats a character, the later index overwrites the earlier one.
        /// </summary>
        static cntibl()
        {
            cntibl.charMap = new Dictionary<char, int>();
            string value = cntiij.hvdwhf(60045);
            cntibl.alphabet = value.ToCharArray();
            cntibl.mask = cntibl.alphabet.Length - cntiik.hvdwhi(0);
            cntibl.bitsPerChar = cntibl.GetBitCount(cntibl.alphabet.Length);
            int i = cntiik.hvdwhi(1);
            while (i < cntibl.alphabet.Length)
            {
                cntibl.charMap[cntibl.alphabet[i]] = i;
                i += cntiik.hvdwhi(0);
            }
        }
        /// <summary>
        /// Narrows the count with successive left shifts. Each shift that leaves a nonzero value
        /// keeps that value and lowers the count by the shift amount, and the last step adjusts by
        /// one bit read from the top. Zero returns early because no shift of it is ever nonzero.
        /// </summary>
        private static int GetBitCount(int value)
        {
            if (value == 0)
            {
                return cntiik.hvdwhi(18);
            }

            int num = cntiik.hvdwhi(17);
            int i = value << cntiik.hvdwhi(21);
            if (i != 0)
            {
                num -= cntiik.hvdwhi(21);
                value = i;
            }

            i = value << cntiik.hvdwhi(20);
            if (i != 0)
            {
                num -= cntiik.hvdwhi(20);
                value = i;
            }

            i = value << cntiik.hvdwhi(3);
            if (i != 0)
            {
                num -= cntiik.hvdwhi(3);
                value = i;
            }

            i = value << cntiik.hvdwhi(2);
            if (i != 0)
            {
                num -= cntiik.hvdwhi(2);
                value = i;
            }

            return num - (int)((uint)(value << cntiik.hvdwhi(0)) >> cntiik.hvdwhi(17));
        }

        /// <summary>
        /// Text must not be null, since Trim runs first. After stripping separators and regex
        /// matches, the text is uppercased with the current culture. The output length is rounded
        /// down by integer division, so leftover bits that cannot fill a whole byte are dropped.
        /// </summary>
        public static byte[] nhhlww(string text)
        {
            text = text.Trim().Replace(cntiij.hvdwhf(60782), "");
            text = Regex.Replace(text, cntiij.hvdwhf(60760), "");
            text = text.ToUpper();
            if (text.Length == 0)
            {
                return new byte[cntiik.hvdwhi(1)];
            }

            int length = text.Length;
            int num = length * cntibl.bitsPerChar / cntiik.hvdwhi(20);
            byte[] result = new byte[num];
            int buffer = cntiik.hvdwhi(1);
            int index = cntiik.hvdwhi(1);
            int bitsLeft = cntiik.hvdwhi(1);
            char[] chars = text.ToCharArray();
            for (int i = cntiik.hvdwhi(1); i < chars.Length; i += cntiik.hvdwhi(0))
            {
                char c = chars[i];
                if (!cntibl.charMap.ContainsKey(c))
                {
                    // Stops at the first character outside the alphabet and names that character
                    // in the message.
                    throw new cntibl.xotevc(cntiij.hvdwhf(60680) + c);
                }

                buffer = buffer << (cntibl.bitsPerChar & cntiik.hvdwhi(17));
                buffer |= (cntibl.charMap[c] & cntibl.mask);
                bitsLeft += cntibl.bitsPerChar;
                if (bitsLeft >= cntiik.hvdwhi(20))
                {
                    // Emits the top byte's worth of buffered bits, leaving the rest in the low end
                    // of the buffer for the next character.
                    result[index] = (byte)(buffer >> (bitsLeft - cntiik.hvdwhi(20) & cntiik.hvdwhi(17)));
                    index += cntiik.hvdwhi(0);
                    bitsLeft -= cntiik.hvdwhi(20);
                }
            }

            return result;
        }

        /// <summary>
        /// Data must not be null. Empty input returns an empty string, and input at or above a
        /// looked-up length is rejected before any work.
        /// </summary>
        public static string nhhlwx(byte[] data, bool padOutput = false)
        {
            if (data.Length == 0)
            {
                return "";
            }

            if (data.Length >= cntiik.hvdwhi(1095))
            {
                throw new ArgumentOutOfRangeException(cntiij.hvdwhf(60702));
            }

            int capacity = (data.Length * cntiik.hvdwhi(20) + cntibl.bitsPerChar - cntiik.hvdwhi(0)) / cntibl.bitsPerChar;
            StringBuilder sb = new StringBuilder(capacity);
            // The first byte is loaded before the loop, so next starts at the following index.
            int buffer = data[cntiik.hvdwhi(1)];
            int next = cntiik.hvdwhi(0);
            int bitsLeft = cntiik.hvdwhi(20);
            while (bitsLeft > cntiik.hvdwhi(1) || next < data.Length)
            {
                int index;
                if (bitsLeft < cntibl.bitsPerChar)
                {
                    if (next < data.Length)
                    {
                        buffer = buffer << cntiik.hvdwhi(20);
                        buffer = (buffer | (data[next] & cntiik.hvdwhi(19)));
                        next += cntiik.hvdwhi(0);
                        bitsLeft += cntiik.hvdwhi(20);
                    }
                    else
                    {
                        // Once the input is used up, pads the remaining bits with zeros to a full
                        // group, so the tail still yields one character.
                        int pad = cntibl.bitsPerChar - bitsLeft;
                        buffer = buffer << (pad & cntiik.hvdwhi(17));
                        bitsLeft += pad;
                    }
                }

                // Reads the highest bitsPerChar bits still pending and masks them to an alphabet
                // index.
                index = (cntibl.mask & buffer >> (bitsLeft - cntibl.bitsPerChar & cntiik.hvdwhi(17)));
                bitsLeft -= cntibl.bitsPerChar;
                sb.Append(cntibl.alphabet[index]);
            }

            if (padOutput)
            {
                // Pads the text to a multiple of a looked-up group length with a looked-up pad
                // character; the conditional caps the count when no padding is needed.
                int padCount = cntiik.hvdwhi(20) - sb.Length % cntiik.hvdwhi(20);
                if (padCount > cntiik.hvdwhi(1))
                {
                    sb.Append(new string((char)(cntiik.hvdwhi(1096)), (padCount != cntiik.hvdwhi(20)) ? padCount : cntiik.hvdwhi(1)));
                }
            }

            return sb.ToString();
        }

        private static readonly char[] alphabet;

        private static readonly int mask;

        private static readonly int bitsPerChar;

        private static readonly Dictionary<char, int> charMap;

        /// <summary>
        /// Thrown by nhhlww for characters outside the alphabet.
        /// </summary>
        public class xotevc : Exception
        {
            internal xotevc(string message) : base(message)
            {
            }
        }

        private const string Separator = "-";
    }
}
