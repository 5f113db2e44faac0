using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Iron.BarCode.Extensions
{
    internal class rnfeql
    {
        /// <summary>
        /// True when the license-type segment (third from last) begins with rvmhat; rthtxy and
        /// rthtxz do the same for rvmhar and rvmhas.
        /// </summary>
        public bool rthtxx
        {
            get
            {
                return rthtxt.StartsWith(rvmhat, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool rthtxy
        {
            get
            {
                return rthtxt.StartsWith(rvmhar, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool rthtxz
        {
            get
            {
                return rthtxt.StartsWith(rvmhas, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Compares the tier segment (second from last) with tierA through rnfeqn.ubumze using an
        /// ignore-case comparison; rthtyb and rthtyc test tierB and tierC the same way.
        /// </summary>
        public bool rthtya
        {
            get
            {
                return rnfeqn.ubumze(rthtxu, tierA, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool rthtyb
        {
            get
            {
                return rnfeqn.ubumze(rthtxu, tierB, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool rthtyc
        {
            get
            {
                return rnfeqn.ubumze(rthtxu, tierC, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Reads a number from the tier segment, but only for keys whose type starts with rvmhar.
        /// Other types give 0, and a tier that the ParseNumber pattern rejects gives -1.
        /// </summary>
        public int rthtyd
        {
            get
            {
                if (rthtxy)
                {
                    return ParseNumber(rthtxu);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// True for rvmhat or rvmhar types regardless of tier; for any other type it is true unless
        /// the tier is tierA.
        /// </summary>
        public bool rthtye
        {
            get
            {
                if (!rthtxx && !rthtxy)
                {
                    return !rthtya;
                }
                return true;
            }
        }

        /// <summary>
        /// Stricter than rthtye for other types: true for rvmhat or rvmhar, otherwise true only
        /// when the tier is neither tierA nor tierB.
        /// </summary>
        public bool rthtyf
        {
            get
            {
                if (!rthtxx && !rthtxy)
                {
                    if (!rthtya)
                    {
                        return !rthtyb;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Checks the tier first: a tierA key is true; otherwise the type must start with neither
        /// rvmhat nor rvmhar.
        /// </summary>
        public bool rthtyg
        {
            get
            {
                if (!rthtya)
                {
                    if (!rthtxx)
                    {
                        return !rthtxy;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// True only when the type starts with neither rvmhat nor rvmhar and the tier is neither
        /// tierA nor tierB.
        /// </summary>
        public bool rthtyh
        {
            get
            {
                if (!rthtxx && !rthtxy && !rthtya)
                {
                    return !rthtyb;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Read-only views over the fields set in the constructor; rthtxm returns the key exactly
        /// as passed in, not its normalized form.
        /// </summary>
        public string rthtxm { get { return licenseKey; } }
        public rnfefz rthtxn { get { return product; } }
        public string rthtxo { get { return productPart; } }
        public string rthtxp { get { return secondPart; } }
        public string rthtxq { get { return thirdPart; } }
        public string rthtxr { get { return middleText; } }
        public string rthtxs { get { return fourthFromLast; } }
        public string rthtxt { get { return licenseTypePart; } }
        public string rthtxu { get { return tierPart; } }
        public string rthtxv { get { return datePart; } }
        public DateTime rthtxw { get { return expiryDate; } }
        /// <summary>
        /// Comparison strings are decoded once at type initialization; the tier strings are
        /// private, while the three type prefixes are public.
        /// </summary>
        static readonly string tierA = rnfewj.wpckcy(62562);
        static readonly string tierB = rnfewj.wpckcy(62575);
        static readonly string tierC = rnfewj.wpckcy(62585);
        public static readonly string rvmhar = rnfewj.wpckcy(62529);
        public static readonly string rvmhas = rnfewj.wpckcy(62534);
        public static readonly string rvmhat = rnfewj.wpckcy(62532);

        readonly string licenseKey;
        readonly rnfefz product;
        readonly string productPart;
        readonly string secondPart;
        readonly string thirdPart;
        readonly string middleText;
        readonly string fourthFromLast;
        readonly string licenseTypePart;
        readonly string tierPart;
        readonly string datePart;
        readonly DateTime expiryDate;

        /// <summary>
        /// Fields are assigned only after ValidateKey and ParseDate succeed, so any instance came
        /// from a key with at least 54 segments and a parsable date.
        /// </summary>
        public rnfeql(string key, rnfefz product)
        {
            // check key is not nullish
            if (key == null || key == "")
            {
                var message = rnfewj.wpckcy(61606);
                IronSoftware.Logger.Log(message, ConsoleColor.Red);
                // Thrown before ValidateKey, so NormalizeKey and Split never receive a null key.
                throw new IronSoftware.Exceptions.LicensingException(message);
            }
            var validated = ValidateKey(key, product);
            // Splits the normalized key rather than the original, so segment positions ignore
            // whatever NormalizeKey strips or rewrites.
            string[] parts = validated.Split('-');
            this.licenseKey = key;
            this.product = product;
            this.productPart = parts[0];
            this.secondPart = parts[1];
            this.thirdPart = parts[2];
            // With the minimum 54 segments this takes indices 3 through 49 (Skip 3, Take 54 - 7 =
            // 47), leaving indices 50 to 53 for the four tail fields, so nothing overlaps. The
            // joined text, separators included, is reversed character by character, so both the
            // segment order and the characters inside each segment come out backwards.
            this.middleText = new string(
                string.Join(rnfewj.wpckcy(61582), parts
                    .Skip(3)
                    .Take(parts.Length - 7))
                .Reverse()
                .ToArray()
            );
            this.fourthFromLast = parts[parts.Length - 4];
            this.licenseTypePart = parts[parts.Length - 3];
            this.tierPart = parts[parts.Length - 2];
            this.datePart = parts[parts.Length - 1];
            // A bad date makes ParseDate throw, so construction fails instead of leaving a default
            // expiry.
            this.expiryDate = ParseDate(rthtxv);
        }

        /// <summary>
        /// Any exception from the constructor, including the licensing ones, is logged with its
        /// message and turned into null, so callers must check the result.
        /// </summary>
        public static rnfeql xppipv(string key, rnfefz product)
        {
            try
            {
                return new rnfeql(key, product);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(rnfewj.wpckcy(61586) + ex.Message + rnfewj.wpckcy(61648), ConsoleColor.Red);
            }
            return null;
        }

        /// <summary>
        /// Applies the rthtxy type test to a raw key. It returns false instead of throwing for
        /// null, empty or short keys, and it skips the product-prefix check.
        /// </summary>
        public static bool xppipw(string key)
        {
            if (key == null || key == "")
            {
                return false;
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            // Uses the same 54-segment minimum that ValidateKey enforces, which guarantees the
            // tail indices below exist.
            if (parts.Length < 54)
            {
                return false;
            }
            string typePart = parts[parts.Length - 3];
            return typePart.StartsWith(rvmhar, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool xppipx(string key)
        {
            if (key == null || key == "")
            {
                return false;
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
            {
                return false;
            }
            string tier = parts[parts.Length - 2];
            return rnfeqn.ubumze(tier, tierA, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// True only when the tier is none of tierA, tierB or tierC and the type starts with
        /// neither rvmhar nor rvmhat.
        /// </summary>
        public static bool xppipy(string key)
        {
            if (key == null || key == "")
            {
                return false;
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
            {
                return false;
            }
            string typePart = parts[parts.Length - 3];
            string tier = parts[parts.Length - 2];
            if (!rnfeqn.ubumze(tier, tierA, StringComparison.InvariantCultureIgnoreCase) &&
                !rnfeqn.ubumze(tier, tierB, StringComparison.InvariantCultureIgnoreCase) &&
                !rnfeqn.ubumze(tier, tierC, StringComparison.InvariantCultureIgnoreCase) &&
                !typePart.StartsWith(rvmhar, StringComparison.InvariantCultureIgnoreCase))
            {
                return !typePart.StartsWith(rvmhat, StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// True for an rvmhat type with any tier except tierC; any other type gives false.
        /// </summary>
        public static bool xppipz(string key)
        {
            if (key == null || key == "")
            {
                return false;
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
            {
                return false;
            }
            string typePart = parts[parts.Length - 3];
            string tier = parts[parts.Length - 2];
            if (typePart.StartsWith(rvmhat, StringComparison.InvariantCultureIgnoreCase))
                return !rnfeqn.ubumze(tier, tierC, StringComparison.InvariantCultureIgnoreCase);
            return false;
        }

        /// <summary>
        /// Maps type and tier to a label string. Branches are tried in the order rvmhat, rvmhar,
        /// rvmhas, so the first matching prefix decides, and a type matching none of them yields
        /// null, just as an invalid key does.
        /// </summary>
        public static string xppiqa(string key)
        {
            if (key == null || key == "")
            {
                return null;
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
            {
                return null;
            }
            string typePart = parts[parts.Length - 3];
            string tier = parts[parts.Length - 2];
            if (typePart.StartsWith(rvmhat, StringComparison.InvariantCultureIgnoreCase))
            {
                if (!rnfeqn.ubumze(tier, tierC, StringComparison.InvariantCultureIgnoreCase))
                {
                    return rnfewj.wpckcy(61652);
                }
                else
                {
                    return rnfewj.wpckcy(63271);
                }
            }
            else if (typePart.StartsWith(rvmhar, StringComparison.InvariantCultureIgnoreCase))
            {
                return rnfewj.wpckcy(63279);
            }
            else if (typePart.StartsWith(rvmhas, StringComparison.InvariantCultureIgnoreCase))
            {
                if (rnfeqn.ubumze(tier, tierA, StringComparison.InvariantCultureIgnoreCase))
                {
                    return rnfewj.wpckcy(63290);
                }
                else if (rnfeqn.ubumze(tier, tierB, StringComparison.InvariantCultureIgnoreCase))
                {
                    return rnfewj.wpckcy(63239);
                }
                else
                {
                    return rnfewj.wpckcy(63246);
                }
            }
            return null;
        }

        public static bool xppiqb(string key)
        {
            if (key == null || key == "")
            {
                return false;
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
            {
                return false;
            }
            string tier = parts[parts.Length - 2];
            return rnfeqn.ubumze(tier, tierC, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Unlike rthtyd, this parses the tier number whatever the type is; 0 means a null, empty
        /// or short key.
        /// </summary>
        public static int xppiqc(string key)
        {
            if (key == null || key == "")
                return 0;
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
                return 0;
            string tier = parts[parts.Length - 2];
            return ParseNumber(tier);
        }

        /// <summary>
        /// An empty nullable means only a missing or short key; a key with enough segments but an
        /// unparsable date makes ParseDate throw LicensingException instead.
        /// </summary>
        public static DateTime? xppiqd(string key)
        {
            if (key == null || key == "")
            {
                return new DateTime?();
            }
            key = NormalizeKey(key);
            string[] parts = key.Split('-');
            if (parts.Length < 54)
            {
                return new DateTime?();
            }
            string date = parts[parts.Length - 1];
            return ParseDate(date);
        }

        /// <summary>
        /// Returns -1 when the pattern does not match; otherwise it parses capture group 1 with
        /// invariant culture, and int.Parse throws if that text is not a valid Int32.
        /// </summary>
        static int ParseNumber(string text)
        {
            string pattern = rnfewj.wpckcy(63392);
            Match match = Regex.Match(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success)
            {
                return -1;
            }
            return int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Called by the constructor before any field is set; it reads no instance state and
        /// returns the normalized key that the constructor slices.
        /// </summary>
        string ValidateKey(string key, rnfefz product)
        {
            var originalKey = key;
            key = NormalizeKey(key);
            // With a product, the expected prefix comes from its lcdaxx name, uppercased, trimmed
            // and with one substring replaced; without a product, the key's own first segment is
            // used.
            string prefix = product != null ?
                product.lcdaxx.ToUpperInvariant().Trim().Replace(rnfewj.wpckcy(63404), rnfewj.wpckcy(63410)) :
                key.Split('-').First().ToUpperInvariant().Trim();
            // A key passes if it starts with the product prefix or with a second fixed string,
            // both compared ignoring case.
            if (!key.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase) &&
                !key.StartsWith(rnfewj.wpckcy(63408), StringComparison.InvariantCultureIgnoreCase)
                )
            {
                var message = rnfewj.wpckcy(63477);
                IronSoftware.Logger.Log(message, ConsoleColor.Red);
                throw new IronSoftware.Exceptions.LicensingException(message);
            }
            // Rejects short keys here so the fixed tail indices in the constructor stay in range.
            // The message carries the product name (empty for a null product) and the original,
            // un-normalized key.
            if (key.Split('-').Count() < 54)
            {
                IronSoftware.Logger.Log(rnfewj.wpckcy(63011), ConsoleColor.Red);
                throw new IronSoftware.Exceptions.LicensingException(
                    rnfewj.wpckcy(62987) +
                    (product != null ? product.lcdaxx : null) +
                    rnfewj.wpckcy(63084) +
                    originalKey +
                    rnfewj.wpckcy(63216)
                );
            }
            return key;
        }

        /// <summary>
        /// Runs a regex removal and then an rnfeqn.ubumzb substitution. Every parser here
        /// normalizes first, so segment counts and positions agree between the constructor and the
        /// static helpers.
        /// </summary>
        static string NormalizeKey(string key)
        {
            var result = Regex.Replace(key, rnfewj.wpckcy(62906), "");
            result = rnfeqn.ubumzb(result, rnfewj.wpckcy(62944), rnfewj.wpckcy(62950));
            return result;
        }

        /// <summary>
        /// Keeps the last three '^'-separated pieces in their original order. For example,
        /// "a^b^c^d" splits to [a,b,c,d], reversing gives [d,c,b,a], Take(3) gives [d,c,b], and
        /// reversing back gives [b,c,d]. Text with fewer than three pieces keeps all of them.
        /// </summary>
        static string JoinDateParts(string text)
        {
            return string.Join(rnfewj.wpckcy(62948),
                text
                    .Split('^')
                    .Reverse()
                    .Take(3)
                    .Reverse()
                    .ToArray()
                );
        }

        static DateTime ParseDate(string text)
        {

            try
            {
                var joined = JoinDateParts(text);
                // Parsing with invariant culture keeps the result independent of the machine's
                // culture settings.
                var date = DateTime.ParseExact(joined, rnfewj.wpckcy(62936), CultureInfo.InvariantCulture);
                return date;
            }
            catch (Exception ex)
            {
                var message = rnfewj.wpckcy(62500) + ex.Message + rnfewj.wpckcy(62518) + text + rnfewj.wpckcy(62493);
                IronSoftware.Logger.Log(message, ConsoleColor.Red);
                throw new IronSoftware.Exceptions.LicensingException(message);
            }
        }



    }
}
