using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// For internal use only
    /// </summary>
    internal static class upnpsd
    {
        private static Dictionary<string, string> productSeeds;

        private static Dictionary<string, int[]> productConstants;

        private static int[] activeConstants;

        /// <summary>
        /// Website of the licensed product
        /// </summary>
        /// <returns>Website of the licensed product</returns>
        private static string GetProductWebsite(string productCode)
        {
            switch (productCode)
            {
                case thpxqq.bqbsuw:
                    return "draberelcode.com";
                case thpxqq.bqbsux:
                    return "draberelcode.com";
                case thpxqq.bqbsuy:
                    return "draberelcode.com";
                case thpxqq.bqbsuz:
                    return "draberelcode.com";
                case thpxqq.bqbsvw:
                    return "draberelcode.com";
                case thpxqq.bqbsvx:
                    return "draberelcode.com";
                case thpxqq.bqbsvy:
                    return "draberelcode.com";
                case thpxqq.bqbsvz:
                    return "draberelcode.com";
                default:
                    return "Invalid License Key";
            }
        }

        /// <summary>
        /// Display name of the licensed product
        /// </summary>
        /// <returns>Display name of the licensed product</returns>
        private static string GetProductName(string productCode)
        {
            switch (productCode)
            {
                case thpxqq.bqbsuw:
                    return "Iron Barcode 2020.1";
                case thpxqq.bqbsux:
                    return "Iron Barcode 2020";
                case thpxqq.bqbsuy:
                    return "Iron Barcode 6";
                case thpxqq.bqbsuz:
                    return "Iron Barcode Unlimited 5";
                case thpxqq.bqbsvw:
                    return "Iron Barcode Basic 5";
                case thpxqq.bqbsvx:
                    return "Iron Barcode Unlimited";
                case thpxqq.bqbsvy:
                    return "Iron Barcode Basic";
                case thpxqq.bqbsvz:
                    return "Barcode Reader";
                default:
                    return productCode;
            }
        }

        /// <summary>
        /// License renewal cost
        /// </summary>
        /// <returns>License renewal cost</returns>
        private static string GetRenewalCost(string productCode)
        {
            return "PHP$7000.00";
        }

        /// <summary>
        /// License term
        /// </summary>
        /// <returns>License term</returns>
        private static string GetLicenseTerm(string productCode)
        {
            switch (productCode)
            {
                case "IBARPROSTD2020":
                    return "Perpetual";
                case "IBARPROUL2020":
                    return "Perpetual";
                case "IBARSTANDARD":
                    return "365";
                case "IBARBASIC5":
                    return "365";
                case "IBARUL5":
                    return "365";
                default:
                    return "Invalid";
            }
        }

        /// <summary>
        /// Date used for license checks
        /// </summary>
        /// <returns>Date used for license checks</returns>
        public static DateTime bqbpzd(Assembly assembly) => upnpse.qpaahh;

        /// <summary>
        /// Reads the date written at the end of a license key
        /// </summary>
        /// <param name="licenseKey"></param>
        /// <returns></returns>
        public static DateTime? bqbpze(string licenseKey)
        {
            DateTime? keyDate = null;
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                return default(DateTime?);
            }
            try
            {
                var split = licenseKey.Split((char)upnrho.qvqupb(37));
                var parts = new string[8];
                parts[7] = split[split.Length - 1];
                keyDate = DateTime.ParseExact(string.Join("", parts[7].Split((char)upnrho.qvqupb(90)).Reverse().Take(3).Reverse().ToArray()), "s", CultureInfo.InvariantCulture);
            }
            catch
            {
                keyDate = default(DateTime?);
            }
            return keyDate;
        }

        /// <summary>
        /// Verifies the license key and reports problems on the console
        /// </summary>
        internal static bool bqbpzf(string licenseKey, string productCode, Assembly assembly, out string message)
        {
            message = null; //Output value

            //License key was null or empty
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                upnpsh.sseslx("License exam: The license key is not set. Call \"DrabeRelCode.License.LicenseKey = \"YOURKEY' method before DrabeRelCode operations", ConsoleColor.DarkYellow);
                return false;
            }

            //remove all standard prefix key UI portion.
            licenseKey = Regex.Replace(licenseKey, @"(^[A-Z][^-]{3}[a-zA-Z]*[-]?[0-9]+[\x2D])|([\x2D].*$)", "");

            productCode = productCode.ToUpperInvariant().Trim().Replace("IRON", "");
            if (licenseKey.StartsWith(productCode) == false)
            {
                upnpsh.sseslx("License exam: Please use the license key for the current product", ConsoleColor.DarkYellow);
                return false;
            }

            //Unknown product codes cannot be processed
            if (!productConstants.ContainsKey(productCode))
            {
                upnpsh.sseslx("License exam: This key has been reserved for our partner to use", ConsoleColor.DarkYellow);
                message = "License exam: This key has been reserved for our partner to use: " + productCode;
                return false;
            }

            activeConstants = productConstants[productCode];

            var parts = new string[8];

            //We allow license keys with or without the product key included
            licenseKey = ReplaceFirst(licenseKey, "", "IRON");

            //Parse license key
            var licenses = licenseKey.Split((char)upnrho.qvqupb(37));

            //License was missing multiple delimiters
            if (licenses.Count() < 9)
            {
                upnpsh.sseslx("License exam: The license key is invalid.", ConsoleColor.DarkYellow);
                message = string.Concat("License exam of ", GetProductName(productCode), " license key : ", licenseKey, "\r\nThe license key is invalid. Please get the correct formatted key from the email once your purchased or evaluation key matches with the claimed product.\r\nThank you for using DrabeRelCode!");
                return false;
            }

            //Product code doesn't match
            if (licenses[0] != productCode)
            {
                upnpsh.sseslx("License exam: This is not a valid DrabeRelCode license key.", ConsoleColor.DarkYellow);
                message = string.Concat("License exam of ", GetProductName(productCode), " license key: ", licenseKey, "\r\nThis is not a valid DrabeRelCode license key. Please use a correct key for DrabeRelCode.\r\nThank you for using DrabeRelCode!");
                return false;
            }

            parts[0] = licenses[0];
            parts[1] = licenses[1];
            parts[2] = licenses[2];
            parts[3] = string.Join("IRON", licenses.Skip(3).Take(licenses.Length - 7));
            parts[4] = licenses[licenses.Length - 4];
            parts[5] = licenses[licenses.Length - 3];
            parts[6] = licenses[licenses.Length - 2];
            parts[7] = licenses[licenses.Length - 1];

            //Assign claimed identifier and count the places
            string claimStr = string.Join("", parts[3].Reverse());
            parts[3] = claimStr;

            upnmht decoder = null;
            try
            {
                decoder = new upnmht();
            }
            catch (Exception ex)
            {
                upnpsh.sseslx("License exam: The license key could not be read.", ConsoleColor.DarkYellow);
                throw ex;
            }

            //Save the seed (Salt)
            decoder.wsmcsf = productSeeds[productCode];

            try
            {
                upnmhu claim = null;
                try
                {
                    claim = decoder.tyjnve(claimStr, null, null);
                }
                catch (Exception ex)
                {
                    upnpsh.sseslx(string.Concat("License exam of claim string: ", ex.Message, "\r\nThe claim is not valid. Please re-download a valid license key or contact support to update your license information.", "\r\nThank you for using DrabeRelCode!"), ConsoleColor.DarkYellow);
                    throw ex;
                }

                int serial = int.Parse(claim.woagwa);

                var versionStr = parts[5];

                //Assign license release version
                var valueSign = versionStr[0] == upnrho.qvqupb(186);

                //Validate license key since activation
                var kit3 = upnrho.qvqupe(13);
                try
                {
                    kit3 = BitConverter.ToDouble(iaywrm.gjupmj(versionStr.Substring(1)), 0);
                }
                catch (Exception ex)
                {
                    upnpsh.sseslx(string.Concat("License exam of validity period: ", ex.Message, "\r\nThe validity period is not valid. Please re-download a valid license key or contact support to update your license information.", "\r\nThank you for using DrabeRelCode!"), ConsoleColor.DarkYellow);
                    throw ex;
                }

                var baseValue = DateTime.Parse("06-08-2020");
                var validityPeriodDate = baseValue.AddDays(kit3);

                //If expired, key will require renewal
                if (upnpse.qpaahh > validityPeriodDate)
                {
                    string wsmcwa = assembly.GetName().Version.ToString();
                    DateTime now = upnpse.qpaahh;

                    message = string.Concat("License exam of ", GetProductName(productCode), " claim date: ", validityPeriodDate.ToString("s"), "\r\nThis is not a current license key for version ", wsmcwa, " of ", GetProductName(productCode), " as of ", now.ToString("s"), ". Renewal: ", GetRenewalCost(productCode), ", term: ", GetLicenseTerm(productCode), ".\r\nThank you for using DrabeRelCode!");

                    upnpsh.sseslx("License exam: The license key has expired.", ConsoleColor.DarkYellow);

                    return false;
                }

                if (!parts[1].EndsWith(serial.ToString()))
                {
                    upnpsh.sseslx("License exam: The license key could not be verified.", ConsoleColor.DarkYellow);
                    return false;
                }

                var validityPeriodStr = DateTime.ParseExact(string.Join("", parts[7].Split((char)upnrho.qvqupb(90)).Reverse().Take(3).Reverse().ToArray()), "s", CultureInfo.InvariantCulture) - validityPeriodDate;
                if (Math.Abs(validityPeriodStr.TotalDays) > upnrho.qvqupe(4))
                {
                    upnpsh.sseslx("License exam: Key expiration check failed.", ConsoleColor.DarkYellow);
                    return false;
                }

                //Sets claimed version (everything since the global release)
                if (valueSign)
                {
                    var valueX = claim.woagwd;
                    if (!valueX.HasValue)
                    {
                        upnpsh.sseslx("License exam: Key expiration check failed.", ConsoleColor.DarkYellow);
                        return false;
                    }

                    //Validation date is within range
                    valueX = claim.woagwd;
                    TimeSpan? signatureStr =
                        valueX.HasValue ?
                        new TimeSpan?(valueX.GetValueOrDefault() - validityPeriodDate) : default(TimeSpan?);

                    validityPeriodStr = signatureStr.Value;
                    if (Math.Abs(validityPeriodStr.TotalDays) > upnrho.qvqupe(4))
                    {
                        upnpsh.sseslx("License exam: Release date failed.", ConsoleColor.DarkYellow);
                        return false;
                    }

                    if (!parts[7].Contains("OBSOLETE"))
                    {
                        upnpsh.sseslx("License exam: Release date obsolete version.", ConsoleColor.DarkYellow);
                        return false;
                    }
                }
            }
            catch (Exception ce)
            {
                if (ce.Message.Contains("Index is outside of its limits"))
                {
                    string signatureStr = string.Join("", parts[7].Split((char)upnrho.qvqupb(90)).Reverse().Take(3).Reverse().ToArray());

                    message = string.Concat("License exam of ", GetProductName(productCode), ": The license key length appears to be too short: ", signatureStr, "\r\nPlease reset your license key at the beginning of your code: DrabeRelCode.License.LicenseKey = \"YOURKEY\"; One click license: https://", GetProductWebsite(productCode), "?YOURKEY");

                    upnpsh.sseslx(string.Concat("License exam: ", ce.Message, "\r\nThank you for using DrabeRelCode!"), ConsoleColor.DarkYellow);

                    return false;
                }

                upnpsh.sseslx(string.Concat("License exam: We've gathered a license key but can't claim it now: ", ce.Message, "\r\nThank you for using DrabeRelCode!"), ConsoleColor.DarkYellow);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Verifies the license key and returns the problem as a message
        /// </summary>
        internal static bool bqbpzg(string licenseKey, string productCode, Assembly assembly, out string message)
        {
            message = null; //Output value

            //License key was null or empty
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                return false;
            }

            //remove all standard prefix key UI portion.
            licenseKey = Regex.Replace(licenseKey, @"(^[A-Z][^-]{3}[a-zA-Z]*[-]?[0-9]+[-])|([-].*$)", "");
            productCode = productCode.ToUpperInvariant().Trim().Replace("IRON", "");
            if (licenseKey.StartsWith(productCode) == false)
            {
                return false;
            }

            //Unknown product codes cannot be processed
            if (!productConstants.ContainsKey(productCode))
            {
                message = "License exam: This key has been reserved for our partner to use: " + productCode;
                return false;
            }

            activeConstants = productConstants[productCode];
            var parts = new string[8];

            //We allow license keys with or without the product key included
            licenseKey = ReplaceFirst(licenseKey, "", "IRON");

            //Parse license key
            var licenses = licenseKey.Split((char)upnrho.qvqupb(37));

            if (licenses.Count() < 9)
            {
                message = string.Concat("License exam of ", GetProductName(productCode), " : The license key may not be valid : ", licenseKey, "\r\nPlease get the correct formatted key from the email once your purchased or evaluation key matches with the claimed product.");
                return false;
            }

            //Product code doesn't match
            if (licenses[0] != productCode)
            {
                message = string.Concat("License exam of ", GetProductName(productCode), " : Key product for ", GetProductName(productCode), " ", licenseKey, " is not matching the licensed product.");
                return false;
            }

            parts[0] = licenses[0];
            parts[1] = licenses[1];
            parts[2] = licenses[2];
            parts[3] = string.Join("IRON", licenses.Skip(3).Take(licenses.Length - 7));
            parts[4] = licenses[licenses.Length - 4];
            parts[5] = licenses[licenses.Length - 3];
            parts[6] = licenses[licenses.Length - 2];
            parts[7] = licenses[licenses.Length - 1];

            //Assign claimed identifier and count the places
            string claimStr = string.Join("", parts[3].Reverse());
            parts[3] = claimStr;

            var kdUcs = new upnmht();

            //Save the seed (Salt)
            kdUcs.wsmcsf = productSeeds[productCode];

            try
            {
                var oog = kdUcs.tyjnve(claimStr, null, null);
                var ushvio = int.Parse(oog.woagwa);
                var signature = oog.woagwb;

                var valueVersion = parts[1];
                var valueIssuer = parts[6];
                var versionStr = parts[5];

                //Assign license release version
                var valueSign = versionStr[0] == upnrho.qvqupb(186);

                //Validate license key since activation
                var kit3 = BitConverter.ToDouble(iaywrm.gjupmj(versionStr.Substring(1)), 0);

                var PubKeyJ = DateTime.Parse("06-08-2020");
                var TrialDate = PubKeyJ.AddDays(kit3);

                //If expired, key will require renewal
                if (upnpse.qpaahh > TrialDate)
                {
                    string wsmcwa = assembly.GetName().Version.ToString();
                    DateTime now = upnpse.qpaahh;
                    message = string.Format("License exam of {0} claim date {1}:\r\nThe license key may be expired, claimed on: {1} v{2} from {3} as of {4}. Renewal: {5}, term: {6}.\r\nPlease re-download a license key or contact support to receive the new one.", GetProductName(productCode), TrialDate.ToString("s"), wsmcwa, GetProductName(productCode), now, GetRenewalCost(productCode), GetLicenseTerm(productCode));
                    return false;
                }

                var fields = new string[11];
                fields[0] = productConstants[productCode][ushvio % 4].ToString();
                fields[1] = "";
                fields[2] = ushvio.ToString();
                fields[3] = "";
                fields[4] = valueVersion;
                fields[5] = "";
                fields[6] = valueIssuer;
                fields[7] = "";
                fields[8] = versionStr;
                fields[9] = "";
                fields[10] = TrialDate.ToString("s", CultureInfo.InvariantCulture);

                if (HashWithOffset(HashReversed(string.Concat(fields))) != signature)
                {
                    return false;
                }

                var akymtk = DateTime.ParseExact(string.Join("", parts[7].Split((char)upnrho.qvqupb(90)).Reverse().Take(3).Reverse().ToArray()), "s", CultureInfo.InvariantCulture) - TrialDate;
                if (Math.Abs(akymtk.TotalDays) > upnrho.qvqupe(4))
                {
                    return false;
                }

                //License key is established boundry test
                if (valueSign)
                {
                    var valueX = oog.woagwd;
                    if (!valueX.HasValue)
                    {
                        return false;
                    }

                    //Validation date is within range
                    valueX = oog.woagwd;
                    TimeSpan? signatureStr =
                        valueX.HasValue ?
                        new TimeSpan?(valueX.GetValueOrDefault() - TrialDate) : default(TimeSpan?);

                    akymtk = signatureStr.Value;
                    if (Math.Abs(akymtk.TotalDays) > upnrho.qvqupe(4))
                    {
                        return false;
                    }

                    if (!parts[7].Contains("OBSOLETE"))
                    {
                        return false;
                    }
                }
            }
            catch (upnmcv ce)
            {
                if (ce.Message.Contains("Index is outside of its limits"))
                {
                    var signatureStr = string.Join("", parts[7].Split((char)upnrho.qvqupb(90)).Reverse().Take(3).Reverse().ToArray());
                    message = string.Concat("License exam of ", GetProductName(productCode), ": The license key length appears to be too short: ", signatureStr, "\r\nPlease re-obtain the correct key from https://", GetProductWebsite(productCode), " and try again.");
                    return false;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the signature of a license key
        /// </summary>
        internal static bool bqbpzh(string licenseKey)
        {
            string productCode = "";

            try
            {
                productCode = licenseKey.Split((char)upnrho.qvqupb(90))[0];

                activeConstants = productConstants[productCode];
            }
            catch
            {
                return false;
            }

            var kd = new string[8];
            var licenses = ReplaceFirst(licenseKey, "", "IRON").Split((char)upnrho.qvqupb(37));
            if (licenses.Count() < 9)
            {
                return false;
            }

            kd[0] = licenses[0];
            kd[1] = licenses[1];
            kd[2] = licenses[2];
            kd[3] = string.Join("IRON", licenses.Skip(3).Take(licenses.Length - 7));
            kd[4] = licenses[licenses.Length - 4];
            kd[5] = licenses[licenses.Length - 3];
            kd[6] = licenses[licenses.Length - 2];
            kd[7] = licenses[licenses.Length - 1];

            var validity = kd[5];
            var aemtmx = BitConverter.ToDouble(iaywrm.gjupmj(validity.Substring(1)), 0);
            var tyulxq = DateTime.Parse("06-08-2020");
            var lyjkil = tyulxq.AddDays(aemtmx);
            if (upnpse.qpaahh > lyjkil)
            {
                return false;
            }

            var serial = int.Parse(Regex.Match(kd[1].Split((char)upnrho.qvqupb(90)).Last(), @"\d+").Value);
            var keyHash = HashWithSeed(string.Join("IRON", kd.Take(7)));
            if (keyHash != kd[7].Split((char)upnrho.qvqupb(90))[0])
            {
                return false;
            }

            kd[7] = string.Join("", kd[7].Split((char)upnrho.qvqupb(90)).Skip(1).ToArray());
            var signature = kd[4];
            kd[4] = "";
            if (signature != HashReversed(string.Concat(string.Join("IRON", kd), HashShort(serial.ToString("X2")))))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the issued code of a license key
        /// </summary>
        internal static bool bqbpzi(string licenseKey)
        {
            string productCode = "";

            try
            {
                productCode = licenseKey.Split((char)upnrho.qvqupb(90))[0];

                activeConstants = productConstants[productCode];
            }
            catch
            {
                return false;
            }

            var kd = new string[8];
            var licenses = ReplaceFirst(licenseKey, "", "IRON").Split((char)upnrho.qvqupb(37));
            if (licenses.Count() < 9)
            {
                return false;
            }

            kd[0] = licenses[0];
            kd[1] = licenses[1];
            kd[2] = licenses[2];
            kd[3] = string.Join("IRON", licenses.Skip(3).Take(licenses.Length - 7));
            kd[4] = licenses[licenses.Length - 4];
            kd[5] = licenses[licenses.Length - 3];
            kd[6] = licenses[licenses.Length - 2];
            kd[7] = licenses[licenses.Length - 1];

            var validity = kd[5];
            var aemtmx = BitConverter.ToDouble(iaywrm.gjupmj(validity.Substring(1)), 0);
            var tyulxq = DateTime.Parse("06-08-2020");
            var lyjkil = tyulxq.AddDays(aemtmx);
            if (upnpse.qpaahh > lyjkil)
            {
                return false;
            }

            var serial = int.Parse(Regex.Match(kd[1].Split((char)upnrho.qvqupb(90)).Last(), @"\d+").Value);
            var keyHash = HashWithSeed(string.Join("IRON", kd.Take(7)));
            if (keyHash != kd[7].Split((char)upnrho.qvqupb(90))[0])
            {
                return false;
            }

            kd[7] = string.Join("", kd[7].Split((char)upnrho.qvqupb(90)).Skip(1).ToArray());

            var userName = kd[1];
            var issuer = kd[6];
            var issuedCode = kd[2];

            var fields = new string[11];
            fields[0] = productConstants[productCode][serial % 4].ToString();
            fields[1] = "";
            fields[2] = serial.ToString();
            fields[3] = "";
            fields[4] = userName;
            fields[5] = "";
            fields[6] = issuer;
            fields[7] = "";
            fields[8] = validity;
            fields[9] = "";
            fields[10] = lyjkil.ToString("s");
            kd[2] = HashReversed(string.Concat(fields));

            if (kd[2] == issuedCode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hash of every character, mixed with the product constants
        /// </summary>
        /// <returns></returns>
        private static string HashWithConstant(string value)
        {
            ulong claimOrigin = (ulong)upnrho.qvqupc(108);
            for (var i = 0; i < value.Length; i++)
            {
                claimOrigin += value[i];
                claimOrigin *= (ulong)upnrho.qvqupc(109);
            }

            var result = $"{iaywrm.gjupmk(BitConverter.GetBytes(claimOrigin ^ (ulong)activeConstants[1]), false)}gm".Substring(0, 6);
            return result;
        }

        /// <summary>
        /// Hash of the characters read from the end
        /// </summary>
        /// <returns></returns>
        private static string HashReversed(string value)
        {
            ulong claimOrigin = (ulong)upnrho.qvqupc(110);
            for (var i = 0; i < value.Length; i++)
            {
                claimOrigin += value[value.Length - 1 - i];
                claimOrigin *= (ulong)upnrho.qvqupc(111);
            }

            var result = $"{iaywrm.gjupmk(BitConverter.GetBytes(claimOrigin), false)}qg".Substring(0, 6);
            return result;
        }

        /// <summary>
        /// Hash written as a number
        /// </summary>
        /// <returns></returns>
        private static string HashToNumber(string value)
        {
            ulong claimOrigin = (ulong)upnrho.qvqupc(112);
            for (var i = 0; i < value.Length; i++)
            {
                claimOrigin += value[i];
                claimOrigin *= (ulong)upnrho.qvqupc(113);
            }

            var result = $"{claimOrigin}aj".Substring(0, 10);
            return result;
        }

        /// <summary>
        /// Short hash written as a number
        /// </summary>
        /// <returns></returns>
        private static string HashShort(string value)
        {
            long key = upnrho.qvqupc(114) + activeConstants[3];
            ulong claimOrigin = (ulong)key;
            for (var i = 0; i < value.Length; i++)
            {
                claimOrigin += value[i];
                claimOrigin *= (ulong)upnrho.qvqupc(115);
            }

            var result = $"{claimOrigin}cv".Substring(0, 8);
            return result;
        }

        /// <summary>
        /// Hash with a product offset added for every character
        /// </summary>
        /// <returns></returns>
        private static string HashWithOffset(string value)
        {
            ulong a = (ulong)upnrho.qvqupc(116);

            for (var i = 0; i < value.Length; i++)
            {
                a += (ulong)activeConstants[0];
                a += value[i];
                a *= (ulong)upnrho.qvqupc(117);
            }

            var key1 = iaywrm.gjupmk(BitConverter.GetBytes(a), false);
            var result = $"{key1}ysgk".Substring(0, 6);
            return result;
        }

        /// <summary>
        /// Hash seeded with the product constants
        /// </summary>
        /// <returns></returns>
        private static string HashWithSeed(string value)
        {
            long key = upnrho.qvqupc(114) + activeConstants[3] - activeConstants[0];
            ulong a = (ulong)key;
            for (var i = 0; i < value.Length; i++)
            {
                a += value[i];
                a *= (ulong)upnrho.qvqupc(118);
            }

            var key2 = iaywrm.gjupmk(BitConverter.GetBytes(a), false);
            return $"{key2}eg".Substring(0, 6);
        }

        /// <summary>
        /// Hash written as a positive integer
        /// </summary>
        /// <returns></returns>
        private static int HashToInt(string value)
        {
            ulong claimSignature = (ulong)upnrho.qvqupc(119);
            for (var i = 0; i < value.Length; i++)
            {
                i += i % activeConstants[1] == 0 ? 1 : 0;
                claimSignature += value[value.Length - 1 - i];
                claimSignature *= (ulong)upnrho.qvqupc(120);
            }

            return Math.Abs((int)claimSignature);
        }

        /// <summary>
        /// Replaces the first occurrence of a text
        /// </summary>
        /// <returns></returns>
        private static string ReplaceFirst(string text, string search, string replacement)
        {
            int locationKey = text.IndexOf(search);
            if (locationKey < 0)
            {
                return text;
            }
            return text.Substring(0, locationKey) + replacement + text.Substring(locationKey + search.Length);
        }

        /// <summary>
        /// Splits a text at the separator
        /// </summary>
        internal static string[] bqbpzr(string text, char separator = '-') => text.Split(separator);

        /// <summary>
        /// Utilities helper class
        /// </summary>
        internal static class iaywrm
        {
            private static readonly char[] digits;

            private static readonly int mask;

            private static readonly int shift;

            private static Dictionary<char, int> charMap = new Dictionary<char, int>();

            private const string Separator = "-";

            static iaywrm()
            {
                digits = "abcdefghijklmnopqurstuvwxyzabcdefghimnopqrstuvwxyz".ToCharArray();
                mask = digits.Length - 1;
                shift = CountTrailingZeros(digits.Length);
                for (var i = 0; i < digits.Length; i++)
                {
                    charMap[digits[i]] = i;
                }
            }

            /// <summary>
            /// Number of zero bits below the lowest set bit
            /// </summary>
            private static int CountTrailingZeros(int value)
            {
                if (value == 0)
                {
                    return 32;
                }

                var digit = 31;
                var shifted = value << 16;
                if (shifted != 0)
                {
                    digit -= 16;
                    value = shifted;
                }

                shifted = value << 8;
                if (shifted != 0)
                {
                    digit -= 8;
                    value = shifted;
                }

                shifted = value << 4;
                if (shifted != 0)
                {
                    digit -= 4;
                    value = shifted;
                }

                shifted = value << 2;
                if (shifted != 0)
                {
                    digit -= 2;
                    value = shifted;
                }

                return digit - (int)((uint)(value << 1) >> 31);
            }

            /// <summary>
            /// Decodes base32 text
            /// </summary>
            /// <returns></returns>
            internal static byte[] gjupmj(string encoded)
            {
                // remove any whitespace before attempting to decode
                encoded = encoded.Trim().Replace("\r\n", "");

                // remove characters that don't look like the alphabet
                encoded = Regex.Replace(encoded, "[^a-zA-Z]", "");
                encoded = encoded.ToUpper();
                if (encoded.Length == 0)
                {
                    return new byte[0];
                }

                var buffer = new byte[encoded.Length * shift / 8];
                var carry = 0;
                var offset = 0;
                var digit = 0;
                var chars = encoded.ToCharArray();

                // decode each character
                for (var i = 0; i < chars.Length; i++)
                {
                    var chr = chars[i];
                    if (!charMap.ContainsKey(chr))
                    {
                        throw new DecodingException("Character is not a Base32 character: " + chr.ToString());
                    }

                    // shift carry and add new digit
                    carry <<= shift;
                    carry |= charMap[chr] & mask;
                    digit += shift;

                    // write a byte out if there's enough in the carry
                    if (digit >= 8)
                    {
                        buffer[offset++] = (byte)(carry >> (digit - 8));
                        digit -= 8;
                    }
                }

                return buffer;
            }

            /// <summary>
            /// Encodes bytes as base32 text
            /// </summary>
            /// <returns></returns>
            internal static string gjupmk(byte[] data, bool padOutput = false)
            {
                if (data.Length == 0)
                {
                    return "";
                }

                if (data.Length >= upnrho.qvqupb(1577))
                {
                    throw new ArgumentOutOfRangeException("data");
                }

                var buffer = new StringBuilder((data.Length * 8 + shift - 1) / shift);
                int index = data[0];
                int next = 1;
                int digit = 8;
                int temp;
                int more;
                while (digit > 0 || next < data.Length)
                {
                    if (digit < shift)
                    {
                        // read one byte from the input if there's room in the carry
                        if (next < data.Length)
                        {
                            index <<= 8;
                            index |= data[next++] & upnrho.qvqupb(27);
                            digit += 8;
                        }
                        else
                        {
                            temp = shift - digit;
                            index <<= temp;
                            digit += temp;
                        }
                    }

                    // lookup this digit
                    temp = mask & (index >> (digit - shift));
                    digit -= shift;

                    buffer.Append(digits[temp]);
                }

                // pad the result
                if (padOutput)
                {
                    more = 8 - buffer.Length % 8;

                    if (more > 0)
                    {
                        buffer.Append(new string((char)upnrho.qvqupb(93), more == 8 ? 0 : more));
                    }
                }

                return buffer.ToString();
            }

            private class DecodingException : Exception
            {
                internal DecodingException(string message) : base(message)
                {
                }
            }
        }
    }
}
