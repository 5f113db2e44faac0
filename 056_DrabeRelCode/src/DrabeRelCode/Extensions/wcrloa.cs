/*
 * Checks license codes for named products: it normalises and splits a code into
 * separator-delimited pieces, folds them into eight fields, and tests an expiry offset decoded
 * from one field plus hashed or decoded fields against the rest. The four validators first load
 * the product's integer array from upnsjs into the shared static upnsjt, and the hash helpers
 * wsstbf, wsstbi, wsstbj, wsstbk and wsstbl read upnsjt, so those helpers only give the right
 * answer after a validator has set it. wsstbg does not read upnsjt. The nested frbaoz class turns
 * bytes to text and back, kivcki bits per character, and the hashes and serial decoding use it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace DrabeRelCode.Extensions {
    internal static partial class wcrloa {

        /// <summary>
        /// Maps a normalised product name to the value that wsstbb and wsstbc assign to
        /// wcrijg.juolhc before decoding field 3.
        /// </summary>
        static Dictionary<string, string> upnsjr;

        /// <summary>
        /// Maps a product name to an integer array. Elements 0, 1 and 3 feed the hash helpers, and
        /// the element at index tempKey % 4 or num % 4 is mixed into the rebuilt activation text.
        /// </summary>
        static Dictionary<string, int[]> upnsjs;

        /// <summary>
        /// Array for the product being checked at the moment. Each validator overwrites it, so the
        /// hash helpers read whichever product was checked last.
        /// </summary>
        static int[] upnsjt;

        /// <summary>
        /// Chooses one of five table strings by comparing productName with four fixed names.
        /// Anything else, null included, gets the last fallback. wsstbb and wsstbc use it only in
        /// the message built when the expiry date can't be parsed.
        /// </summary>
        static string wsstav(string productName) {
            if (productName == wcrmyh.sqfrgm("", 63518)) {
                return wcrmyh.sqfrgm("", 61154);
            }
            if (productName == wcrmyh.sqfrgm("", 62416)) {
                return wcrmyh.sqfrgm("", 61070);
            }
            if (productName == wcrmyh.sqfrgm("", 62435)) {
                return wcrmyh.sqfrgm("", 59445);
            }
            if (productName == wcrmyh.sqfrgm("", 59664)) {
                return wcrmyh.sqfrgm("", 57814);
            }

            return wcrmyh.sqfrgm("", 63548);
        }

        /// <summary>
        /// Returns the same table string whatever productName is.
        /// </summary>
        static string wsstax(string productName) {
            return wcrmyh.sqfrgm("", 63324);
        }

        /// <summary>
        /// Same four-way lookup as wsstav but over different table entries, with its own fallback.
        /// It feeds the expired-license message.
        /// </summary>
        static string wsstay(string productName) {
            if (productName == wcrmyh.sqfrgm("", 61566)) {
                return wcrmyh.sqfrgm("", 59261);
            }
            if (productName == wcrmyh.sqfrgm("", 62296)) {
                return wcrmyh.sqfrgm("", 63365);
            }
            if (productName == wcrmyh.sqfrgm("", 58794)) {
                return wcrmyh.sqfrgm("", 59856);
            }
            if (productName == wcrmyh.sqfrgm("", 59156)) {
                return wcrmyh.sqfrgm("", 58138);
            }

            return wcrmyh.sqfrgm("", 61287);
        }

        /// <summary>
        /// Ignores the assembly and returns wcrlob.mfipts, the same moment the validators compare
        /// expiry against.
        /// </summary>
        public static DateTime wsstaz(Assembly assembly) {
            return wcrlob.mfipts;
        }

        /// <summary>
        /// Reads a date from the last field of a license. Blank input and any parse failure both
        /// give null rather than an exception.
        /// </summary>
        public static DateTime? wsstba(string license) {
            if (string.IsNullOrWhiteSpace(license)) {
                return null;
            }

            try {
                // Splits the license into fields and keeps only the last one.
                var data = license.Split((char)wcrmye.sqfrgc(36));
                var last = data[data.Length - 1];
                // Splits that field again on a second character, keeps at most its last three
                // pieces in their original order, rejoins them and parses them exactly with the
                // invariant culture. Example: with pieces p1..p5, the text parsed is p3, p4 and p5
                // joined. With two pieces both are kept.
                return DateTime.ParseExact(string.Join(wcrmyh.sqfrgm("", 62021), last.Split((char)wcrmye.sqfrgc(180))
                    .Reverse().Take(3).Reverse().ToArray()), wcrmyh.sqfrgm("", 61804), CultureInfo.InvariantCulture);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Validates an activation code and returns true only if every check passes. On a failure
        /// with an explanation it puts text for the user in message, and leaves it null for silent
        /// failures.
        /// </summary>
        internal static bool wsstbb(string code, string productName, Assembly assembly, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            // Strips every regex match from the code before any comparison, so the product-name
            // prefix and the field split see the cleaned text.
            code = Regex.Replace(code, wcrmyh.sqfrgm("", 58037), "");
            // Normalises the product name (upper-case invariant, trimmed, one substring replaced)
            // so it matches the code's prefix and the upnsjs keys.
            productName = productName.ToUpperInvariant().Trim().Replace(wcrmyh.sqfrgm("", 58445), wcrmyh.sqfrgm("", 63358));

            if (!code.StartsWith(productName))
            {
                return false;
            }

            if (!upnsjs.ContainsKey(productName))
            {
                message = wcrmyh.sqfrgm("", 62660) + productName;
                return false;
            }

            // Must come before any hash helper runs, because those helpers read upnsjt.
            upnsjt = upnsjs[productName];

            string[] data = new string[8];

            // Replaces only the first occurrence of the normalised substring with the original
            // one, so any later occurrences stay as they are before the split.
            code = wsstbm(code, wcrmyh.sqfrgm("", 63358), wcrmyh.sqfrgm("", 58445));
            var arr = code.Split((char)wcrmye.sqfrgc(36));

            // At least nine pieces are needed so that the three leading and four trailing fields
            // never overlap.
            if (arr.Count() < 9)
            {
                message = string.Concat(wcrmyh.sqfrgm("", 58547), wsstaw(productName), wcrmyh.sqfrgm("", 57928), code, wcrmyh.sqfrgm("", 61331));
                return false;
            }

            if (arr[0] != productName)
            {
                message = string.Concat(wcrmyh.sqfrgm("", 61825), wsstaw(productName), wcrmyh.sqfrgm("", 61788), code, wcrmyh.sqfrgm("", 62678));
                return false;
            }

            // Pieces 0-2 and the last four keep their positions, and all pieces between them are
            // rejoined into field 3. Example: 10 pieces put arr[3..5] in field 3 and arr[6..9] in
            // fields 4-7. Exactly 9 pieces put arr[3] and arr[4] in field 3.
            data[0] = arr[0];
            data[1] = arr[1];
            data[2] = arr[2];
            data[3] = string.Join(wcrmyh.sqfrgm("", 58445), arr.Skip(3).Take(arr.Length - 7));
            data[4] = arr[arr.Length - 4];
            data[5] = arr[arr.Length - 3];
            data[6] = arr[arr.Length - 2];
            data[7] = arr[arr.Length - 1];

            // Field 3 is stored reversed, so it is flipped back before it is decoded.
            string flip = string.Join("", data[3].Reverse());
            data[3] = flip;

            var kutna = new wcrijg();
            kutna.juolhc = upnsjr[productName];

            try
            {
                // Decodes field 3 with the product's value. The decoded model gives the key number
                // and, in strict mode, a date.
                wcrijh model = kutna.vvidmi(flip, null, null);
                int tempKey = int.Parse(model.uetsjz);

                string serial = data[5];

                // A serial whose first character matches the fixed character turns on the strict
                // checks further down.
                bool strict = serial[0] == wcrmye.sqfrgc(233);

                // The rest of the serial decodes to bytes whose first eight are read as a double
                // day count. Fewer than eight bytes makes BitConverter throw, which the catch
                // below turns into false.
                double span = BitConverter.ToDouble(frbaoz.bdqjvv(serial.Substring(1)), 0);

                DateTime baseTime = DateTime.Parse(wcrmyh.sqfrgm("", 58015));

                DateTime tempTime = baseTime.AddDays(span);
                // Expiry: the code fails once wcrlob.mfipts is later than the base date plus the
                // decoded days. The message includes both dates and the assembly version.
                if (wcrlob.mfipts > tempTime)
                {
                    string version = assembly.GetName().Version.ToString();
                    DateTime releaseDate = wcrlob.mfipts;

                    message = string.Concat(
                        wcrmyh.sqfrgm("", 58547), wsstaw(productName),
                        wcrmyh.sqfrgm("", 58649), tempTime.ToString(wcrmyh.sqfrgm("", 62797)),
                        wcrmyh.sqfrgm("", 63236), version,
                        wcrmyh.sqfrgm("", 60365), wsstaw(productName),
                        wcrmyh.sqfrgm("", 61044), releaseDate.ToString(wcrmyh.sqfrgm("", 62797)),
                        wcrmyh.sqfrgm("", 61316), wsstax(productName),
                        wcrmyh.sqfrgm("", 59393), wsstay(productName),
                        wcrmyh.sqfrgm("", 61076));

                    return false;
                }

                // Field 1 must end with the decimal digits of the decoded key number. Example: key
                // 417 needs field 1 to end in "417".
                if (!data[1].EndsWith(tempKey.ToString()))
                {
                    return false;
                }

                // Parses the date held in the last three sub-pieces of field 7, the same way
                // wsstba does, and measures how far it lies from the expiry date.
                TimeSpan spanDiff = DateTime.ParseExact(string.Join(wcrmyh.sqfrgm("", 63358),
                    data[7].Split((char)wcrmye.sqfrgc(180)).Reverse().Take(3).Reverse().ToArray()),
                    wcrmyh.sqfrgm("", 62797),
                    CultureInfo.InvariantCulture) - tempTime;

                // The two dates may differ by at most the fixed tolerance in days, in either
                // direction.
                if (Math.Abs(spanDiff.TotalDays) > wcrmye.sqfrgf(2))
                {
                    return false;
                }

                if (strict)
                {
                    // Strict codes must carry a date in the decoded model, that date must fall
                    // within the same tolerance of the expiry date, and field 7 must contain a
                    // fixed marker.
                    DateTime? mfgTime = model.uetskc;
                    if (!mfgTime.HasValue)
                    {
                        return false;
                    }

                    TimeSpan? mfgSpanDiff = mfgTime - tempTime;

                    if (Math.Abs(mfgSpanDiff.Value.TotalDays) > wcrmye.sqfrgf(2))
                    {
                        return false;
                    }

                    if (!data[7].Contains(wcrmyh.sqfrgm("", 57766)))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains(wcrmyh.sqfrgm("", 59001)))
                {
                    string extra = string.Join(wcrmyh.sqfrgm("", 63358),
                        data[7].Split((char)wcrmye.sqfrgc(180)).Reverse().Take(3).Reverse().ToArray());

                    message = string.Concat(
                        wcrmyh.sqfrgm("", 58547), wsstaw(productName),
                        wcrmyh.sqfrgm("", 60456), extra,
                        wcrmyh.sqfrgm("", 58733), wsstav(productName),
                        wcrmyh.sqfrgm("", 59339));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows wsstbb, but instead of checking field 1's suffix it checks an order value held
        /// in the decoded model. Its catch takes only wcriei, so other exceptions thrown in the
        /// try, such as FormatException from int.Parse or the DecodingException from frbaoz, reach
        /// the caller.
        /// </summary>
        internal static bool wsstbc(string code, string productName, Assembly assembly, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            code = Regex.Replace(code, wcrmyh.sqfrgm("", 61690), "");
            productName = productName.ToUpperInvariant().Trim().Replace(wcrmyh.sqfrgm("", 58884), wcrmyh.sqfrgm("", 62132));

            if (!code.StartsWith(productName))
            {
                return false;
            }

            if (!upnsjs.ContainsKey(productName))
            {
                message = wcrmyh.sqfrgm("", 62625) + productName;
                return false;
            }

            upnsjt = upnsjs[productName];
            string[] data = new string[8];

            code = wsstbm(code, wcrmyh.sqfrgm("", 62132), wcrmyh.sqfrgm("", 58884));

            var arr = code.Split((char)wcrmye.sqfrgc(36));

            if (arr.Count() < 9)
            {
                message = string.Concat(wcrmyh.sqfrgm("", 60524), wsstaw(productName), wcrmyh.sqfrgm("", 58910), code, wcrmyh.sqfrgm("", 62229));
                return false;
            }
            if (arr[0] != productName)
            {
                message = string.Concat(wcrmyh.sqfrgm("", 57923), wsstaw(productName), wcrmyh.sqfrgm("", 60366), wsstaw(productName), wcrmyh.sqfrgm("", 62925), code, wcrmyh.sqfrgm("", 61359));
                return false;
            }

            data[0] = arr[0];
            data[1] = arr[1];
            data[2] = arr[2];
            data[3] = string.Join(wcrmyh.sqfrgm("", 58884), arr.Skip(3).Take(arr.Length - 7));
            data[4] = arr[arr.Length - 4];
            data[5] = arr[arr.Length - 3];
            data[6] = arr[arr.Length - 2];
            data[7] = arr[arr.Length - 1];

            string flip = string.Join("", data[3].Reverse());
            data[3] = flip;

            var kutna = new wcrijg();
            kutna.juolhc = upnsjr[productName];

            try
            {
                wcrijh model = kutna.vvidmi(flip, null, null);
                int tempKey = int.Parse(model.uetsjz);
                string orderNo = model.uetska;
                var serial = data[5];

                bool strict = serial[0] == wcrmye.sqfrgc(233);

                double span = BitConverter.ToDouble(frbaoz.bdqjvv(serial.Substring(1)), 0);
                DateTime baseTime = DateTime.Parse(wcrmyh.sqfrgm("", 63436));

                var tempTime = baseTime.AddDays(span);

                if (wcrlob.mfipts > tempTime)
                {
                    string version = assembly.GetName().Version.ToString();
                    DateTime releaseDate = wcrlob.mfipts;

                    // The expired message is built from one format string with seven arguments,
                    // and the release date is passed unformatted.
                    message = string.Format(wcrmyh.sqfrgm("", 62837),
                        wsstaw(productName), tempTime.ToString(wcrmyh.sqfrgm("", 58568)), version, wsstaw(productName), releaseDate, wsstax(productName), wsstay(productName));

                    return false;
                }

                // Rebuilds the activation text from the product array element at tempKey % 4, the
                // key number, fields 1 and 6, the full serial and the expiry date in invariant
                // format. It is hashed with wsstbg, then with wsstbj, and must equal the model's
                // order value.
                var tempAct = string.Concat(
                    upnsjs[productName][tempKey % 4].ToString(), wcrmyh.sqfrgm("", 62132),
                    tempKey.ToString(), wcrmyh.sqfrgm("", 62132),
                    data[1], wcrmyh.sqfrgm("", 62132),
                    data[6], wcrmyh.sqfrgm("", 62132),
                    serial, wcrmyh.sqfrgm("", 62132),
                    tempTime.ToString(wcrmyh.sqfrgm("", 58568), CultureInfo.InvariantCulture));

                if (wsstbj(wsstbg(tempAct)) != orderNo)
                {
                    return false;
                }

                var spanDiff = DateTime.ParseExact(string.Join(wcrmyh.sqfrgm("", 62132), data[7].Split((char)wcrmye.sqfrgc(180)).Reverse().Take(3).Reverse().ToArray()), wcrmyh.sqfrgm("", 58568), CultureInfo.InvariantCulture) - tempTime;

                if (Math.Abs(spanDiff.TotalDays) > wcrmye.sqfrgf(2))
                {
                    return false;
                }

                if (strict)
                {
                    DateTime? mfgTime = model.uetskc;
                    if (!mfgTime.HasValue)
                    {
                        return false;
                    }

                    TimeSpan? mfgSpanDiff = mfgTime - tempTime;

                    if (Math.Abs(mfgSpanDiff.Value.TotalDays) > wcrmye.sqfrgf(2))
                    {
                        return false;
                    }

                    if (!data[7].Contains(wcrmyh.sqfrgm("", 60327)))
                    {
                        return false;
                    }
                }
            }
            catch (wcriei ex)
            {
                if (ex.Message.Contains(wcrmyh.sqfrgm("", 58157)))
                {
                    string extra = string.Join(wcrmyh.sqfrgm("", 62132),
                        data[7].Split((char)wcrmye.sqfrgc(180)).Reverse().Take(3).Reverse().ToArray());

                    message = string.Concat(
                        wcrmyh.sqfrgm("", 60524), wsstaw(productName),
                        wcrmyh.sqfrgm("", 62199), extra,
                        wcrmyh.sqfrgm("", 62898), wsstav(productName),
                        wcrmyh.sqfrgm("", 62665));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks a stored license. The product name is the text before the first sub-separator and
        /// is used as given, without the normalisation done in wsstbb. A missing key or a null
        /// license returns false. The decoding, parsing and hashing steps after the first try are
        /// not guarded, so their exceptions reach the caller.
        /// </summary>
        internal static bool wsstbd(string license)
        {
            string name;
            try
            {
                name = license.Split((char)wcrmye.sqfrgc(180))[0];
                upnsjt = upnsjs[name];
            }
            catch
            {
                return false;
            }

            string[] data = new string[8];
            // Swaps the first occurrence of one fixed string for another and then splits, folding
            // the fields the same way as wsstbb.
            var arr = wsstbm(license, wcrmyh.sqfrgm("", 61644), wcrmyh.sqfrgm("", 59586)).Split((char)wcrmye.sqfrgc(36));
            if (arr.Count() < 9)
            {
                return false;
            }

            data[0] = arr[0];
            data[1] = arr[1];
            data[2] = arr[2];
            data[3] = string.Join(wcrmyh.sqfrgm("", 59586), arr.Skip(3).Take(arr.Length - 7));
            data[4] = arr[arr.Length - 4];
            data[5] = arr[arr.Length - 3];
            data[6] = arr[arr.Length - 2];
            data[7] = arr[arr.Length - 1];

            string serial = data[5];
            double span = BitConverter.ToDouble(frbaoz.bdqjvv(serial.Substring(1)), 0);
            DateTime date = DateTime.Parse(wcrmyh.sqfrgm("", 59406));
            DateTime baseTime = date.AddDays(span);

            // Expired when wcrlob.mfipts is later than the base date plus the decoded days.
            if (wcrlob.mfipts > baseTime)
            {
                return false;
            }

            // Takes the last sub-piece of field 1 and parses the regex match inside it as the
            // integer num. If there is no match, int.Parse throws.
            int num = int.Parse(Regex.Match(data[1].Split((char)wcrmye.sqfrgc(180)).Last(), wcrmyh.sqfrgm("", 58252)).Value);

            // The first sub-piece of field 7 must equal the wsstbk hash of fields 0-6 joined.
            // Field 7 is then cut down to its remaining sub-pieces, so that the checksum below
            // covers it without that hash.
            var actvMaker = wsstbk(string.Join(wcrmyh.sqfrgm("", 59586), data.Take(7)));
            if (actvMaker != data[7].Split((char)wcrmye.sqfrgc(180))[0])
            {
                return false;
            }

            data[7] = string.Join(wcrmyh.sqfrgm("", 61644), data[7].Split((char)wcrmye.sqfrgc(180)).Skip(1).ToArray());

            // Field 4 holds a checksum. It is blanked to a fixed string, and the checksum must
            // equal wsstbg over all eight fields joined, followed by wsstbi of num in a fixed
            // format.
            string checksum = data[4];
            data[4] = wcrmyh.sqfrgm("", 61644);
            if (checksum != wsstbg(string.Concat(string.Join(wcrmyh.sqfrgm("", 59586), data), wsstbi(num.ToString(wcrmyh.sqfrgm("", 57852))))))
            {
                return false;
            }

            var host = data[1];
            var api = data[6];
            data[2] = wsstbg(string.Concat(
                upnsjs[name][num % 4].ToString(), wcrmyh.sqfrgm("", 61644),
                num.ToString(), wcrmyh.sqfrgm("", 61644),
                host, wcrmyh.sqfrgm("", 61644),
                api, wcrmyh.sqfrgm("", 61644),
                serial, wcrmyh.sqfrgm("", 61644),
                baseTime.ToString(wcrmyh.sqfrgm("", 59510))));
            return true;
        }

        /// <summary>
        /// Runs the same parsing, expiry and wsstbk checks as wsstbd, without the field-4 checksum.
        /// It returns true only when the activation hash rebuilt from the fields differs from the
        /// value stored in field 2.
        /// </summary>
        internal static bool wsstbe(string license)
        {
            string name;
            try
            {
                name = license.Split((char)wcrmye.sqfrgc(180))[0];
                upnsjt = upnsjs[name];
            }
            catch
            {
                return false;
            }

            string[] data = new string[8];
            var arr = wsstbm(license, wcrmyh.sqfrgm("", 57630), wcrmyh.sqfrgm("", 58717)).Split((char)wcrmye.sqfrgc(36));
            if (arr.Count() < 9)
            {
                return false;
            }

            data[0] = arr[0];
            data[1] = arr[1];
            data[2] = arr[2];
            data[3] = string.Join(wcrmyh.sqfrgm("", 58717), arr.Skip(3).Take(arr.Length - 7));
            data[4] = arr[arr.Length - 4];
            data[5] = arr[arr.Length - 3];
            data[6] = arr[arr.Length - 2];
            data[7] = arr[arr.Length - 1];

            string serial = data[5];
            double span = BitConverter.ToDouble(frbaoz.bdqjvv(serial.Substring(1)), 0);
            DateTime date = DateTime.Parse(wcrmyh.sqfrgm("", 62063));
            DateTime baseTime = date.AddDays(span);

            if (wcrlob.mfipts > baseTime)
            {
                return false;
            }

            int num = int.Parse(Regex.Match(data[1].Split((char)wcrmye.sqfrgc(180)).Last(), wcrmyh.sqfrgm("", 57924)).Value);

            var actvMaker = wsstbk(string.Join(wcrmyh.sqfrgm("", 58717), data.Take(7)));
            if (actvMaker != data[7].Split((char)wcrmye.sqfrgc(180))[0])
            {
                return false;
            }

            data[7] = string.Join(wcrmyh.sqfrgm("", 57630), data[7].Split((char)wcrmye.sqfrgc(180)).Skip(1).ToArray());

            var host = data[1];
            var api = data[6];
            var stored = data[2];
            data[2] = wsstbg(string.Concat(
                upnsjs[name][num % 4].ToString(), wcrmyh.sqfrgm("", 57630),
                num.ToString(), wcrmyh.sqfrgm("", 57630),
                host, wcrmyh.sqfrgm("", 57630),
                api, wcrmyh.sqfrgm("", 57630),
                serial, wcrmyh.sqfrgm("", 57630),
                baseTime.ToString(wcrmyh.sqfrgm("", 61214))));

            return data[2] != stored;
        }

        static string wsstbf(string text)
        {
            // Multiply-add hash over the characters in forward order, wrapping modulo 2^64. The
            // 8-byte result is XORed with upnsjt[1], encoded through frbaoz, padded with a fixed
            // suffix and cut to its first 6 characters.
            ulong hash = (ulong)wcrmye.sqfrgd(96);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)wcrmye.sqfrgd(97);
            }
            return string.Concat(frbaoz.bdqjvw(BitConverter.GetBytes(hash ^ (ulong)upnsjt[1]), false), wcrmyh.sqfrgm("", 60639)).Substring(0, 6);
        }

        static string wsstbg(string text)
        {
            // Same scheme but walks the text from its last character to its first and uses no
            // product element, so it gives the same result whatever upnsjt holds.
            ulong hash = (ulong)wcrmye.sqfrgd(98);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[text.Length - 1 - i];
                hash *= (ulong)wcrmye.sqfrgd(99);
            }
            return string.Concat(frbaoz.bdqjvw(BitConverter.GetBytes(hash), false), wcrmyh.sqfrgm("", 62305)).Substring(0, 6);
        }

        static string wsstbh(string text)
        {
            // Forward hash rendered with a numeric format string, padded and cut to 10 characters.
            ulong hash = (ulong)wcrmye.sqfrgd(100);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)wcrmye.sqfrgd(101);
            }
            return (hash.ToString(wcrmyh.sqfrgm("", 62186)) + wcrmyh.sqfrgm("", 57742)).Substring(0, 10);
        }

        static string wsstbi(string text)
        {
            // Seed offset by upnsjt[3], and the result is formatted as a number and cut to 8
            // characters. wsstbd appends it to the text it checksums.
            ulong hash = (ulong)(wcrmye.sqfrgd(102) + upnsjt[3]);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)wcrmye.sqfrgd(103);
            }
            return (hash.ToString(wcrmyh.sqfrgm("", 59414)) + wcrmyh.sqfrgm("", 58764)).Substring(0, 8);
        }

        static string wsstbj(string text)
        {
            // Adds upnsjt[0] before each character, so the same text hashes differently for each
            // product.
            ulong hash = (ulong)wcrmye.sqfrgd(104);
            for (int i = 0; i < text.Length; i++)
            {
                hash += (ulong)upnsjt[0];
                hash += text[i];
                hash *= (ulong)wcrmye.sqfrgd(105);
            }
            return string.Concat(frbaoz.bdqjvw(BitConverter.GetBytes(hash), false), wcrmyh.sqfrgm("", 62102)).Substring(0, 6);
        }

        static string wsstbk(string text)
        {
            // Seed shifted by upnsjt[3] minus upnsjt[0]. The 6-character result is what the first
            // sub-piece of field 7 is compared with.
            ulong hash = (ulong)(wcrmye.sqfrgd(102) + upnsjt[3] - upnsjt[0]);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)wcrmye.sqfrgd(106);
            }
            return string.Concat(frbaoz.bdqjvw(BitConverter.GetBytes(hash), false), wcrmyh.sqfrgm("", 63413)).Substring(0, 6);
        }

        static int wsstbl(string text)
        {
            ulong hash = (ulong)wcrmye.sqfrgd(107);
            for (int i = 0; i < text.Length; i++)
            {
                // Skips one extra position whenever the index is a multiple of upnsjt[1], reading
                // backwards. Example: length 6 with upnsjt[1] = 3 reads indexes 4, 3, 1 and 0.
                i += i % upnsjt[1] == 0 ? 1 : 0;
                hash += text[text.Length - 1 - i];
                hash *= (ulong)wcrmye.sqfrgd(108);
            }
            // Keeps only the low 32 bits of the hash, as a non-negative int.
            return Math.Abs((int)hash);
        }

        /// <summary>
        /// Replaces only the first occurrence of search and returns the text unchanged if there is
        /// none. Example: ("a-b-c", "-", "+") gives "a+b-c".
        /// </summary>
        static string wsstbm(string text, string search, string replacement)
        {
            int index = text.IndexOf(search);
            if (index < 0)
            {
                return text;
            }
            return text.Substring(0, index) + replacement + text.Substring(index + search.Length);
        }

        internal static string[] wsstbn(string text, char separator = '-')
        {
            return text.Split(separator);
        }

        /// <summary>
        /// Converts bytes to text and back at kivcki bits per character. kivckg is the alphabet,
        /// kivckj maps each character back to its value and kivckh masks one character's bits.
        /// </summary>
        internal static class frbaoz
        {
            static readonly char[] kivckg;

            static readonly int kivckh;

            static readonly int kivcki;

            static Dictionary<char, int> kivckj;

            const string kivckk = "-";

            /// <summary>
            /// Zero returns a fixed value at once. Otherwise the count starts at 31 and is narrowed
            /// by shifts of a fixed width, then 8, 4, 2 and a final 1-bit step: each shifted value
            /// is kept only when it stays nonzero.
            /// </summary>
            static int bdqjvu(int number)
            {
                if (number == 0)
                {
                    return wcrmye.sqfrgc(75);
                }

                int count = 31;
                int shifted = number << wcrmye.sqfrgc(74);
                if (shifted != 0)
                {
                    count -= wcrmye.sqfrgc(74);
                    number = shifted;
                }
                shifted = number << 8;
                if (shifted != 0)
                {
                    count -= 8;
                    number = shifted;
                }
                shifted = number << 4;
                if (shifted != 0)
                {
                    count -= 4;
                    number = shifted;
                }
                shifted = number << 2;
                if (shifted != 0)
                {
                    count -= 2;
                    number = shifted;
                }
                return count - (int)((uint)(number << 1) >> 31);
            }

            internal static byte[] bdqjvv(string text)
            {
                // Strips spacing, regex matches and case differences first, so only alphabet
                // characters remain.
                text = text.Trim().Replace(wcrmyh.sqfrgm("", 59217), "");
                text = Regex.Replace(text, wcrmyh.sqfrgm("", 63707), "");
                text = text.ToUpper();
                if (text.Length == 0)
                {
                    return new byte[0];
                }

                // The output length rounds down, so trailing bits that don't fill a whole byte are
                // dropped. For example, padding characters removed above never produce bytes.
                var bytes = new byte[text.Length * kivcki / 8];
                int buffer = 0;
                int next = 0;
                int bitsLeft = 0;
                var chars = text.ToCharArray();
                for (int i = 0; i < chars.Length; i++)
                {
                    var ch = chars[i];
                    // Any character outside the alphabet throws DecodingException, which callers
                    // see as an ordinary Exception.
                    if (!kivckj.ContainsKey(ch))
                    {
                        throw new DecodingException(wcrmyh.sqfrgm("", 61685) + ch);
                    }
                    // Appends each character's bits to the right of the buffer and writes out the
                    // top eight bits whenever at least eight are waiting. Older high bits falling
                    // off the int don't matter, because only the newest bits are read.
                    buffer <<= kivcki & 31;
                    buffer |= kivckj[ch] & kivckh;
                    bitsLeft += kivcki;
                    if (bitsLeft >= 8)
                    {
                        bytes[next++] = (byte)(buffer >> (bitsLeft - 8 & 31));
                        bitsLeft -= 8;
                    }
                }
                return bytes;
            }

            internal static string bdqjvw(byte[] data, bool omitPadding = false)
            {
                if (data.Length == 0)
                {
                    return "";
                }
                // Input at or above a fixed length is rejected.
                if (data.Length >= wcrmye.sqfrgc(129))
                {
                    throw new ArgumentOutOfRangeException(wcrmyh.sqfrgm("", 60478));
                }

                StringBuilder stringBuilder = new StringBuilder((data.Length * 8 + kivcki - 1) / kivcki);
                int buffer = data[0];
                int next = 1;
                int bitsLeft = 8;
                while (bitsLeft > 0 || next < data.Length)
                {
                    // Refills the buffer with the next byte when fewer than kivcki bits remain.
                    // After the last byte, the final group is padded on the right with zero bits.
                    if (bitsLeft < kivcki)
                    {
                        if (next < data.Length)
                        {
                            buffer <<= 8;
                            buffer |= data[next++] & wcrmye.sqfrgc(27);
                            bitsLeft += 8;
                        }
                        else
                        {
                            int pad = kivcki - bitsLeft;
                            buffer <<= pad & 31;
                            bitsLeft += pad;
                        }
                    }
                    int index = kivckh & (buffer >> (bitsLeft - kivcki & 31));
                    bitsLeft -= kivcki;
                    stringBuilder.Append(kivckg[index]);
                }
                if (!omitPadding)
                {
                    // Pads the text to a multiple of 8 characters. Example: 13 characters get 3
                    // padding characters, and a length already divisible by 8 gets none because 8
                    // is mapped to 0.
                    int padding = 8 - stringBuilder.Length % 8;
                    if (padding > 0)
                    {
                        stringBuilder.Append(new string((char)wcrmye.sqfrgc(179), padding == 8 ? 0 : padding));
                    }
                }
                return stringBuilder.ToString();
            }

            /// <summary>
            /// Thrown by bdqjvv for a character outside the alphabet. Its message ends with that
            /// character.
            /// </summary>
            class DecodingException : Exception
            {
                internal DecodingException(string message) : base(message)
                {
                }
            }
        }
    }
}
