/*
 * Splits a license key string into blocks on a separator character and exposes those blocks, a
 * parsed expiry date and a set of flags derived from the kind block and the subscription block.
 * The constructor normalizes the key in ValidateKey, checks its leading name and block count
 * there, then fills every field by position from the start and the end of the block array and
 * parses the expiry block last. bqgokl wraps the constructor, logs any exception and returns null
 * instead of throwing. The static bqgokm to bqgokt repeat the normalize-and-split steps on a raw
 * key without building an instance, and give a cntiik.hvdwhi value, null or an empty nullable when
 * the key is empty or short.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Every field is readonly and set once in the constructor, so an instance does not change
    /// after it is created.
    /// </summary>
    class cntibt
    {
        private readonly string licenseKey;
        private readonly cnthrf requestInput;
        private readonly string firstBlock;
        private readonly string secondBlock;
        private readonly string thirdBlock;
        private readonly string payload;
        private readonly string extraBlock;
        private readonly string kindBlock;
        private readonly string subscriptionBlock;
        private readonly string expiryBlock;
        /// <summary>
        /// Parsed from expiryBlock with the exact format yyyy-M-d in the invariant culture.
        /// </summary>
        private readonly DateTime expiryDate;

        public string dpblyq { get { return licenseKey; } }

        public cnthrf dpblyr { get { return requestInput; } }

        public string dpblys { get { return firstBlock; } }

        public string dpblyt { get { return secondBlock; } }

        public string dpblyu { get { return thirdBlock; } }

        public string dpblyv { get { return payload; } }

        public string dpblyw { get { return extraBlock; } }

        public string dpblyx { get { return kindBlock; } }

        public string dpblyy { get { return subscriptionBlock; } }

        public string dpblyz { get { return expiryBlock; } }

        public DateTime dpblza { get { return expiryDate; } }

        /// <summary>
        /// dpblzb, dpblzc and dpblzd test the start of kindBlock against the public prefixes
        /// fftogq, fftogo and fftogp, using the comparison mode cast from cntiik.hvdwhi(4).
        /// </summary>
        public bool dpblzb
        {
            get
            {
                return dpblyx.StartsWith(fftogq, (StringComparison)cntiik.hvdwhi(4));
            }
        }

        public bool dpblzc
        {
            get
            {
                return dpblyx.StartsWith(fftogo, (StringComparison)cntiik.hvdwhi(4));
            }
        }

        public bool dpblzd
        {
            get
            {
                return dpblyx.StartsWith(fftogp, (StringComparison)cntiik.hvdwhi(4));
            }
        }

        /// <summary>
        /// The subscription checks go through cntibv.bkvpyk against the private subscription
        /// constants rather than a direct string comparison.
        /// </summary>
        public bool dpblze
        {
            get
            {
                return cntibv.bkvpyk(dpblyy, OwnSubscription, (StringComparison)cntiik.hvdwhi(4));
            }
        }

        public bool dpblzf
        {
            get
            {
                // The OwnAndWriteSubscription test runs only when the OwnSubscription test fails;
                // when it passes, the result is the fixed cntiik.hvdwhi(0) value.
                if (!cntibv.bkvpyk(dpblyy, OwnSubscription, (StringComparison)cntiik.hvdwhi(4)))
                    return cntibv.bkvpyk(dpblyy, OwnAndWriteSubscription, (StringComparison)cntiik.hvdwhi(4));
                return cntiik.hvdwhi(0) != 0;
            }
        }

        public bool dpblzg
        {
            get
            {
                return cntibv.bkvpyk(dpblyy, WriteSubscription, (StringComparison)cntiik.hvdwhi(4));
            }
        }

        public bool dpblzh
        {
            get
            {
                return cntibv.bkvpyk(dpblyy, PermanentSubscription, (StringComparison)cntiik.hvdwhi(4));
            }
        }

        public int dpblzi
        {
            get
            {
                // A number is read from the end of subscriptionBlock only for a kind starting with
                // fftogo; any other kind yields cntiik.hvdwhi(1).
                if (dpblzc)
                    return ParseTrailingNumber(dpblyy);
                return cntiik.hvdwhi(1);
            }
        }

        /// <summary>
        /// dpblzj, dpblzk, dpblzl and dpblzm combine the kind and subscription flags above, so
        /// changing any of those flags changes these results too.
        /// </summary>
        public bool dpblzj
        {
            get
            {
                if (!dpblzf)
                    return (dpblzb ? 1 : 0) == cntiik.hvdwhi(1);
                return cntiik.hvdwhi(1) != 0;
            }
        }

        public bool dpblzk
        {
            get
            {
                // Differs from dpblzj in also taking the constant branch when the write
                // subscription test (dpblzg) holds.
                if (!dpblzf && !dpblzg)
                    return (dpblzb ? 1 : 0) == cntiik.hvdwhi(1);
                return cntiik.hvdwhi(1) != 0;
            }
        }

        public bool dpblzl
        {
            get
            {
                // Checked in order: dpblzf first, then dpblzb, and only after both does dpblzc
                // decide the result.
                if (!dpblzf)
                {
                    if (!dpblzb)
                        return (dpblzc ? 1 : 0) == cntiik.hvdwhi(1);
                    return cntiik.hvdwhi(1) != 0;
                }
                return cntiik.hvdwhi(0) != 0;
            }
        }

        public bool dpblzm
        {
            get
            {
                if (!dpblzb && !dpblze)
                    return (dpblzg ? 1 : 0) == cntiik.hvdwhi(1);
                return cntiik.hvdwhi(1) != 0;
            }
        }

        public cntibt(string key, cnthrf input)
        {
            // isMissing takes one cntiik.hvdwhi value for a null or empty key and another for any
            // other key; when it is set, the key is logged and rejected before any parsing.
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
            {
                string str = "Generic License key given is not valid, it is either null or empty string.";
                IronSoftware.Logger.Log(str, (ConsoleColor)cntiik.hvdwhi(72));
                throw new LicensingException(str);
            }
            string validated = ValidateKey(key, input);
            // ValidateKey has already rejected keys with fewer than cntiik.hvdwhi(71) blocks
            // before these indexes are read.
            string[] array = validated.Split((char)cntiik.hvdwhi(85));
            licenseKey = key;
            requestInput = input;
            firstBlock = array[cntiik.hvdwhi(1)];
            secondBlock = array[cntiik.hvdwhi(0)];
            thirdBlock = array[cntiik.hvdwhi(2)];
            // The middle blocks, after skipping a leading count and dropping a trailing count, are
            // joined with a cntiij string and the whole character sequence is then reversed.
            payload = new string(string.Join(cntiij.hvdwhf(61489), array.Skip(cntiik.hvdwhi(4)).Take(array.Length - cntiik.hvdwhi(55))).Reverse().ToArray());
            // Tail blocks are indexed from array.Length, so they keep their meaning however many
            // middle blocks the key carries.
            extraBlock = array[array.Length - cntiik.hvdwhi(3)];
            kindBlock = array[array.Length - cntiik.hvdwhi(4)];
            subscriptionBlock = array[array.Length - cntiik.hvdwhi(2)];
            expiryBlock = array[array.Length - cntiik.hvdwhi(0)];
            // Must run after expiryBlock is assigned, since dpblyz reads that field.
            expiryDate = ParseExpiryDate(dpblyz);
        }

        /// <summary>
        /// Any failure in the constructor, including LicensingException, becomes a logged message
        /// and a null result, so callers must check for null.
        /// </summary>
        public static cntibt bqgokl(string key, cnthrf input)
        {
            try
            {
                return new cntibt(key, input);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log("cw_GenericLicenseKey could not be created with the given license key and subscriptionId, Exception: " + ex.Message + ". Check if your license key is valid.", (ConsoleColor)cntiik.hvdwhi(72));
            }

            return null;
        }

        /// <summary>
        /// Static form of dpblzc on a raw key; unlike the constructor it checks only the block
        /// count, not the leading name.
        /// </summary>
        public static bool bqgokm(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return cntiik.hvdwhi(1) != 0;
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return cntiik.hvdwhi(1) != 0;
            string kind = strArray[strArray.Length - cntiik.hvdwhi(4)];
            return kind.StartsWith(fftogo, (StringComparison)cntiik.hvdwhi(4));
        }

        /// <summary>
        /// Static form of dpblzf, reading the subscription block from the same position the
        /// constructor uses.
        /// </summary>
        public static bool bqgokn(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return cntiik.hvdwhi(1) != 0;
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return cntiik.hvdwhi(1) != 0;
            string strA = strArray[strArray.Length - cntiik.hvdwhi(2)];
            if (!cntibv.bkvpyk(strA, OwnSubscription, (StringComparison)cntiik.hvdwhi(4)))
                return cntibv.bkvpyk(strA, OwnAndWriteSubscription, (StringComparison)cntiik.hvdwhi(4));
            return cntiik.hvdwhi(0) != 0;
        }

        /// <summary>
        /// Takes the kind check only when the subscription block fails all three of the own, write
        /// and permanent tests; any of them passing gives the constant result.
        /// </summary>
        public static bool bqgoko(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return cntiik.hvdwhi(1) != 0;
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return cntiik.hvdwhi(1) != 0;
            string strA1 = strArray[strArray.Length - cntiik.hvdwhi(4)];
            string strA2 = strArray[strArray.Length - cntiik.hvdwhi(2)];
            if (!cntibv.bkvpyk(strA2, OwnSubscription, (StringComparison)cntiik.hvdwhi(4)) && !cntibv.bkvpyk(strA2, WriteSubscription, (StringComparison)cntiik.hvdwhi(4)) && !cntibv.bkvpyk(strA2, PermanentSubscription, (StringComparison)cntiik.hvdwhi(4)))
                return (strA1.StartsWith(fftogq, (StringComparison)cntiik.hvdwhi(4)) ? 1 : 0) == cntiik.hvdwhi(1);
            return cntiik.hvdwhi(1) != 0;
        }

        /// <summary>
        /// The permanent subscription test decides the result only for a kind starting with fftogq.
        /// </summary>
        public static bool bqgokp(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return cntiik.hvdwhi(1) != 0;
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return cntiik.hvdwhi(1) != 0;
            string strA1 = strArray[strArray.Length - cntiik.hvdwhi(4)];
            string strA2 = strArray[strArray.Length - cntiik.hvdwhi(2)];
            if (strA1.StartsWith(fftogq, (StringComparison)cntiik.hvdwhi(4)))
                return (cntibv.bkvpyk(strA2, PermanentSubscription, (StringComparison)cntiik.hvdwhi(4)) ? 1 : 0) == cntiik.hvdwhi(1);
            return cntiik.hvdwhi(1) != 0;
        }

        /// <summary>
        /// fftogq kinds are tested first and pick a write or write-and-read label by the permanent
        /// test; fftogo kinds return the fftogo text itself; fftogp kinds pick own, then write,
        /// then a no-action label; any other kind gives null.
        /// </summary>
        public static string bqgokq(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return null;
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return null;
            string str1 = strArray[strArray.Length - cntiik.hvdwhi(4)];
            string str2 = strArray[strArray.Length - cntiik.hvdwhi(2)];
            if (str1.StartsWith(fftogq, (StringComparison)cntiik.hvdwhi(4)))
            {
                return !cntibv.bkvpyk(str2, PermanentSubscription, (StringComparison)cntiik.hvdwhi(4))
                    ? "iron-barcode-11495862-write"
                    : "iron-barcode-15616159-write-and-read";
            }

            if (str1.StartsWith(fftogo, (StringComparison)cntiik.hvdwhi(4)))
                return "iron-barcode-14575475-outside-usage";
            if (str1.StartsWith(fftogp, (StringComparison)cntiik.hvdwhi(4)))
            {
                if (cntibv.bkvpyk(str2, OwnSubscription, (StringComparison)cntiik.hvdwhi(4)))
                    return "iron-barcode-30828806-b2o-both-own";
                if (cntibv.bkvpyk(str2, WriteSubscription, (StringComparison)cntiik.hvdwhi(4)))
                    return "iron-barcode-16767288-b2o-both-write";
                return "iron-barcode-22878299-b2o-both-noaction";
            }
            return null;
        }

        /// <summary>
        /// Static form of dpblzh.
        /// </summary>
        public static bool bqgokr(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return cntiik.hvdwhi(1) != 0;
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return cntiik.hvdwhi(1) != 0;
            return cntibv.bkvpyk(strArray[strArray.Length - cntiik.hvdwhi(2)], PermanentSubscription, (StringComparison)cntiik.hvdwhi(4));
        }

        /// <summary>
        /// Unlike dpblzi, reads the trailing number whatever the kind block holds.
        /// </summary>
        public static int bqgoks(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return cntiik.hvdwhi(1);
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return cntiik.hvdwhi(1);
            return ParseTrailingNumber(strArray[strArray.Length - cntiik.hvdwhi(2)]);
        }

        /// <summary>
        /// Empty or short keys give an empty nullable, but a malformed expiry block still throws
        /// LicensingException from ParseExpiryDate.
        /// </summary>
        public static DateTime? bqgokt(string key)
        {
            bool isMissing = key == null || key == "" ? cntiik.hvdwhi(0) != 0 : cntiik.hvdwhi(1) != 0;
            if (isMissing)
                return new DateTime?();
            key = NormalizeKey(key);
            string[] strArray = key.Split((char)cntiik.hvdwhi(85));
            if (strArray.Length < cntiik.hvdwhi(71))
                return new DateTime?();
            string input = strArray[strArray.Length - cntiik.hvdwhi(0)];
            return new DateTime?(ParseExpiryDate(input));
        }

        /// <summary>
        /// The match needs a nonzero digit followed by exactly two digits at the end, so "x-250"
        /// matches "250" while "x-050" and "x-25" fail and give -1.
        /// </summary>
        private static int ParseTrailingNumber(string text)
        {
            Match match = Regex.Match(text, "[1-9][0-9]{2}$", (RegexOptions)cntiik.hvdwhi(52));
            if (!match.Success)
                return -1;
            return int.Parse(match.Groups[cntiik.hvdwhi(0)].Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The key must start with the expected name, taken from input.vxmbmq when input is given
        /// or from the key's own first block otherwise, or with Keygen_; the comparison mode comes
        /// from cntiik.hvdwhi(4).
        /// </summary>
        private string ValidateKey(string key, cnthrf input)
        {
            key = NormalizeKey(key);
            string str2;
            if (input != null)
                str2 = input.vxmbmq.ToUpperInvariant().Trim().Replace("CustomWebUserTemplate_", "CWUT_");
            else
                str2 = key.Split((char)cntiik.hvdwhi(85)).First().ToUpperInvariant().Trim();
            string str3 = str2;
            if (!key.StartsWith(str3, (StringComparison)cntiik.hvdwhi(4)) && !key.StartsWith("Keygen_", (StringComparison)cntiik.hvdwhi(4)))
            {
                string message = "The generic license key is invalid, it has started with an unrecognised name.";
                IronSoftware.Logger.Log(message, (ConsoleColor)cntiik.hvdwhi(72));
                throw new LicensingException(message);
            }
            if (key.Split((char)cntiik.hvdwhi(85)).Count() < cntiik.hvdwhi(71))
            {
                IronSoftware.Logger.Log("The generic license key is invalid, a key must at least consist of six blocks as Name-ServerName-Salt-EncryptedLicense-Feature-Subscription or null-EncryptedLicense-Subscription.", (ConsoleColor)cntiik.hvdwhi(72));
                // The thrown message carries the sent name and the literal [hidden] in place of
                // the key; unassigned slots stay null, which string.Concat treats as empty.
                string[] parts = new string[cntiik.hvdwhi(10)];
                parts[cntiik.hvdwhi(1)] = "The sent name: ";
                parts[cntiik.hvdwhi(0)] = input != null ? input.vxmbmq : null;
                parts[cntiik.hvdwhi(2)] = ", the given key:";
                parts[cntiik.hvdwhi(4)] = "[hidden]";
                parts[cntiik.hvdwhi(3)] = ", and the license key:";
                throw new LicensingException(string.Concat(parts));
            }
            return key;
        }

        /// <summary>
        /// Removes every whitespace run first, so "AB C\nD" becomes "ABCD", then applies a
        /// cntibv.bkvpyh substitution between two cntiij strings.
        /// </summary>
        private static string NormalizeKey(string key)
        {
            string input = Regex.Replace(key, "\\s+", "");
            input = cntibv.bkvpyh(input, cntiij.hvdwhf(62804), cntiij.hvdwhf(62806));
            return input;
        }

        private static string ExtractDateText(string text)
        {
            string[] parts = text.Split((char)cntiik.hvdwhi(127));
            // Reverse, Take, Reverse keeps the last pieces of the split in their original order
            // before joining them.
            return string.Join(cntiij.hvdwhf(62782), parts.Reverse().Take(cntiik.hvdwhi(4)).Reverse().ToArray());
        }

        private static DateTime ParseExpiryDate(string text)
        {
            try
            {
                string dateText = ExtractDateText(text);
                // The M and d specifiers accept one- or two-digit month and day values.
                DateTime dateTime = DateTime.ParseExact(dateText, "yyyy-M-d", CultureInfo.InvariantCulture);
                return dateTime;
            }
            catch (Exception ex)
            {
                // Any failure, including one from ExtractDateText, is logged and rethrown as
                // LicensingException with the raw block text in the message.
                string[] parts = new string[cntiik.hvdwhi(10)];
                parts[cntiik.hvdwhi(1)] = "The generic license key is invalid, the key expiration date mustnot be null and be in correct formatting. For example: yyyy-M-d, the current expiration date is ";
                parts[cntiik.hvdwhi(0)] = ex.Message;
                parts[cntiik.hvdwhi(2)] = ", the given key: ";
                parts[cntiik.hvdwhi(4)] = text;
                parts[cntiik.hvdwhi(3)] = " .";
                string message = string.Concat(parts);
                IronSoftware.Logger.Log(message, (ConsoleColor)cntiik.hvdwhi(72));
                throw new LicensingException(message);
            }
        }

        /// <summary>
        /// Private values are matched against the subscription block through cntibv.bkvpyk, while
        /// the three public values below are used as kind prefixes.
        /// </summary>
        private static readonly string OwnSubscription = "iron-barcode-10128403-own";
        private static readonly string OwnAndWriteSubscription = "iron-barcode-11736479-own-and-write";
        private static readonly string WriteSubscription = "iron-barcode-18788850-write";
        private static readonly string PermanentSubscription = "iron-barcode-12227088-permanent";
        /// <summary>
        /// fftogo serves both as a kind prefix and as a label returned unchanged from bqgokq.
        /// </summary>
        public static readonly string fftogo = "iron-barcode-14575475-outside-usage";
        public static readonly string fftogp = "iron-barcode-18777229";
        public static readonly string fftogq = "iron-barcode-28299144";
    }
}
