/*
 * Parses license key strings and answers questions about them. The constructor rejects null or
 * empty keys, lets ValidateKey normalize the key and check its prefix and segment count, and
 * splits it into leading segments, a reversed joined middle, and trailing type, options and date
 * segments. The date is parsed at once, so any failure stops construction. Instance properties
 * test the type segment by prefix and the options segment for static markers. The static tfwip
 * methods repeat the normalize, split and count steps on a raw key and return false, null or a
 * default number instead of throwing; tfwipu is the exception, since it lets a bad date throw.
 */
using IronSoftware;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware.Exceptions;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions {
    internal class dobufs
    {
        public dobufs(string key, dobtvg info)
        {
            // Only null and "" are caught here; a whitespace-only key passes on to ValidateKey.
            if (key == null || key == "") {
                    string message = dobulm.cqlxam(62470);
                    Logger.Log(message, ConsoleColor.DarkYellow);
                    throw new LicensingException(message);
            }

            // Segments come from the normalized key, but keyText below keeps the raw key as passed
            // in.
            string normalizedKey = ValidateKey(key, info);
            string[] parts = normalizedKey.Split((char) dobuln.cqlxap(72));
            keyText = key;
            productInfo = info;
            firstSegment = parts[dobuln.cqlxap(1)];
            secondSegment = parts[dobuln.cqlxap(0)];
            thirdSegment = parts[dobuln.cqlxap(2)];
            // Skips the leading segments, takes parts.Length minus a fixed count of the middle
            // ones, joins them with a dobulm separator and reverses the characters of the whole
            // string.
            reversedBody = new string(string.Join(dobulm.cqlxam(62582), parts.Skip(dobuln.cqlxap(4)).Take(parts.Length - dobuln.cqlxap(45))).Reverse().ToArray());
            extraSegment = parts[parts.Length - dobuln.cqlxap(3)];
            licenseType = parts[parts.Length - dobuln.cqlxap(4)];
            licenseOptions = parts[parts.Length - dobuln.cqlxap(2)];
            dateSegment = parts[parts.Length - dobuln.cqlxap(0)];
            // Uses hcqgru, which reads dateSegment, so dateSegment must be assigned first. A bad
            // date throws LicensingException out of the constructor, so no instance exists with an
            // unparsed date.
            expiryDate = ParseDate(hcqgru);
        }

        public string hcqgrl
        {
            get
            {
                return keyText;
            }
        }

        public dobtvg hcqgrm
        {
            get
            {
                return productInfo;
            }
        }

        public string hcqgrn
        {
            get
            {
                return firstSegment;
            }
        }

        public string hcqgro
        {
            get
            {
                return secondSegment;
            }
        }

        public string hcqgrp
        {
            get
            {
                return thirdSegment;
            }
        }

        public string hcqgrq
        {
            get
            {
                return reversedBody;
            }
        }

        public string hcqgrr
        {
            get
            {
                return extraSegment;
            }
        }

        public string hcqgrs
        {
            get
            {
                return licenseType;
            }
        }

        public string hcqgrt
        {
            get
            {
                return licenseOptions;
            }
        }

        public string hcqgru
        {
            get
            {
                return dateSegment;
            }
        }

        public DateTime hcqgrv
        {
            get
            {
                return expiryDate;
            }
        }

        /// <summary>
        /// Case-insensitive prefix test of the type segment against yuauyk; the next two do the
        /// same for yuauyi and yuauyj.
        /// </summary>
        public bool hcqgrw
        {
            get
            {
                return hcqgrs.StartsWith(yuauyk, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool hcqgrx
        {
            get
            {
                return hcqgrs.StartsWith(yuauyi, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool hcqgry
        {
            get
            {
                return hcqgrs.StartsWith(yuauyj, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Tests whether the options segment contains the first marker through dobufu.mgxoiv; the
        /// next two test the second and third markers.
        /// </summary>
        public bool hcqgrz
        {
            get
            {
                return dobufu.mgxoiv(hcqgrt, firstOptionMarker, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool hcqgsa
        {
            get
            {
                return dobufu.mgxoiv(hcqgrt, secondOptionMarker, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool hcqgsb
        {
            get
            {
                return dobufu.mgxoiv(hcqgrt, thirdOptionMarker, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// A number is only read for yuauyi-type keys; ExtractNumber gives -1 when the pattern does
        /// not match, and other types get dobuln.cqlxap(1).
        /// </summary>
        public int hcqgsc
        {
            get
            {
                if (hcqgrx)
                        return ExtractNumber(hcqgrt);
                return dobuln.cqlxap(1);
            }
        }

        /// <summary>
        /// True for yuauyk or yuauyi types; for any other type, true only when the first marker is
        /// absent.
        /// </summary>
        public bool hcqgsd
        {
            get
            {
                if (!hcqgrw && !hcqgrx)
                        return !hcqgrz;
                return true;
            }
        }

        /// <summary>
        /// True for yuauyk or yuauyi types; for any other type, true only when both the first and
        /// second markers are absent.
        /// </summary>
        public bool hcqgse
        {
            get
            {
                if (!hcqgrw && !hcqgrx) {
                        if (!hcqgrz)
                                return !hcqgsa;
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// True when the first marker is present; without it, true only when the type matches
        /// neither yuauyk nor yuauyi.
        /// </summary>
        public bool hcqgsf
        {
            get
            {
                if (!hcqgrz) {
                        if (!hcqgrw)
                                return !hcqgrx;
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// True only when the type matches neither yuauyk nor yuauyi and both the first and second
        /// markers are absent.
        /// </summary>
        public bool hcqgsg
        {
            get
            {
                if (!hcqgrw && !hcqgrx && !hcqgrz)
                        return !hcqgsa;
                return false;
            }
        }

        /// <summary>
        /// Any exception, including LicensingException from validation or date parsing, is logged
        /// with its message and turned into null, so callers must check for null.
        /// </summary>
        public static dobufs tfwipn(string key, dobtvg info)
        {
            try {
                    return new dobufs(key, info);
            } catch (Exception error) {
                    Logger.Log(dobulm.cqlxam(62552) + error.Message + dobulm.cqlxam(62699), ConsoleColor.DarkYellow);
                    return null;
            }
        }

        /// <summary>
        /// These static checks skip ValidateKey's prefix test and do not parse the date; they only
        /// need enough segments, so they can accept keys the constructor rejects.
        /// </summary>
        public static bool tfwipo(string key)
        {
            if (key == null || key == "")
                    return false;
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return false;
            string type = parts[parts.Length - dobuln.cqlxap(4)];
            return type.StartsWith(yuauyi, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool tfwipp(string key)
        {
            if (key == null || key == "")
                    return false;
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return false;
            string options = parts[parts.Length - dobuln.cqlxap(2)];
            return dobufu.mgxoiv(options, firstOptionMarker, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// True only when none of the three markers appears and the type matches neither yuauyi nor
        /// yuauyk.
        /// </summary>
        public static bool tfwipq(string key)
        {
            if (key == null || key == "")
                    return false;
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return false;
            string type = parts[parts.Length - dobuln.cqlxap(4)];
            string options = parts[parts.Length - dobuln.cqlxap(2)];
            if (dobufu.mgxoiv(options, firstOptionMarker, StringComparison.InvariantCultureIgnoreCase) || dobufu.mgxoiv(options, secondOptionMarker, StringComparison.InvariantCultureIgnoreCase) || dobufu.mgxoiv(options, thirdOptionMarker, StringComparison.InvariantCultureIgnoreCase) || type.StartsWith(yuauyi, StringComparison.InvariantCultureIgnoreCase) || type.StartsWith(yuauyk, StringComparison.InvariantCultureIgnoreCase))
                    return false;
            return true;
        }

        /// <summary>
        /// Chooses a dobulm string by type and then by options. For yuauyj, the first marker wins
        /// if both it and the second are present, and any other type gives null.
        /// </summary>
        public static string tfwipr(string key)
        {
            if (key == null || key == "")
                    return null;
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return null;
            string type = parts[parts.Length - dobuln.cqlxap(4)];
            string options = parts[parts.Length - dobuln.cqlxap(2)];
            if (type.StartsWith(yuauyk, StringComparison.InvariantCultureIgnoreCase)) {
                    if (!dobufu.mgxoiv(options, thirdOptionMarker, StringComparison.InvariantCultureIgnoreCase))
                            return dobulm.cqlxam(62701);
                    else
                            return dobulm.cqlxam(62718);
            }

            else if (type.StartsWith(yuauyi, StringComparison.InvariantCultureIgnoreCase))
                    return dobulm.cqlxam(62662);
            else if (type.StartsWith(yuauyj, StringComparison.InvariantCultureIgnoreCase)) {
                    if (dobufu.mgxoiv(options, firstOptionMarker, StringComparison.InvariantCultureIgnoreCase))
                            return dobulm.cqlxam(62677);
                    else if (dobufu.mgxoiv(options, secondOptionMarker, StringComparison.InvariantCultureIgnoreCase))
                            return dobulm.cqlxam(62686);
                    else
                            return dobulm.cqlxam(63293);
            }

            return null;
        }

        public static bool tfwips(string key)
        {
            if (key == null || key == "")
                    return false;
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return false;
            string options = parts[parts.Length - dobuln.cqlxap(2)];
            return dobufu.mgxoiv(options, thirdOptionMarker, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Unlike hcqgsc, reads the number whatever the type is; it returns -1 on no match and
        /// dobuln.cqlxap(1) for empty or short keys.
        /// </summary>
        public static int tfwipt(string key)
        {
            if (key == null || key == "")
                    return dobuln.cqlxap(1);
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return dobuln.cqlxap(1);
            string options = parts[parts.Length - dobuln.cqlxap(2)];
            return ExtractNumber(options);
        }

        /// <summary>
        /// Returns null only for empty or short keys; ParseDate's LicensingException for a bad date
        /// is not caught here.
        /// </summary>
        public static DateTime? tfwipu(string key)
        {
            if (key == null || key == "")
                    return null;
            key = NormalizeKey(key);
            string[] parts = key.Split((char) dobuln.cqlxap(72));
            if (parts.Length < dobuln.cqlxap(67))
                    return null;
            string dateText = parts[parts.Length - dobuln.cqlxap(0)];
            return ParseDate(dateText);
        }

        /// <summary>
        /// Parses the first capture group of a dobulm pattern; int.Parse throws when the captured
        /// text is not a valid int, for example a value beyond int.MaxValue.
        /// </summary>
        private static int ExtractNumber(string text)
        {
            string pattern = dobulm.cqlxam(63320);
            var match = Regex.Match(text, pattern, RegexOptions.CultureInvariant);
            if (!match.Success)
                    return -1;
            return int.Parse(match.Groups[dobuln.cqlxap(0)].Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// With info present, the required prefix is info's product name upper-cased, trimmed and
        /// given one replacement. With null info it is the key's own first segment, so the test
        /// compares the key with itself. A second dobulm prefix is always accepted too.
        /// </summary>
        private string ValidateKey(string key, dobtvg info)
        {
            string originalKey = key;
            key = NormalizeKey(key);
            string prefix = ((info == null) ? key.Split((char) dobuln.cqlxap(72)).First().ToUpperInvariant().Trim() : info.rvwqxo.ToUpperInvariant().Trim().Replace(dobulm.cqlxam(63396), dobulm.cqlxam(63446)));
            if (!key.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase) && !key.StartsWith(dobulm.cqlxam(63017), StringComparison.InvariantCultureIgnoreCase)) {
                    string message = dobulm.cqlxam(62982);
                    Logger.Log(message, ConsoleColor.DarkYellow);
                    throw new LicensingException(message);
            }

            string[] parts = key.Split((char) dobuln.cqlxap(72));
            // Too few segments is logged and thrown, with the product name and the raw key placed
            // in the exception message.
            if (parts.Count() < dobuln.cqlxap(67)) {
                    Logger.Log(dobulm.cqlxam(63041), ConsoleColor.DarkYellow);
                    throw new LicensingException(dobulm.cqlxam(63107) + (info == null ? null : info.rvwqxo) + dobulm.cqlxam(63132) + originalKey + dobulm.cqlxam(63197));
            }

            return key;
        }

        /// <summary>
        /// Removes regex matches and then applies one dobufu.mgxois replacement. The constructor
        /// and every static query use it, so all of them split the same normalized text.
        /// </summary>
        private static string NormalizeKey(string key)
        {
            string result = Regex.Replace(key, dobulm.cqlxam(61941), "");
            result = dobufu.mgxois(result, dobulm.cqlxam(61501), dobulm.cqlxam(61452));
            return result;
        }

        /// <summary>
        /// Splits on a fixed character, keeps the last few pieces in their original order and
        /// rejoins them with a dobulm separator.
        /// </summary>
        private static string ExtractDateText(string text)
        {
            string separator = dobulm.cqlxam(61541);
            string[] parts = text.Split((char) dobuln.cqlxap(96));
            return string.Join(separator, parts.Reverse().Take(dobuln.cqlxap(4)).Reverse().ToArray());
        }

        /// <summary>
        /// Needs an exact match to a dobulm format under invariant culture; any failure is wrapped
        /// into a LicensingException that includes the raw text.
        /// </summary>
        private static DateTime ParseDate(string text)
        {
            try {
                    string dateText = ExtractDateText(text);
                    DateTime parsed = DateTime.ParseExact(dateText, dobulm.cqlxam(61511), CultureInfo.InvariantCulture);
                    return parsed;
            } catch (Exception error) {
                    string message = dobulm.cqlxam(61583) + error.Message + dobulm.cqlxam(61679) + text + dobulm.cqlxam(62244);
                    Logger.Log(message, ConsoleColor.DarkYellow);
                    throw new LicensingException(message);
            }
        }

        private readonly string keyText;
        private readonly dobtvg productInfo;
        private readonly string firstSegment;
        private readonly string secondSegment;
        private readonly string thirdSegment;
        private readonly string reversedBody;
        private readonly string extraSegment;
        private readonly string licenseType;
        private readonly string licenseOptions;
        private readonly string dateSegment;
        private readonly DateTime expiryDate;

        /// <summary>
        /// Option markers are matched by containment in the options segment, while the public yuauy
        /// strings are matched as prefixes of the type segment.
        /// </summary>
        private static readonly string firstOptionMarker = dobulm.cqlxam(62269);
        private static readonly string secondOptionMarker = dobulm.cqlxam(62230);
        private static readonly string thirdOptionMarker = dobulm.cqlxam(62308);
        public static readonly string yuauyi = dobulm.cqlxam(62316);
        public static readonly string yuauyj = dobulm.cqlxam(62326);
        public static readonly string yuauyk = dobulm.cqlxam(62275);
    }
}
