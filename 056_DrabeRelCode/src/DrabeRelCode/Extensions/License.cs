/*
 * Validates product license keys by splitting each key into eight pieces, checking a signed serial
 * through SerialManager and recomputing hash checksums from the remaining pieces. ValidateA and
 * ValidateB check the serial against the product's public key from Serials, turn a Base32-encoded
 * day count into an expiration date and compare it with the build time from suiteBuildInfo.
 * DeepCheckA and DeepCheckB check the same key layout using only the hash helpers in this class.
 * Every entry point stores the product's KeyParameters row in keyP before any hash helper runs,
 * because those helpers read it. The nested Base32 class encodes and decodes the hash pieces, and
 * the name-mapping methods only shape messages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Torsavex.Licensing;
using IronSoftware;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Generic over a build-info type, but every check reads build time from the shared
    /// suiteBuildInfo field. All state is static, so one set of fields serves every caller of a
    /// given TBuildInfo.
    /// </summary>
    internal static class License<TBuildInfo> where TBuildInfo : BuildInfo, new()
    {
        /// <summary>
        /// Public keys for SerialManager, keyed by the normalized upper-case product code.
        /// ValidateA and ValidateB index it directly, so the product must have an entry before they
        /// run.
        /// </summary>
        private static Dictionary<string, string> Serials;
        /// <summary>
        /// Source of the library build time that every expiry check and GetBuildTime compare
        /// against or return.
        /// </summary>
        private static BuildInfo suiteBuildInfo;
        /// <summary>
        /// Per-product integer parameters. Index 0 and 3 seed the hash helpers, and an index of id
        /// or version modulo 4 picks one value for the signature strings.
        /// </summary>
        private static Dictionary<string, int[]> KeyParameters;
        /// <summary>
        /// Row of KeyParameters for the product most recently looked up. It is overwritten by each
        /// validate or deep-check call and read by GetHashForFeatureFlags, HashWithKeyOffset and
        /// EncryptWithSaltSpecifierA, so those helpers must run only after that assignment.
        /// </summary>
        private static int[] keyP;

        /// <summary>
        /// Maps a product code to the license type named in upgrade messages. An unrecognized code
        /// falls to the default branch.
        /// </summary>
        private static string GetLicenseTypeName(string product)
        {
            switch (product)
            {
                case "DRABERELCODE":
                    return "DRABERELCODEIRONOCR";
                case "IRONOCR":
                    return "IRONOCRDRABERELCODE";
                case "IRONPDF":
                    return "IRONOCRIRONPDF";
                case "IRONXL":
                    return "IRONSUITE";
                case "BARCODEOCR":
                    return "BARCODEOCR";
                default:
                    return "IRONOCR";
            }
        }

        /// <summary>
        /// Maps a product code to the family name used in the renewal text of the expiry message,
        /// with a default for any other code.
        /// </summary>
        private static string GetProductFamilyName(string product)
        {
            switch (product)
            {
                case "DRABERELCODE":
                    return "DrabeRelcode";
                case "IRONOCR":
                    return "IronOCR";
                case "IRONPDF":
                    return "IronPDF";
                case "IRONXL":
                    return "IronXL";
                case "BARCODEOCR":
                    return "DrabeRelcode and IronOCR";
                default:
                    return "Iron Suite";
            }
        }

        /// <summary>
        /// Returns a display name for messages, echoing the input unchanged for any code not
        /// listed.
        /// </summary>
        private static string GetProductName(string product)
        {
            switch (product)
            {
                case "DRABERELCODE":
                    return "DrabeRelcode";
                case "IRONOCR":
                    return "IronOCR";
                case "IRONPDF":
                    return "IronPDF";
                case "IRONXL":
                    return "IronXL";
                case "DRABERELCODEIRONOCR":
                    return "DrabeRelcode + IronOCR";
                case "IRONOCRDRABERELCODE":
                    return "IRONOCR";
                case "IRONOCRIRONPDF":
                    return "IronOCR + IronPDF";
                case "BARCODEOCR":
                    return "DrabeRelcode OCR";
                default:
                    return product;
            }
        }

        /// <summary>
        /// Returns the same constant whatever product is passed. Its value is printed as the
        /// License ID field of ValidateB's expiry message.
        /// </summary>
        private static string GetTypeSpecificKey(string product)
        {
            return "BARCODEOCR";
        }

        /// <summary>
        /// Maps a product code to an edition label for ValidateB's expiry message. Any code not
        /// matched by the checks falls through to "Suite".
        /// </summary>
        private static string GetEditionName(string product)
        {
            if (product == "DRABERELCODE")
            {
                return "Barcode";
            }
            if (product == "IRONOCR")
            {
                return "OCR";
            }
            if (product == "IRONPDF")
            {
                return "PDF";
            }
            if (product == "IRONXL")
            {
                return "Excel";
            }
            if (product == "DRABERELCODEIRONOCR")
            {
                return "Barcode and OCR";
            }
            return "Suite";
        }

        /// <summary>
        /// The result comes from the shared suiteBuildInfo, not from the assembly passed in.
        /// </summary>
        public static DateTime GetBuildTime(Assembly assembly)
        {
            return suiteBuildInfo.GetBuildTime();
        }

        /// <summary>
        /// Reads a timestamp from the last '-' segment of a version string, or returns null when
        /// the string is blank or parsing fails.
        /// </summary>
        public static DateTime? ExtractBuildTime(string version)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                return null;
            }

            try
            {
                // Only the segment after the final '-' matters. A string with no '-' uses the
                // whole string.
                string[] ary = version.Split(new[] { '-' });
                string[] ary2 = new string[8];
                ary2[7] = ary[ary.Length - 1];
                // Keeps the last three '_' fields in their original order and joins them with no
                // separator. For example, "x-a_200101_1200_00" gives "200101" + "1200" + "00" =
                // "200101120000", which parses as yyMMddHHmmss.
                string str = string.Join("", ary2[7].Split(new[] { '_' }).Reverse().Take(3).Reverse().ToArray());
                return DateTime.ParseExact(str, "yyMMddHHmmss", CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failure, such as fewer digits than the format needs or a non-numeric field,
                // becomes null instead of an exception.
                return null;
            }
        }

        /// <summary>
        /// Validates a License Key for the given <see cref="Assembly"/> and <paramref name="Product"/> name.
        /// </summary>
        /// <param name="Key">The License key to test</param>
        /// <param name="Product">The Product name to tests. Example "IRONPDF", "IRONOCR", "IRONXL", or "IRONOCRIRONPDF"</param>
        /// <param name="AssemblyBeingLicensed">The .NET assembly having a license key applied</param>
        /// <param name="Message">An error message, or null</param>
        /// <returns>An indication of success</returns>
        internal static bool ValidateA(string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            // Message stays null on several failure paths, which only log, so a false result does
            // not guarantee a message.
            Message = null;
            if (string.IsNullOrWhiteSpace(Key))
            {
                Logger.Log("License key is null or empty.", ConsoleColor.DarkYellow);
                return false;
            }
            // Removes tabs and line breaks that pasting can add. Spaces are kept and will make the
            // prefix or split checks fail.
            Key = Regex.Replace(Key, @"\t|\n|\r", "");
            // Normalizes the product code to upper case with '-' turned into '_', so the key must
            // begin with that exact form.
            Product = Product.ToUpperInvariant().Trim().Replace("-", "_");
            if (!Key.StartsWith(Product))
            {
                Logger.Log("License Key does not match product", ConsoleColor.DarkYellow);
                return false;
            }
            if (!KeyParameters.ContainsKey(Product))
            {
                Logger.Log("Sorry, your license key does not exist for this library", ConsoleColor.DarkYellow);
                Message = "Sorry, your license key does not exist for this library. Product: " + Product;
                return false;
            }
            keyP = KeyParameters[Product];
            var licensePieces = new string[8];

            // Turns the first '_' into '-' so the product prefix becomes the first dash-separated
            // piece. For example, "P_abc-…" splits as "P", "abc", ….
            Key = ReplaceFirst(Key, "_", "-");

            var keysplit = Key.Split(new[] { '-' });

            // At least nine dash pieces are needed, because the first three and last four are
            // fixed and the serial in the middle takes the remaining two or more.
            if (keysplit.Count() < 9)
            {
                Logger.Log("License Key is invalid", ConsoleColor.DarkYellow);
                Message = "Sorry, your license key is too short(" + GetProductName(Product) + ", " + Key + "). Please check the key provided matches exactly from your receipt";
                return false;
            }
            if (keysplit[0] != Product)
            {
                Logger.Log("License Key is invalid", ConsoleColor.DarkYellow);
                Message = "Sorry, your license key is invalid(" + GetProductName(Product) + ", " + Key + "). Please check the key provided matches exactly from your receipt";
                return false;
            }

            // Pieces 0 to 2 come from the front and 4 to 7 from the back. Piece 3 rejoins the
            // middle with '-', so the serial may itself contain dashes. With 9 parts, Take(9 - 7)
            // gives indices 3 and 4, and piece 4 starts at index 5.
            licensePieces[0] = keysplit[0];
            licensePieces[1] = keysplit[1];
            licensePieces[2] = keysplit[2];
            licensePieces[3] = string.Join("-", keysplit.Skip(3).Take(keysplit.Length - 7));
            licensePieces[4] = keysplit[keysplit.Length - 4];
            licensePieces[5] = keysplit[keysplit.Length - 3];
            licensePieces[6] = keysplit[keysplit.Length - 2];
            licensePieces[7] = keysplit[keysplit.Length - 1];
            // The serial is stored in the key with its characters reversed, so it is turned back
            // before SerialManager sees it.
            var serial = string.Join("", licensePieces[3].Reverse());
            licensePieces[3] = serial;

            SerialManager s = null;
            try
            {
                // Construction failures are logged and rethrown to the caller rather than turned
                // into a false result.
                s = new SerialManager();
            }
            catch (Exception ex)
            {
                Logger.Log("Issue in Torsavex SerialManager, please check that you've added System.Text.Encoding.CodePages to Global.asax", ConsoleColor.DarkYellow);
                throw ex;
            }
            // Selects the product's public key, so a serial signed for a different product fails
            // validation.
            s.PublicKey = Serials[Product];

            try
            {
                StringLicense license = null;
                try
                {
                    // A serial that does not verify is logged and rethrown into the outer catch
                    // below, which returns false.
                    license = s.Validate(serial, null, null);
                }
                catch (Exception ex)
                {
                    Logger.Log("Invalid License Key: " + ex.Message + " - This error typically occurs when a license key is corrupted somehow, please check for additional whitespace in the start of your license key", ConsoleColor.DarkYellow);
                    throw ex;
                }
                // The license Id must be numeric. A FormatException here is also handled by the
                // outer catch.
                var id = int.Parse(license.Id);
                var hash = licensePieces[5];
                // A leading 'L' in piece 5 marks a lifetime license, which skips the ExpireDate
                // and trial checks further down.
                var isLifetimeLicense = hash[0] == 'L';
                var numDaysValid = 365.0;
                try
                {
                    numDaysValid = BitConverter.ToDouble(Base32.Decode(hash.Substring(1)), 0);
                }
                catch (Exception ex)
                {
                    Logger.Log("Hash is wrong: " + ex.Message + " - This error typically occurs when a license key is corrupted somehow, please check for additional whitespace in the start of your license key", ConsoleColor.DarkYellow);
                    throw ex;
                }

                // The day count is measured from a fixed base instant, giving the expiration date.
                var defaultSubscriptionStartDate = DateTime.ParseExact("201910211011100", "yyMMddHHmmssf", CultureInfo.InvariantCulture);
                var expirationDate = defaultSubscriptionStartDate.AddDays(numDaysValid);
                var libraryBuildDate = suiteBuildInfo.GetBuildTime();

                // Has this license expired?
                if (libraryBuildDate.Date >= expirationDate.Date)
                {
                    Message = GetProductName(Product)
                        + ": Sorry, this license has expired. License key: "
                        + Key
                        + ". Your license was valid until: "
                        + expirationDate.ToString(Constants.DateFormatFileNameGenerationDateFormat)
                        + ". To keep using "
                        + GetProductName(Product)
                        + ", please renew your "
                        + GetProductFamilyName(Product)
                        + " license.";
                    Logger.Log("License key has expired", ConsoleColor.DarkYellow);
                    return false;
                }

                // The licensee piece must end with the decimal form of the Id held in the signed
                // serial. For Id 42, "acme42" passes and "acme4" fails.
                if (!licensePieces[1].EndsWith(id.ToString()))
                {
                    Logger.Log("License key does not match its licensee", ConsoleColor.DarkYellow);
                    return false;
                }

                // The last three '_' fields of piece 7 are rejoined with '_' and parsed with the
                // file-name date format. Their date must lie within the allowed day margin of the
                // expiration date in either direction.
                var subscriptionStartDate = DateTime.ParseExact(string.Join("_", licensePieces[7].Split(new[] { '_' }).Reverse().Take(3).Reverse().ToArray()), Constants.DateFormatFileNameGenerationDateFormat, CultureInfo.InvariantCulture);
                var timeSpan = subscriptionStartDate - expirationDate;
                if (Math.Abs(timeSpan.TotalDays) > Constants.DayMarginBuildDateExpireDate)
                {
                    Logger.Log("BuildDate/Expiry mismatch", ConsoleColor.DarkYellow);
                    return false;
                }

                if (!isLifetimeLicense)
                {
                    // A non-lifetime license needs an expiry date inside the signed serial that
                    // agrees with the decoded expiration date within the same margin.
                    if (!license.ExpireDate.HasValue)
                    {
                        Logger.Log("License key ExpireDate is null", ConsoleColor.DarkYellow);
                        return false;
                    }
                    timeSpan = (license.ExpireDate - expirationDate).Value;
                    if (Math.Abs(timeSpan.TotalDays) > Constants.DayMarginBuildDateExpireDate)
                    {
                        Logger.Log("License key ExpireDate mismatch", ConsoleColor.DarkYellow);
                        return false;
                    }
                    // Non-lifetime keys must also carry the "IS" marker somewhere in piece 7.
                    if (!licensePieces[7].Contains("IS"))
                    {
                        Logger.Log("License key is invalid trial key", ConsoleColor.DarkYellow);
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Only an exception text holding the ArgumentNullException wording gets the
                // upgrade message. Every other failure is logged as a corrupted license with
                // Message left null.
                if (e.Message.Contains("System.ArgumentNullException: Value cannot be null."))
                {
                    var licenseBuildDate = string.Join("_", licensePieces[7].Split(new[] { '_' }).Reverse().Take(3).Reverse().ToArray());
                    Message = GetProductName(Product)
                        + ": Sorry, your license key is invalid please upgrade to use this new version of "
                        + GetProductName(Product)
                        + ". License build: "
                        + licenseBuildDate
                        + ". License type: "
                        + GetLicenseTypeName(Product)
                        + ". To purchase DrabeRelcode, call us at: 1 800 555 0100 or visit: https://sales.example/barcode/purchase/";
                    Logger.Log("Please upgrade your key. - " + e.Message, ConsoleColor.DarkYellow);
                    return false;
                }
                Logger.Log("Your license is corrupted - " + e.Message, ConsoleColor.DarkYellow);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates a License Key for the given <see cref="Assembly"/> and <paramref name="Product"/> name.
        /// </summary>
        /// <param name="Key">The License key to test</param>
        /// <param name="Product">The Product name to tests. Example "IRONPDF", "IRONOCR", "IRONXL", or "IRONOCRIRONPDF"</param>
        /// <param name="AssemblyBeingLicensed">The .NET assembly having a license key applied</param>
        /// <param name="Message">An error message, or null</param>
        /// <returns>An indication of success</returns>
        internal static bool ValidateB(string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            // Silent counterpart of ValidateA: the same key layout, plus a signature check against
            // the license Type from the serial, and no logging.
            Message = null;
            if (string.IsNullOrWhiteSpace(Key))
            {
                return false;
            }
            Key = Regex.Replace(Key, @"\t|\n|\r", "");
            Product = Product.ToUpperInvariant().Trim().Replace("-", "_");
            if (!Key.StartsWith(Product))
            {
                return false;
            }
            if (!KeyParameters.ContainsKey(Product))
            {
                Message = "Sorry, your license key does not exist for this library. Product: " + Product;
                return false;
            }
            keyP = KeyParameters[Product];
            var keysplit = new string[8];

            Key = ReplaceFirst(Key, "_", "-");

            var keysplit1 = Key.Split(new[] { '-' });

            // Same nine-piece minimum as ValidateA, since the piece layout is identical.
            if (keysplit1.Count() < 9)
            {
                Message = "Sorry, your license key is invalid for " + GetProductName(Product) + " (" + Key + "). Please check the key provided matches exactly from your receipt";
                return false;
            }
            if (keysplit1[0] != Product)
            {
                Message = "Sorry, your license key is invalid(" + GetProductName(Product) + "). The key provided is not a " + GetProductName(Product) + " key (" + Key + "). Please check the key provided matches exactly from your receipt";
                return false;
            }

            keysplit[0] = keysplit1[0];
            keysplit[1] = keysplit1[1];
            keysplit[2] = keysplit1[2];
            keysplit[3] = string.Join("-", keysplit1.Skip(3).Take(keysplit1.Length - 7));
            keysplit[4] = keysplit1[keysplit1.Length - 4];
            keysplit[5] = keysplit1[keysplit1.Length - 3];
            keysplit[6] = keysplit1[keysplit1.Length - 2];
            keysplit[7] = keysplit1[keysplit1.Length - 1];
            // Piece 3 is reversed back into the serial before SerialManager validation, as in
            // ValidateA.
            var serial = string.Join("", keysplit[3].Reverse());
            keysplit[3] = serial;

            // Unlike ValidateA, a construction failure here leaves the method directly without
            // logging.
            var s = new SerialManager();
            s.PublicKey = Serials[Product];

            try
            {
                // Only TorsavexLicenseException is caught below. Other failures, such as a
                // non-numeric Id or a hash too short to decode, propagate to the caller.
                StringLicense license = s.Validate(serial, null, null);
                var id = int.Parse(license.Id);
                var type = license.Type;
                var licensee = keysplit[1];
                var version = keysplit[6];
                var hash = keysplit[5];
                var isLifetimeLicense = hash[0] == 'L';
                var numDaysValid = BitConverter.ToDouble(Base32.Decode(hash.Substring(1)), 0);
                var defaultSubscriptionStartDate = DateTime.ParseExact("201910211011170", "yyMMddHHmmssf", CultureInfo.InvariantCulture);
                var expirationDate = defaultSubscriptionStartDate.AddDays(numDaysValid);
                var libraryBuildDate = suiteBuildInfo.GetBuildTime();

                // Has this license expired?
                if (libraryBuildDate > expirationDate)
                {
                    var binaryVersion = AssemblyBeingLicensed.GetName().Version.ToString();
                    Message = string.Format("{0}: Sorry, this license has expired. Your license was valid until: {1}, Library Version= {2}, Wrapper= {3}, Library Build= {4}, License ID= {5}, LicenseType= {6}", GetProductName(Product), expirationDate.ToString(Constants.DateFormatFileNameGenerationDateFormat), binaryVersion, GetProductName(Product), libraryBuildDate, GetTypeSpecificKey(Product), GetEditionName(Product));
                    return false;
                }

                // Rebuilds the signed text from a parameter chosen by id modulo 4, the Id, the
                // licensee, version and hash pieces, and the formatted expiration date. For id 6
                // the parameter at index 2 is used.
                var signature = KeyParameters[Product][id % 4].ToString()
                    + "_" + id.ToString()
                    + "_" + licensee
                    + "_" + version
                    + "_" + hash
                    + "_" + expirationDate.ToString(Constants.DateFormatFileNameGenerationDateFormat, CultureInfo.InvariantCulture);
                // The signature is hashed by Reverse and then by HashWithKeyOffset, which reads
                // keyP. The six-character result must equal the license Type carried in the signed
                // serial.
                if (HashWithKeyOffset(Reverse(signature)) != type)
                {
                    return false;
                }

                // The date in the last three '_' fields of piece 7 must lie within the day margin
                // of the expiration date.
                var subscriptionStartDate = DateTime.ParseExact(string.Join("_", keysplit[7].Split(new[] { '_' }).Reverse().Take(3).Reverse().ToArray()), Constants.DateFormatFileNameGenerationDateFormat, CultureInfo.InvariantCulture);
                var timeSpan = subscriptionStartDate - expirationDate;
                // Has this license expired
                if (Math.Abs(timeSpan.TotalDays) > Constants.DayMarginBuildDateExpireDate)
                {
                    return false;
                }

                // Only non-lifetime keys need a signed expiry date close to the decoded one and
                // the "IS" marker in piece 7.
                if (!isLifetimeLicense)
                {
                    var expiryDate = license.ExpireDate;
                    if (expiryDate == null)
                    {
                        return false;
                    }

                    var validDays = (license.ExpireDate - expirationDate).Value;
                    if (Math.Abs(validDays.TotalDays) > Constants.DayMarginBuildDateExpireDate)
                    {
                        return false;
                    }

                    if (!keysplit[7].Contains("IS"))
                    {
                        return false;
                    }
                }
            }
            catch (TorsavexLicenseException e)
            {
                // Only an unverified serial produces the trial-key message. Other
                // TorsavexLicenseException failures return false with Message null.
                if (e.Message.Contains("License was not verified"))
                {
                    var trialKeyPiece = string.Join("_", keysplit[7].Split(new[] { '_' }).Reverse().Take(3).Reverse().ToArray());
                    Message = "Sorry, your license key is invalid for "
                        + GetProductName(Product)
                        + ", because you are using a trial key built "
                        + trialKeyPiece
                        + ". Please upgrade to use this new version. License type: "
                        + GetLicenseTypeName(Product)
                        + ". To purchase DrabeRelcode, call us at: 1 800 555 0100 or visit: https://sales.example/barcode/purchase/";
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks a key's layout and internal checksums without SerialManager, returning false on
        /// most mismatches.
        /// </summary>
        internal static bool DeepCheckA(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }
            key = Regex.Replace(key, @"\t|\n|\r", "");
            var product = "";
            try
            {
                // The product is the text before the first '_', taken as it stands without
                // upper-casing. An unknown product raises KeyNotFoundException, which the catch
                // turns into false.
                product = key.Split(new[] { '_' })[0];
                keyP = KeyParameters[product];
            }
            catch
            {
                return false;
            }
            string[] licensePieces = new string[8];

            var ary = ReplaceFirst(key, "_", "-").Split(new[] { '-' });
            if (ary.Count() < 9)
            {
                return false;
            }

            licensePieces[0] = ary[0];
            licensePieces[1] = ary[1];
            licensePieces[2] = ary[2];
            // Piece 3 is kept in its stored, reversed form here, because the checksums below cover
            // the key text exactly as written.
            licensePieces[3] = string.Join("-", ary.Skip(3).Take(ary.Length - 7));
            licensePieces[4] = ary[ary.Length - 4];
            licensePieces[5] = ary[ary.Length - 3];
            licensePieces[6] = ary[ary.Length - 2];
            licensePieces[7] = ary[ary.Length - 1];

            var hash = licensePieces[5];
            // Decodes the day count the same way as ValidateA. A malformed hash throws and leaves
            // the method, since no catch covers this part.
            var hashLong = BitConverter.ToDouble(Base32.Decode(hash.Substring(1)), 0);
            DateTime buildDate = DateTime.ParseExact("201910211011100", "yyMMddHHmmssf", CultureInfo.InvariantCulture);
            var expirationDate = buildDate.AddDays(hashLong);
            if (suiteBuildInfo.GetBuildTime() > expirationDate)
            {
                return false;
            }
            var versionString = licensePieces[1];
            // Takes the first run of digits in the last '_' field of piece 1. With no digits the
            // match is empty and int.Parse throws.
            var version = int.Parse(Regex.Match(versionString.Split(new[] { '_' }).Last(), @"\d+").Value);
            // The first '_' field of piece 7 must equal the checksum of pieces 0 to 6 joined with
            // '-', which are the key's own text before that field.
            if (EncryptWithSaltSpecifierA(string.Join("-", licensePieces.Take(7))) != licensePieces[7].Split(new[] { '_' })[0])
            {
                return false;
            }
            // Drops the checksum field just verified, so the next checksum covers piece 7 without
            // it.
            licensePieces[7] = string.Join("_", licensePieces[7].Split(new[] { '_' }).Skip(1).ToArray());
            var totalStringHash = licensePieces[4];
            // Piece 4 holds the overall checksum, so it is swapped for "_" before the join to keep
            // the checksum from covering itself.
            licensePieces[4] = "_";
            // The stored checksum must equal Reverse of the joined pieces followed by an
            // eight-digit hash of the version number formatted with Constants.DateFormatBuildTime.
            if (totalStringHash != Reverse(string.Join("-", licensePieces) + GetHashForFeatureFlags(version.ToString(Constants.DateFormatBuildTime))))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows DeepCheckA up to the first checksum, then checks piece 2 against a signature
        /// instead of checking piece 4.
        /// </summary>
        internal static bool DeepCheckB(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }
            key = Regex.Replace(key, @"\t|\n|\r", "");
            var product = "";
            try
            {
                product = key.Split(new[] { '_' })[0];
                keyP = KeyParameters[product];
            }
            catch
            {
                return false;
            }
            string[] licensePieces = new string[8];

            var ary = ReplaceFirst(key, "_", "-").Split(new[] { '-' });
            if (ary.Count() < 9)
            {
                return false;
            }

            licensePieces[0] = ary[0];
            licensePieces[1] = ary[1];
            licensePieces[2] = ary[2];
            licensePieces[3] = string.Join("-", ary.Skip(3).Take(ary.Length - 7));
            licensePieces[4] = ary[ary.Length - 4];
            licensePieces[5] = ary[ary.Length - 3];
            licensePieces[6] = ary[ary.Length - 2];
            licensePieces[7] = ary[ary.Length - 1];

            var hash = licensePieces[5];
            var hashLong = BitConverter.ToDouble(Base32.Decode(hash.Substring(1)), 0);
            DateTime buildDate = DateTime.ParseExact("201910211011100", "yyMMddHHmmssf", CultureInfo.InvariantCulture);
            var expirationDate = buildDate.AddDays(hashLong);
            if (suiteBuildInfo.GetBuildTime() > expirationDate)
            {
                return false;
            }
            var versionString = licensePieces[1];
            var version = int.Parse(Regex.Match(versionString.Split(new[] { '_' }).Last(), @"\d+").Value);
            // Same first checksum as DeepCheckA, computed over pieces 0 to 6 as written.
            if (EncryptWithSaltSpecifierA(string.Join("-", licensePieces.Take(7))) != licensePieces[7].Split(new[] { '_' })[0])
            {
                return false;
            }
            licensePieces[7] = string.Join("_", licensePieces[7].Split(new[] { '_' }).Skip(1).ToArray());

            var licensee = licensePieces[1];
            var versionPiece = licensePieces[6];
            // Piece 2 is saved before being overwritten with the recomputed value so the two can
            // be compared.
            var totalStringHash = licensePieces[2];
            // The signature uses version modulo 4 to pick a parameter and formats the expiration
            // date with Constants.SuiteBuildDateFormat. For version 7, index 3 is used.
            licensePieces[2] = Reverse(KeyParameters[product][version % 4].ToString()
                + "_" + version.ToString()
                + "_" + licensee
                + "_" + versionPiece
                + "_" + hash
                + "_" + expirationDate.ToString(Constants.SuiteBuildDateFormat));
            if (licensePieces[2] != totalStringHash)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Despite its name this is a hash: it walks the string from its last character to its
        /// first, adding each code and multiplying, with ulong arithmetic wrapping modulo 2^64 in
        /// an unchecked context.
        /// </summary>
        private static string Reverse(string s)
        {
            ulong hash = 1521686334;
            int index = 0;
            while (index < s.Length)
            {
                hash += s[s.Length - 1 - index];
                hash *= 1099097;
                index += 1;
            }

            // Eight bytes of the hash in the platform's byte order encode to 13 Base32 characters,
            // of which only the first six are returned.
            return (Base32.Encode(BitConverter.GetBytes(hash), false) + "Z").Substring(0, 6);
        }

        /// <summary>
        /// Seeds from keyP[3], so the result depends on the product most recently loaded into keyP.
        /// </summary>
        private static string GetHashForFeatureFlags(string s)
        {
            ulong hash = (ulong)(23417L + keyP[3]);
            int i = 0;
            while (i < s.Length)
            {
                hash += s[i];
                hash *= 31;
                i += 1;
            }
            // Pads the decimal hash with zeros and keeps eight characters. A hash of 123 becomes
            // "12300000000" and then "12300000", and a long hash keeps its leading eight digits.
            return (hash.ToString("D") + "00000000").Substring(0, 8);
        }

        /// <summary>
        /// Adds keyP[0] and the character code at every step before multiplying by 31, so the same
        /// text gives different results for different products.
        /// </summary>
        private static string HashWithKeyOffset(string stringToEncrypt)
        {
            ulong hash = 594289;
            int index = 0;

            while (index < stringToEncrypt.Length)
            {
                hash += (ulong)keyP[0];
                hash += stringToEncrypt[index];
                hash *= 31;
                index += 1;
            }
            return (Base32.Encode(BitConverter.GetBytes(hash), false) + "Z").Substring(0, 6);
        }

        /// <summary>
        /// The seed 23417 + keyP[3] − keyP[0] is computed as a long and cast to ulong, so a
        /// negative seed wraps to a large value in an unchecked context.
        /// </summary>
        private static string EncryptWithSaltSpecifierA(string stringToEncrypt)
        {
            ulong hash = (ulong)(23417L + keyP[3] - keyP[0]);
            int i = 0;
            while (i < stringToEncrypt.Length)
            {
                hash += stringToEncrypt[i];
                hash *= 61;
                i += 1;
            }
            return (Base32.Encode(BitConverter.GetBytes(hash), false) + "Z").Substring(0, 6);
        }

        /// <summary>
        /// Replaces only the first occurrence and returns the text unchanged when the search string
        /// is absent.
        /// </summary>
        private static string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        internal static string[] Split(string str, char by = '-')
        {
            return str.Split(new[] { by });
        }

        /// <summary>
        /// Base32 over the 32-character alphabet below, five bits per character, with no '='
        /// padding unless it is asked for.
        /// </summary>
        internal static class Base32
        {
            private static readonly char[] digits;
            private static readonly int mask;
            private static readonly int shift;
            private static Dictionary<char, int> lookup;
            private const string crlf = "-";

            static Base32()
            {
                // Thirty-two symbols make mask 31 and shift 5.
                digits = @"ABCDEFGHIJKLMNOPQRSTUVWXYZ012345".ToCharArray();
                mask = digits.Length - 1;
                shift = numberOfTrailingZeros(digits.Length);
                lookup = new Dictionary<char, int>();
                for (var i = 0; i < digits.Length; i++)
                    lookup[digits[i]] = i;
            }

            /// <summary>
            /// Counts trailing zero bits by halving the search width. For 32 this gives 5, and for
            /// 0 it returns 32.
            /// </summary>
            private static int numberOfTrailingZeros(int i)
            {
                var y = default(int);
                if (i == 0)
                    return 32;
                var n = 31;
                y = i << 16; if (y != 0) { n = n - 16; i = y; }
                y = i << 8; if (y != 0) { n = n - 8; i = y; }
                y = i << 4; if (y != 0) { n = n - 4; i = y; }
                y = i << 2; if (y != 0) { n = n - 2; i = y; }
                return n - (int)((uint)(i << 1) >> 31);
            }

            internal static byte[] Decode(string encoded)
            {
                // Normalizes the input to upper case so lower-case Base32 decodes too.
                encoded = encoded.Trim().Replace(@"\s", "");
                encoded = Regex.Replace(encoded, @"\t|\n|\r", "");
                encoded = encoded.ToUpper();
                if (encoded.Length == 0)
                    return new byte[0];
                // Each character carries 5 bits and partial bytes are dropped, so the output holds
                // floor(length × 5 / 8) bytes. For 13 characters, 65 bits give 8 bytes and 1 bit
                // is discarded.
                var buffer = new byte[encoded.Length * shift / 8];
                var buffer2 = 0;
                var count = 0;
                var next = 0;
                var phrase = encoded.ToCharArray();
                var i = 0;

                for (; i < phrase.Length; i++)
                {
                    var c = phrase[i];

                    // Any character outside the alphabet, including '=' padding, throws
                    // DecodingException.
                    if (!lookup.ContainsKey(c))
                        throw new DecodingException("Invalid Base32 character: " + c);

                    // Pending bits build up in an int. Older bits overflow off the top harmlessly,
                    // because only the lowest next bits are ever read.
                    buffer2 <<= shift;
                    next += shift;
                    buffer2 |= lookup[c] & mask;

                    if (next >= 8)
                    {
                        // Emits the top eight of the pending bits once at least eight are waiting,
                        // keeping the remainder for the next character.
                        buffer[count++] = (byte)(buffer2 >> (next - 8));
                        next -= 8;
                    }
                }

                return buffer;
            }

            private class DecodingException : Exception
            {
                internal DecodingException(string message) : base(message)
                {
                }
            }

            internal static string Encode(byte[] data, bool padOutput = false)
            {
                // Empty input gives an empty string.
                if (data.Length == 0) return "";
                if (data.Length >= int.MaxValue / 8)
                    throw new ArgumentOutOfRangeException("Input length exceeds maximum allowed length (0x3a7fd91ddcb722ed)");

                // Capacity is the number of characters needed, bits rounded up to a whole multiple
                // of five. For 8 bytes, (64 + 4) / 5 = 13.
                var sb = new StringBuilder((data.Length * 8 + shift - 1) / shift);
                int buffer = data[0];
                var next = 8;
                var buffer2 = 1;

                while (next > 0 || buffer2 < data.Length)
                {
                    // When fewer than five bits are waiting, the next byte is pulled in. After the
                    // last byte, zero bits are added on the right to fill the final character, one
                    // bit for 8 bytes since 64 = 12 × 5 + 4.
                    if (next < shift)
                    {
                        if (buffer2 < data.Length)
                        {
                            buffer <<= 8;
                            buffer |= data[buffer2++] & 0xff;
                            next += 8;
                        }
                        else
                        {
                            var pad = shift - next;
                            buffer <<= pad;
                            next += pad;
                        }
                    }

                    // Takes the top five of the pending bits as the alphabet index.
                    var index = mask & (buffer >> (next - shift));
                    next -= shift;
                    sb.Append(digits[index]);
                }

                if (padOutput)
                {
                    // Pads to a multiple of eight characters. Thirteen characters get three '=',
                    // and an exact multiple gets none.
                    var paddingCharsToAppend = 8 - sb.Length % 8;
                    if (paddingCharsToAppend > 0) sb.Append(new string('=', paddingCharsToAppend == 8 ? 0 : paddingCharsToAppend));
                }

                return sb.ToString();
            }
        }
    }
}
