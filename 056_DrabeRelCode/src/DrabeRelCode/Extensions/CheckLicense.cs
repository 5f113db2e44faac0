/*
 * Checks product keys against per-domain key tables and against the build time of the running
 * code. Each Validate method cleans the key and splits it on one separator into at least nine
 * fields. It then puts the domain's int array into the shared activeKeys field and checks an
 * expiry date, decoded through KeyEncoding, against licenseHelper.GetBuildTime, along with
 * version, date-tolerance and hash checks. The hash helpers read activeKeys, so they give
 * domain-specific results only after a Validate method has set it. ValidateLicense and
 * ValidateBranding also pass the reversed middle fields to a shycmc instance keyed from
 * decoderKeys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using System.Web.Configuration;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///  Validates license keys and branding messages.
    /// </summary>
    internal static partial class CheckLicense<TLicenseHelper> where TLicenseHelper : ILicenseHelper, new()
    {
        #region License Technology

        /// <summary>
        /// Decoder keys per licensed domain
        /// </summary>
        private static Dictionary<string, string> decoderKeys;

        /// <summary>
        /// Source of the build time that every expiry check compares against. Because this class is
        /// generic, each TLicenseHelper argument gets its own copy of this field and of the other
        /// static fields.
        /// </summary>
        private static ILicenseHelper licenseHelper;

        /// <summary>
        /// Int arrays keyed by the normalized domain, or by the first piece of the key in
        /// ValidateCommonKey and ValidateLiteKey. Indices 0, 1 and 3 feed the hash helpers, and
        /// index version % 4 feeds the signature input, so each array needs at least four entries
        /// for those paths.
        /// </summary>
        private static Dictionary<string, int[]> domainKeys;

        /// <summary>
        /// Holds the array of the domain most recently looked up and is set before any hash helper
        /// runs. A later call for another domain replaces it, so hash results depend on which
        /// validation ran last.
        /// </summary>
        private static int[] activeKeys;

        /// <summary>
        /// Maps a domain to an edition name by exact, case-sensitive comparison and returns a
        /// default for any other domain. Only the expired-key messages built in the catch blocks
        /// use it.
        /// </summary>
        private static string GetEditionName(string domain)
        {
            if (domain == shyhme.dpdmfv("", 62735))
            {
                return shyhme.dpdmfv("", 62181);
            }
            else if (domain == shyhme.dpdmfv("", 60719))
            {
                return shyhme.dpdmfv("", 58672);
            }
            else if (domain == shyhme.dpdmfv("", 58808))
            {
                return shyhme.dpdmfv("", 60097);
            }
            else if (domain == shyhme.dpdmfv("", 58963))
            {
                return shyhme.dpdmfv("", 58120);
            }
            else if (domain == shyhme.dpdmfv("", 59751))
            {
                return shyhme.dpdmfv("", 59045);
            }
            return shyhme.dpdmfv("", 62446);
        }

        /// <summary>
        /// Maps a domain to a display name by exact comparison. Unlike GetEditionName, an unknown
        /// domain comes back unchanged, so messages still name it.
        /// </summary>
        private static string GetLicenseName(string domain)
        {
            if (domain == shyhme.dpdmfv("", 59474))
            {
                return shyhme.dpdmfv("", 61944);
            }
            else if (domain == shyhme.dpdmfv("", 59229))
            {
                return shyhme.dpdmfv("", 58275);
            }
            else if (domain == shyhme.dpdmfv("", 63545))
            {
                return shyhme.dpdmfv("", 57873);
            }
            else if (domain == shyhme.dpdmfv("", 61732))
            {
                return shyhme.dpdmfv("", 59097);
            }
            else if (domain == shyhme.dpdmfv("", 57565))
            {
                return shyhme.dpdmfv("", 62018);
            }
            else if (domain == shyhme.dpdmfv("", 60061))
            {
                return shyhme.dpdmfv("", 59495);
            }
            else if (domain == shyhme.dpdmfv("", 62542))
            {
                return shyhme.dpdmfv("", 61850);
            }
            else if (domain == shyhme.dpdmfv("", 59028))
            {
                return shyhme.dpdmfv("", 60172);
            }

            return domain;
        }

        /// <summary>
        /// Returns the same value whatever domain is passed.
        /// </summary>
        private static string GetProductName(string domain)
        {
            return shyhme.dpdmfv("", 61888);
        }

        /// <summary>
        /// Maps a module string to a display name, with a default for unknown values.
        /// ValidateBranding passes the normalized domain here.
        /// </summary>
        private static string GetModuleName(string module)
        {
            if (module == shyhme.dpdmfv("", 62938))
                return shyhme.dpdmfv("", 61017);
            else if (module == shyhme.dpdmfv("", 63413))
                return shyhme.dpdmfv("", 59946);
            else if (module == shyhme.dpdmfv("", 57588))
                return shyhme.dpdmfv("", 60597);
            else if (module == shyhme.dpdmfv("", 63123))
                return shyhme.dpdmfv("", 58152);
            else if (module == shyhme.dpdmfv("", 63207))
                return shyhme.dpdmfv("", 61120);

            return shyhme.dpdmfv("", 61472);
        }

        /// <summary>
        /// gets the release date of a compiled project
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static DateTime GetBuildTime(System.Reflection.Assembly assembly)
        {
            // The result comes from the shared licenseHelper, the same source the Validate methods
            // compare expiry dates against.
            return licenseHelper.GetBuildTime();
        }

        /// <summary>
        /// extracts the valid until date from the build string
        /// </summary>
        /// <param name="buildString"></param>
        /// <returns></returns>
        public static DateTime? GetValidUntil(string buildString)
        {
            // Null or blank input yields null without attempting a parse.
            if (string.IsNullOrWhiteSpace(buildString))
                return null;

            DateTime? result;
            try
            {
                // Only the last field after this split is used. A string without the separator is
                // treated as a single field.
                string[] arrBuildString = buildString.Split((char)shyhmb.dpdmfl(37));

                string strBuildDateTime = arrBuildString[arrBuildString.Length - 1];

                // The last field is split again on a second separator and only its last three
                // pieces are rejoined and parsed. With pieces p1, p2, p3 and p4, the parsed text
                // is p2, p3 and p4 joined; with fewer than three pieces, all are kept.
                result = DateTime.ParseExact(String.Join(shyhme.dpdmfv("", 60212), strBuildDateTime.Split((char)shyhmb.dpdmfl(91)).Reverse().Take(3).Reverse().ToArray()), shyhme.dpdmfv("", 63330), CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any split, index or parse error becomes null, so a caller cannot tell a
                // malformed string from a blank one.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// licenses library.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="domain"></param>
        /// <param name="callingAssembly"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        internal static bool ValidateLicense(string key, string domain, System.Reflection.Assembly callingAssembly, out string message)
        {
            // message stays null on several failure paths, such as a blank key, a prefix mismatch,
            // a version mismatch or a date tolerance failure. Callers must therefore go by the
            // return value, not by whether message is set.
            message = null;

            // A blank key returns before domain is touched. Otherwise a null domain throws
            // NullReferenceException from ToUpperInvariant below.
            if (string.IsNullOrWhiteSpace(key))
            {
                shyfwq.vwudnu(shyhme.dpdmfv("", 60809), ConsoleColor.DarkYellow);
                return false;
            }

            // Characters matched by this pattern are removed before any comparison, so the prefix
            // and field checks see only the cleaned key.
            key = Regex.Replace(key, shyhme.dpdmfv("", 60105), "");

            // The domain is uppercased, trimmed and has one string replaced by another, and this
            // normalized form is used for the prefix test, the table lookups and the exact
            // comparison with fields[0].
            domain = domain.ToUpperInvariant().Trim().Replace(shyhme.dpdmfv("", 60716), shyhme.dpdmfv("", 62516));

            if (!key.StartsWith(domain))
            {
                shyfwq.vwudnu(shyhme.dpdmfv("", 59055), ConsoleColor.DarkYellow);
                return false;
            }

            // An unknown domain stops here with a message naming the normalized domain, before
            // activeKeys changes.
            if (!domainKeys.ContainsKey(domain))
            {
                shyfwq.vwudnu(shyhme.dpdmfv("", 58531), ConsoleColor.DarkYellow);
                message = shyhme.dpdmfv("", 60260) + domain;
                return false;
            }

            // This must run before any hash helper, because those helpers read activeKeys.
            activeKeys = domainKeys[domain];

            var parts = new string[8];

            // Swaps only the first occurrence, in the opposite direction to the domain
            // normalization above. Later occurrences in the key are left unchanged.
            key = ReplaceFirst(key, shyhme.dpdmfv("", 62516), shyhme.dpdmfv("", 60716));

            var fields = key.Split((char)shyhmb.dpdmfl(37));

            // Nine is the minimum for the layout below: three leading fields, at least two middle
            // fields and four trailing fields.
            if (fields.Count() < 9)
            {
                shyfwq.vwudnu(shyhme.dpdmfv("", 57568), ConsoleColor.DarkYellow);
                message = string.Concat(shyhme.dpdmfv("", 57387), GetLicenseName(domain), shyhme.dpdmfv("", 58419), key, shyhme.dpdmfv("", 58303));
                return false;
            }

            if (fields[0] != domain)
            {
                shyfwq.vwudnu(shyhme.dpdmfv("", 60188), ConsoleColor.DarkYellow);
                message = string.Concat(shyhme.dpdmfv("", 59092), GetLicenseName(domain), shyhme.dpdmfv("", 58322), key, shyhme.dpdmfv("", 59084));
                return false;
            }

            // parts[0] is the domain, [1] the key version and [2] taken as is. parts[3] rejoins
            // every middle field from index 3 up to Length - 5, and [4] to [7] are the last four
            // fields. With 10 fields, Skip(3).Take(3) joins fields 3, 4 and 5, and the trailing
            // parts come from fields 6 to 9.
            parts[0] = fields[0];
            parts[1] = fields[1];
            parts[2] = fields[2];
            parts[3] = string.Join(shyhme.dpdmfv("", 60716), fields.Skip(3).Take(fields.Length - 7));

            // The middle text is stored reversed character by character, so "abc" becomes "cba",
            // and the decoder receives the reversed text.
            var payload = string.Join("", parts[3].Reverse());
            parts[3] = payload;

            parts[4] = fields[fields.Length - 4];
            parts[5] = fields[fields.Length - 3];
            parts[6] = fields[fields.Length - 2];
            parts[7] = fields[fields.Length - 1];

            // A construction failure is logged and rethrown. It sits outside the main try, so it
            // reaches the caller, as does a KeyNotFoundException from the decoderKeys lookup on
            // the next line.
            shycmc decoder = null;
            try
            {
                decoder = new shycmc();
            }
            catch (Exception)
            {
                shyfwq.vwudnu(shyhme.dpdmfv("", 61391), ConsoleColor.DarkYellow);
                throw;
            }
            decoder.lgrxrq = decoderKeys[domain];

            try
            {
                shycmd decoded;
                try
                {
                    // Decoding errors are logged here and rethrown to the outer catch, which turns
                    // them into a false result.
                    decoded = decoder.ifisqs(payload, null, null);
                }
                catch (Exception ex)
                {
                    shyfwq.vwudnu(string.Concat(shyhme.dpdmfv("", 57480), ex.Message), ConsoleColor.DarkYellow);
                    throw;
                }

                // The decoded version must parse as an integer. A non-numeric value throws
                // FormatException, which the outer catch turns into false.
                var version = int.Parse(decoded.tmsvqb);
                var keyVersion = parts[1];
                var expiryField = parts[5];
                // The first character of the expiry field is a flag that enables the extra
                // issue-date checks, and the remaining characters hold the encoded expiry value.
                // An empty field throws at this index, and the outer catch handles it.
                var checkIssueDate = expiryField[0] == shyhmb.dpdmfl(187);

                double validDays;
                try
                {
                    // The decoded bytes are read as a double counting days from the epoch below.
                    // If fewer than eight bytes are decoded, BitConverter throws, and the error is
                    // logged and rethrown.
                    validDays = BitConverter.ToDouble(KeyEncoding.Decode(expiryField.Substring(1)), 0);
                }
                catch (Exception ex)
                {
                    shyfwq.vwudnu(string.Concat(shyhme.dpdmfv("", 61966), ex.Message), ConsoleColor.DarkYellow);
                    throw;
                }

                // DateTime.Parse uses the current culture, so the epoch text has to parse the same
                // way under every culture the code runs in.
                var epoch = DateTime.Parse(shyhme.dpdmfv("", 61922));
                // Fractional days carry through, so a value of 0.5 adds twelve hours to the epoch.
                var validUntil = epoch.AddDays(validDays);

                // The comparison uses the build time, not the current clock. A key stays valid for
                // a given build whenever that build runs, and fails for any build made after the
                // expiry.
                if (licenseHelper.GetBuildTime() > validUntil)
                {
                    message = string.Concat(GetLicenseName(domain), shyhme.dpdmfv("", 59569), key, shyhme.dpdmfv("", 58039), validUntil.ToString(shyhme.dpdmfv("", 57757)), shyhme.dpdmfv("", 60312), GetLicenseName(domain), shyhme.dpdmfv("", 58987), mqauio(domain), shyhme.dpdmfv("", 58483));
                    shyfwq.vwudnu(shyhme.dpdmfv("", 59354), ConsoleColor.DarkYellow);
                    return false;
                }

                // This is a suffix match: a key version ending in "12" passes for a decoded
                // version of 12, and also for 2.
                if (!keyVersion.EndsWith(version.ToString()))
                {
                    shyfwq.vwudnu(shyhme.dpdmfv("", 61443), ConsoleColor.DarkYellow);
                    return false;
                }

                // The issue date comes from the last three pieces of the final field, picked the
                // same way as in GetValidUntil. It is parsed with the format string used to print
                // validUntil in the expiry message.
                var issueDate = DateTime.ParseExact(String.Join(shyhme.dpdmfv("", 62516), parts[7].Split((char)shyhmb.dpdmfl(91)).Reverse().Take(3).Reverse().ToArray()), shyhme.dpdmfv("", 57757), CultureInfo.InvariantCulture);

                // Math.Abs makes the tolerance symmetric, so the issue date may fall up to
                // shyhmb.dpdmfo(4) days before or after validUntil.
                if (Math.Abs((issueDate - validUntil).TotalDays) > shyhmb.dpdmfo(4))
                {
                    shyfwq.vwudnu(shyhme.dpdmfv("", 63669), ConsoleColor.DarkYellow);
                    return false;
                }

                // These checks run only when the flag character is present. The decoded payload
                // must carry tmsvqe, that date must fall within the same tolerance of validUntil,
                // and the final field must contain a marker.
                if (checkIssueDate)
                {
                    if (!decoded.tmsvqe.HasValue)
                    {
                        shyfwq.vwudnu(shyhme.dpdmfv("", 59435), ConsoleColor.DarkYellow);
                        return false;
                    }

                    var daysdiff = (decoded.tmsvqe - validUntil).Value;

                    if (Math.Abs(daysdiff.TotalDays) > shyhmb.dpdmfo(4))
                    {
                        shyfwq.vwudnu(shyhme.dpdmfv("", 60385), ConsoleColor.DarkYellow);
                        return false;
                    }

                    if (!parts[7].Contains(shyhme.dpdmfv("", 59692)))
                    {
                        shyfwq.vwudnu(shyhme.dpdmfv("", 58783), ConsoleColor.DarkYellow);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception from the try lands here, including those rethrown by the inner
                // handlers. If the message contains a particular marker, a user message with the
                // issue date and edition is built; any other exception is only logged. Both paths
                // return false.
                if (ex.Message.Contains(shyhme.dpdmfv("", 58640)))
                {
                    string strIssueDate = String.Join(shyhme.dpdmfv("", 62516), parts[7].Split((char)shyhmb.dpdmfl(91)).Reverse().Take(3).Reverse().ToArray());

                    message = string.Concat(GetLicenseName(domain), shyhme.dpdmfv("", 59515), GetLicenseName(domain), shyhme.dpdmfv("", 63312), strIssueDate, shyhme.dpdmfv("", 58454), GetEditionName(domain), shyhme.dpdmfv("", 61213));
                    shyfwq.vwudnu(string.Concat(shyhme.dpdmfv("", 58220), ex.Message, shyhme.dpdmfv("", 62354)), ConsoleColor.DarkYellow);
                    return false;
                }

                shyfwq.vwudnu(string.Concat(shyhme.dpdmfv("", 59590), ex.Message, shyhme.dpdmfv("", 62354)), ConsoleColor.DarkYellow);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same key layout and checks as ValidateLicense, without console output but
        /// with a signature comparison. Only shyche exceptions are caught, so others, such as a
        /// FormatException from int.Parse or a short BitConverter input, reach the caller.
        /// </summary>
        internal static bool ValidateBranding(string key, string domain, System.Reflection.Assembly callingAssembly, out string message)
        {
            message = null;

            if (string.IsNullOrWhiteSpace(key)) return false;

            key = Regex.Replace(key, shyhme.dpdmfv("", 58204), "");

            domain = domain.ToUpperInvariant().Trim().Replace(shyhme.dpdmfv("", 59612), shyhme.dpdmfv("", 62239));

            if (!key.StartsWith(domain))
                return false;

            if (!domainKeys.ContainsKey(domain))
            {
                message = shyhme.dpdmfv("", 57724) + domain;
                return false;
            }

            activeKeys = domainKeys[domain];

            var parts = new string[8];

            key = ReplaceFirst(key, shyhme.dpdmfv("", 62239), shyhme.dpdmfv("", 59612));

            var fields = key.Split((char)shyhmb.dpdmfl(37));

            if (fields.Count() < 9)
            {
                message = string.Concat(shyhme.dpdmfv("", 60777), GetLicenseName(domain), shyhme.dpdmfv("", 61999), key, shyhme.dpdmfv("", 59915));
                return false;
            }

            if (fields[0] != domain)
            {
                message = string.Concat(shyhme.dpdmfv("", 61301), GetLicenseName(domain), shyhme.dpdmfv("", 61270), GetLicenseName(domain), shyhme.dpdmfv("", 61229), key, shyhme.dpdmfv("", 59836));
                return false;
            }

            parts[0] = fields[0];
            parts[1] = fields[1];
            parts[2] = fields[2];
            parts[3] = string.Join(shyhme.dpdmfv("", 59612), fields.Skip(3).Take(fields.Length - 7));

            var payload = string.Join("", parts[3].Reverse());
            parts[3] = payload;

            parts[4] = fields[fields.Length - 4];
            parts[5] = fields[fields.Length - 3];
            parts[6] = fields[fields.Length - 2];
            parts[7] = fields[fields.Length - 1];

            // Unlike in ValidateLicense, the decoder construction and the decoderKeys lookup
            // happen outside any try, so their exceptions reach the caller.
            var decoder = new shycmc();
            decoder.lgrxrq = decoderKeys[domain];

            try
            {
                var decoded = decoder.ifisqs(payload, null, null);

                var version = int.Parse(decoded.tmsvqb);
                var signature = decoded.tmsvqc;
                var keyVersion = parts[1];
                var keyHash = parts[6];
                var expiryField = parts[5];
                var checkIssueDate = expiryField[0] == shyhmb.dpdmfl(187);
                var validDays = BitConverter.ToDouble(KeyEncoding.Decode(expiryField.Substring(1)), 0);

                var epoch = DateTime.Parse(shyhme.dpdmfv("", 61664));
                var validUntil = epoch.AddDays(validDays);
                var buildTime = licenseHelper.GetBuildTime();

                if (buildTime > validUntil)
                {
                    // callingAssembly is touched only on this path, to put its version into the
                    // message. A null assembly therefore matters only once the build is past the
                    // expiry.
                    var assemblyVersion = callingAssembly.GetName().Version.ToString();

                    message = string.Format(shyhme.dpdmfv("", 61057), GetLicenseName(domain), validUntil.ToString(shyhme.dpdmfv("", 62759)), assemblyVersion, GetLicenseName(domain), buildTime, GetProductName(domain), GetModuleName(domain));
                    return false;
                }

                // The signature input joins the domain's array entry at version % 4 (version 6
                // uses index 2), the version, key version, hash field, raw expiry field and
                // formatted validUntil. A negative version gives a negative index, and the
                // resulting IndexOutOfRangeException is not caught here.
                var mkey = string.Concat(domainKeys[domain][version % 4].ToString(), shyhme.dpdmfv("", 62239), version.ToString(), shyhme.dpdmfv("", 62239), keyVersion, shyhme.dpdmfv("", 62239), keyHash, shyhme.dpdmfv("", 62239), expiryField, shyhme.dpdmfv("", 62239), validUntil.ToString(shyhme.dpdmfv("", 62759), CultureInfo.InvariantCulture));

                // The input is hashed twice, first with HashReversed and then with HashWithSalt,
                // and must equal tmsvqc from the decoded payload. On a mismatch the method returns
                // false and message stays null.
                if (HashWithSalt(HashReversed(mkey)) != signature)
                    return false;

                // Issue-date parsing and tolerance match ValidateLicense, but every failure
                // returns false without a message.
                var issueDate = DateTime.ParseExact(String.Join(shyhme.dpdmfv("", 62239), parts[7].Split((char)shyhmb.dpdmfl(91)).Reverse().Take(3).Reverse().ToArray()), shyhme.dpdmfv("", 62759), CultureInfo.InvariantCulture);

                if (Math.Abs((issueDate - validUntil).TotalDays) > shyhmb.dpdmfo(4))
                    return false;

                if (checkIssueDate)
                {
                    if (!decoded.tmsvqe.HasValue)
                        return false;

                    var daysdiff = (decoded.tmsvqe - validUntil).Value;

                    if (Math.Abs(daysdiff.TotalDays) > shyhmb.dpdmfo(4))
                        return false;

                    if (!parts[7].Contains(shyhme.dpdmfv("", 60453)))
                        return false;
                }
            }
            catch (shyche ex)
            {
                // Only shyche exceptions whose message contains the marker set a user message.
                // Every caught exception returns false.
                if (ex.Message.Contains(shyhme.dpdmfv("", 63239)))
                {
                    string strIssueDate = String.Join(shyhme.dpdmfv("", 62239), parts[7].Split((char)shyhmb.dpdmfl(91)).Reverse().Take(3).Reverse().ToArray());

                    message = string.Concat(shyhme.dpdmfv("", 60777), GetLicenseName(domain), shyhme.dpdmfv("", 62118), strIssueDate, shyhme.dpdmfv("", 61330), GetEditionName(domain), shyhme.dpdmfv("", 60696));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates a key without the decoder. The domain comes from the first piece of the key,
        /// the expiry is checked against the build time, a checksum covers the first seven fields,
        /// and a signature sits in field four.
        /// </summary>
        internal static bool ValidateCommonKey(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) return false;

            key = Regex.Replace(key, shyhme.dpdmfv("", 58394), "");

            string bDomain = "";
            try
            {
                // The lookup name is the text before the first occurrence of a second separator.
                // An unknown name throws KeyNotFoundException inside this try and becomes false.
                bDomain = key.Split((char)shyhmb.dpdmfl(91))[0];
                activeKeys = domainKeys[bDomain];
            }
            catch
            {
                return false;
            }

            var parts = new string[8];

            // After the first occurrence is swapped, the key splits into the same layout of nine
            // or more fields as ValidateLicense. The middle fields here are not reversed.
            var key_content = ReplaceFirst(key, shyhme.dpdmfv("", 58209), shyhme.dpdmfv("", 60703)).Split((char)shyhmb.dpdmfl(37));

            if (key_content.Count() < 9)
                return false;

            parts[0] = key_content[0];
            parts[1] = key_content[1];
            parts[2] = key_content[2];
            parts[3] = string.Join(shyhme.dpdmfv("", 60703), key_content.Skip(3).Take(key_content.Length - 7));
            parts[4] = key_content[key_content.Length - 4];
            parts[5] = key_content[key_content.Length - 3];
            parts[6] = key_content[key_content.Length - 2];
            parts[7] = key_content[key_content.Length - 1];

            var expiryField = parts[5];
            // Nothing here is wrapped in a try. An empty expiry field makes Substring(1) throw,
            // and a short or invalid encoding throws too, all reaching the caller.
            var validDays = BitConverter.ToDouble(KeyEncoding.Decode(expiryField.Substring(1)), 0);
            var epoch = DateTime.Parse(shyhme.dpdmfv("", 61991));
            var validUntil = epoch.AddDays(validDays);

            if (licenseHelper.GetBuildTime() > validUntil)
                return false;

            // The version is the pattern match within the last piece of the key version field.
            // When nothing matches, Match.Value is empty and int.Parse throws FormatException,
            // which is not caught.
            var version = int.Parse(Regex.Match(parts[1].Split((char)shyhmb.dpdmfl(91)).Last(), shyhme.dpdmfv("", 61432)).Value);

            // HashFields over the first seven parts must equal the first piece of the final field.
            // This check runs before parts[7] and parts[4] are rewritten, so it covers the fields
            // as received.
            if (HashFields(string.Join(shyhme.dpdmfv("", 60703), parts.Take(7))) != parts[7].Split((char)shyhmb.dpdmfl(91))[0])
                return false;

            // The final field loses its first piece, the checksum, and the remaining pieces are
            // rejoined with another string. The signature input below therefore excludes the
            // checksum.
            parts[7] = string.Join(shyhme.dpdmfv("", 58209), parts[7].Split((char)shyhmb.dpdmfl(91)).Skip(1).ToArray());

            // The signature is taken out of field four and replaced by a fixed string before
            // hashing, so it is not part of its own input.
            var signature = parts[4];
            parts[4] = shyhme.dpdmfv("", 58209);

            // The expected signature is HashReversed over all eight parts joined, followed by
            // HashToShortDecimal of the formatted version. HashToShortDecimal is seeded with
            // activeKeys[3], which ties the result to the domain.
            if (signature != HashReversed(string.Concat(string.Join(shyhme.dpdmfv("", 60703), parts), HashToShortDecimal(version.ToString(shyhme.dpdmfv("", 63185))))))
                return false;

            return true;
        }

        /// <summary>
        /// Parses the key and checks expiry, version and checksum exactly as ValidateCommonKey
        /// does, then compares field two instead of field four.
        /// </summary>
        internal static bool ValidateLiteKey(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) return false;

            key = Regex.Replace(key, shyhme.dpdmfv("", 59214), "");

            string bDomain = "";
            try
            {
                bDomain = key.Split((char)shyhmb.dpdmfl(91))[0];
                activeKeys = domainKeys[bDomain];
            }
            catch
            {
                return false;
            }

            var parts = new string[8];

            var key_content = ReplaceFirst(key, shyhme.dpdmfv("", 62894), shyhme.dpdmfv("", 60156)).Split((char)shyhmb.dpdmfl(37));

            if (key_content.Count() < 9)
                return false;

            parts[0] = key_content[0];
            parts[1] = key_content[1];
            parts[2] = key_content[2];
            parts[3] = string.Join(shyhme.dpdmfv("", 60156), key_content.Skip(3).Take(key_content.Length - 7));
            parts[4] = key_content[key_content.Length - 4];
            parts[5] = key_content[key_content.Length - 3];
            parts[6] = key_content[key_content.Length - 2];
            parts[7] = key_content[key_content.Length - 1];

            var expiryField = parts[5];
            var validDays = BitConverter.ToDouble(KeyEncoding.Decode(expiryField.Substring(1)), 0);
            var epoch = DateTime.Parse(shyhme.dpdmfv("", 58164));
            var validUntil = epoch.AddDays(validDays);

            if (licenseHelper.GetBuildTime() > validUntil)
                return false;

            var version = int.Parse(Regex.Match(parts[1].Split((char)shyhmb.dpdmfl(91)).Last(), shyhme.dpdmfv("", 61094)).Value);

            if (HashFields(string.Join(shyhme.dpdmfv("", 60156), parts.Take(7))) != parts[7].Split((char)shyhmb.dpdmfl(91))[0])
                return false;

            parts[7] = string.Join(shyhme.dpdmfv("", 62894), parts[7].Split((char)shyhmb.dpdmfl(91)).Skip(1).ToArray());

            var keyVersion = parts[1];
            var keyHash = parts[6];
            var signature = parts[2];

            // Field two is recomputed from the domain's entry at version % 4, the version, key
            // version, hash field, expiry field and validUntil, hashed once with HashReversed.
            parts[2] = HashReversed(string.Concat(domainKeys[bDomain][version % 4].ToString(), shyhme.dpdmfv("", 62894), version.ToString(), shyhme.dpdmfv("", 62894), keyVersion, shyhme.dpdmfv("", 62894), keyHash, shyhme.dpdmfv("", 62894), expiryField, shyhme.dpdmfv("", 62894), validUntil.ToString(shyhme.dpdmfv("", 60907))));

            if (parts[2] == signature)
                return false;

            return true;
        }

        /// <summary>
        /// This is a multiply-add hash over UTF-16 code units, wrapping modulo 2^64 in the default
        /// unchecked context, then XORed with activeKeys[1]. BitConverter.GetBytes follows the
        /// machine's byte order, so the encoded text depends on it. The result is the first six
        /// characters of the encoded hash followed by a suffix.
        /// </summary>
        private static string HashWithKey(string text)
        {
            ulong hash = (ulong)shyhmb.dpdmfm(108);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)shyhmb.dpdmfm(109);
            }
            return string.Concat(KeyEncoding.Encode(BitConverter.GetBytes(hash ^ (ulong)activeKeys[1]), false), shyhme.dpdmfv("", 61869)).Substring(0, 6);
        }

        /// <summary>
        /// Reads the text from its last character to its first and uses no activeKeys entry, so the
        /// result depends only on the text.
        /// </summary>
        private static string HashReversed(string text)
        {
            ulong hash = (ulong)shyhmb.dpdmfm(110);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[text.Length - 1 - i];
                hash *= (ulong)shyhmb.dpdmfm(111);
            }
            return string.Concat(KeyEncoding.Encode(BitConverter.GetBytes(hash), false), shyhme.dpdmfv("", 60908)).Substring(0, 6);
        }

        /// <summary>
        /// A decimal variant that formats the hash with a format string, appends a suffix and keeps
        /// the first ten characters.
        /// </summary>
        private static string HashToDecimal(string text)
        {
            ulong hash = (ulong)shyhmb.dpdmfm(112);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)shyhmb.dpdmfm(113);
            }
            return (hash.ToString(shyhme.dpdmfv("", 63663)) + shyhme.dpdmfv("", 58225)).Substring(0, 10);
        }

        /// <summary>
        /// Seeded with activeKeys[3] added to a base value, so equal text hashes differently per
        /// domain. The first eight characters are kept.
        /// </summary>
        private static string HashToShortDecimal(string text)
        {
            ulong hash = (ulong)(shyhmb.dpdmfm(114) + activeKeys[3]);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)shyhmb.dpdmfm(115);
            }
            return (hash.ToString(shyhme.dpdmfv("", 58349)) + shyhme.dpdmfv("", 58608)).Substring(0, 8);
        }

        /// <summary>
        /// Adds activeKeys[0] before each character, so the salt enters once per character. For a
        /// three-character text it is added three times.
        /// </summary>
        private static string HashWithSalt(string text)
        {
            ulong hash = (ulong)shyhmb.dpdmfm(116);
            for (int i = 0; i < text.Length; i++)
            {
                hash += (ulong)activeKeys[0];
                hash += text[i];
                hash *= (ulong)shyhmb.dpdmfm(117);
            }
            return string.Concat(KeyEncoding.Encode(BitConverter.GetBytes(hash), false), shyhme.dpdmfv("", 63609)).Substring(0, 6);
        }

        /// <summary>
        /// The seed combines activeKeys[3] and activeKeys[0], so the checksum changes when either
        /// entry changes.
        /// </summary>
        private static string HashFields(string text)
        {
            ulong hash = (ulong)(shyhmb.dpdmfm(114) + activeKeys[3] - activeKeys[0]);
            for (int i = 0; i < text.Length; i++)
            {
                hash += text[i];
                hash *= (ulong)shyhmb.dpdmfm(118);
            }
            return string.Concat(KeyEncoding.Encode(BitConverter.GetBytes(hash), false), shyhme.dpdmfv("", 59334)).Substring(0, 6);
        }

        private static int HashToInt(string text)
        {
            ulong hash = (ulong)shyhmb.dpdmfm(119);
            for (int i = 0; i < text.Length; i++)
            {
                // When the index is a multiple of activeKeys[1], it advances one extra step,
                // skipping that character. At i = 0 this always happens, so the last character of
                // the text is never read.
                i += i % activeKeys[1] == 0 ? 1 : 0;
                hash += text[text.Length - 1 - i];
                hash *= (ulong)shyhmb.dpdmfm(120);
            }
            // The cast keeps the low 32 bits of the hash before Math.Abs is applied.
            return Math.Abs((int)hash);
        }

        /// <summary>
        /// Replaces only the first occurrence, so ReplaceFirst("a-b-c", "-", "_") gives "a_b-c".
        /// Text without the search string comes back unchanged.
        /// </summary>
        private static string ReplaceFirst(string text, string search, string replacement)
        {
            var pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replacement + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// A plain split that keeps empty pieces, so "a--b" gives three pieces.
        /// </summary>
        internal static string[] SplitKey(string key, char separator = '-')
        {
            string unprocessed = key;
            return unprocessed.Split(separator);
        }

        /// <summary>
        /// Key text encoding
        /// </summary>
        internal static class KeyEncoding
        {
            /// <summary>
            /// alphabet maps a value to its character for Encode, and charValues maps each
            /// character back to its value for Decode.
            /// </summary>
            private static readonly char[] alphabet;

            /// <summary>
            /// ANDed with shifted accumulator values to keep the low bits that make up one
            /// character.
            /// </summary>
            private static readonly int mask;

            private static readonly int bitsPerChar;

            private static Dictionary<char, int> charValues;

            private const string separator = "-";

            /// <summary>
            /// Finds the lowest set bit by binary search, and zero returns 32. For value 8 (binary
            /// 1000), the shifts by 16, 8 and 4 all stay nonzero and the count drops from 31 to 3.
            /// The shift by 2 gives zero, and the final bit test subtracts 0, so the result is 3.
            /// </summary>
            private static Int32 CountTrailingZeros(Int32 value)
            {
                if (value == 0)
                {
                    return 32;
                }

                int count = 31;
                int shifted = value << 16;
                if (shifted != 0)
                {
                    count -= 16;
                    value = shifted;
                }
                shifted = value << 8;
                if (shifted != 0)
                {
                    count -= 8;
                    value = shifted;
                }
                shifted = value << 4;
                if (shifted != 0)
                {
                    count -= 4;
                    value = shifted;
                }
                shifted = value << 2;
                if (shifted != 0)
                {
                    count -= 2;
                    value = shifted;
                }

                return count - (int)((uint)(value << 1) >> 31);
            }

            /// <summary>
            /// Decodes key text to bytes
            /// </summary>
            /// <param name="text">Text to be decoded</param>
            /// <returns></returns>
            internal static byte[] Decode(string text)
            {
                // Spaces at the ends, one fixed string and anything the pattern matches are
                // removed, and the rest is uppercased, so the lookup sees only alphabet
                // characters.
                text = text.Trim().Replace(shyhme.dpdmfv("", 59091), "");
                text = Regex.Replace(text, shyhme.dpdmfv("", 60629), "");
                text = text.ToUpper();

                if (text.Length == 0)
                {
                    return new byte[0];
                }

                // The output holds only whole bytes. With 5 bits per character, 13 characters give
                // 65 bits, so 8 bytes, and the leftover bit is dropped.
                Byte[] bytes = new byte[text.Length * bitsPerChar / 8];
                int accumulator = 0;
                int byteCount = 0;
                int bitCount = 0;
                char[] lookup = text.ToCharArray();
                for (int i = 0; i < lookup.Length; i++)
                {
                    char value = lookup[i];
                    if (!charValues.ContainsKey(value))
                    {
                        // Any character outside the alphabet stops decoding with an exception
                        // instead of returning partial bytes.
                        throw new InvalidKeyEncodingException(string.Concat(shyhme.dpdmfv("", 59728), value.ToString()));
                    }
                    // Each character's bits are appended at the low end. Once eight or more bits
                    // are waiting, the top eight are written out.
                    accumulator = (accumulator << bitsPerChar);
                    accumulator |= charValues[value] & mask;
                    bitCount += bitsPerChar;
                    if (bitCount >= 8)
                    {
                        bytes[byteCount++] = (byte)(accumulator >> (bitCount - 8));
                        bitCount -= 8;
                    }
                }

                return bytes;
            }

            /// <summary>
            /// Encodes bytes to key text
            /// </summary>
            /// <param name="value"></param>
            /// <param name="padOutput"></param>
            /// <returns></returns>
            internal static string Encode(Byte[] value, bool padOutput = false)
            {
                if (value.Length == 0)
                {
                    return "";
                }

                // Inputs at or above this length are rejected before encoding.
                if (value.Length >= shyhmb.dpdmfl(1577))
                {
                    throw new ArgumentOutOfRangeException(shyhme.dpdmfv("", 62023));
                }

                // The capacity is the bit count divided by bitsPerChar, rounded up.
                StringBuilder stringBuilder = new StringBuilder((value.Length * 8 + bitsPerChar - 1) / bitsPerChar);
                int accumulator = value[0];
                int inIndex = 1;
                int bitCount = 8;

                // Bits are taken from the high end of the accumulator, and the loop continues
                // while bits remain or input bytes are left.
                while (bitCount > 0 || inIndex < value.Length)
                {
                    if (bitCount < bitsPerChar)
                    {
                        if (inIndex < value.Length)
                        {
                            accumulator = (accumulator << 8);
                            accumulator |= value[inIndex++] & 0xff;
                            bitCount += 8;
                        }
                        else
                        {
                            // On the last partial group, zero bits are shifted in on the right.
                            // With 5 bits per character, one byte gives two characters, the second
                            // holding three data bits and two zero bits.
                            var padBits = bitsPerChar - bitCount;
                            accumulator = (accumulator << padBits);
                            bitCount += padBits;
                        }
                    }

                    int index = mask & (accumulator >> (bitCount - bitsPerChar));
                    bitCount -= bitsPerChar;
                    stringBuilder.Append(alphabet[index]);
                }

                if (padOutput)
                {
                    // When the length is already a multiple of eight, this yields 8, and the 8
                    // case appends nothing. A length of 13 gets 3 padding characters, reaching 16.
                    int paddingRequired = 8 - (stringBuilder.Length % 8);
                    if (paddingRequired > 0)
                    {
                        stringBuilder.Append(new string((char)shyhmb.dpdmfl(94), paddingRequired == 8 ? 0 : paddingRequired));
                    }
                }
                return stringBuilder.ToString();
            }

            /// <summary>
            /// Derives directly from Exception, so ValidateBranding's catch of shyche does not
            /// handle it, while ValidateLicense's catch of Exception does.
            /// </summary>
            private class InvalidKeyEncodingException : Exception
            {
                internal InvalidKeyEncodingException(string message) : base(message) { }
            }
        }
        #endregion
    }
}
