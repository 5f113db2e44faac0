/*
 * Validates a parsed license key in two layers. The constructor does all the decoding up front: it
 * confirms the product is in the key tables, decrypts the serial, decodes the expiry and parses a
 * version number, throwing if any step fails. Validate and ValidateFull then check the release
 * date for non-perpetual keys and run the per-field checks in a fixed order, stopping at the first
 * failure and returning its message. IsIntact and IsEditionIntact instead recompute hashes over
 * the key's own fields with the product's salt.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Torsavex.Licensing;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Checks a license key against its decrypted Torsavex license and its own hashes. Construction
    /// throws LicensingException for an unknown product, an undecryptable serial or an unreadable
    /// expiry.
    /// </summary>
    internal class LicenseKeyValidator
    {
        /// <summary>
        /// Decrypted from Key.Serial with the product's public key; CheckId, CheckType and
        /// CheckExpiry compare its fields with the key.
        /// </summary>
        private readonly StringLicense license;
        /// <summary>
        /// Decoded from Key.EncodedExpiry; both the key's ExpiryDate and the license's ExpireDate
        /// must lie within one day of it.
        /// </summary>
        private readonly DateTime expiry;
        /// <summary>
        /// First run of digits in the last dot-separated part of VersionTag, e.g. "1.4.17" gives
        /// 17; a last part with no digits makes int.Parse throw FormatException out of the
        /// constructor.
        /// </summary>
        private readonly int version;
        public LicenseKeyData Key;

        public LicenseKeyValidator(LicenseKeyData key)
        {
            this.Key = key;
            // Runs before decryption, so an unknown product name fails before any serial is
            // decrypted.
            this.EnsureProductKnown();
            //Decrypt the license from the serial.
            this.license = this.DecryptLicense();
            //Decode our expiry date and version
            this.expiry = DecodeDate(this.Key.EncodedExpiry);
            var lastPart = this.Key.VersionTag.Split(new char[1] { '.' }).Last<string>();
            this.version = int.Parse(Regex.Match(lastPart, "(\\d+)").Value);
        }

        /// <summary>
        /// Any exception thrown by the checks is caught, logged and turned into a false result with
        /// a message; a message containing "Error code: 76" (case-sensitive) gets the hosting-plan
        /// text instead of the generic one.
        /// </summary>
        public bool Validate(out string message)
        {
            try
            {
                if (!this.Key.IsPerpetual)
                {
                    if (!this.CheckReleaseDate(this.Key.Product.ReleaseDate.Date, out message))
                    {
                        return false;
                    }
                }
                if (!this.CheckLicense(out message))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Error code: 76"))
                {
                    var keyTail = LastThreeParts(this.Key.KeyText);
                    message = this.Key.Product.Name + " " + this.Key.Product.Name + " is Azure Hosted on Premier Plan " + keyTail + ".\n\"Fix this by moving to Basic Plan of Higher, or Deploy/Run from non-cloud environments.\"\n\"Scaling Options: " + this.Key.Product.InfoUrl + "\"";
                    Logger.Log("Error Validating License Key: " + ex.Message + "\n[Read-about-licensing-restrictions::{License.LicensingDocsUrl}]", ConsoleColor.DarkYellow);
                    return false;
                }
                message = "Valid is not valid license: " + ex.Message + "\n[Read-about-licensing-restrictions::{License.LicensingDocsUrl}]";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }
            // A null message signals success to callers.
            message = null;
            return true;
        }

        /// <summary>
        /// The id is compared first, then the key's expiry date, and the license expiry only for
        /// subscription keys; int.Parse in CheckId can throw, which Validate catches.
        /// </summary>
        public bool CheckLicense(out string message)
        {
            if (!this.CheckId(out message))
            {
                return false;
            }
            if (!this.CheckExpiryDate(out message))
            {
                return false;
            }
            if (this.Key.IsSubscription && !this.CheckExpiry(out message))
            {
                return false;
            }
            message = null;
            return true;
        }

        /// <summary>
        /// Unlike Validate, only TorsavexLicenseException is caught here, so any other exception
        /// propagates. Error code 101 is reported as an expired key.
        /// </summary>
        public bool ValidateFull(out string message)
        {
            try
            {
                if (!this.Key.IsPerpetual)
                {
                    if (!this.CheckReleaseDate(this.Key.Product.ReleaseDate.Date, out message))
                    {
                        return false;
                    }
                }
                if (!this.CheckLicenseFull(out message))
                {
                    return false;
                }
            }
            catch (TorsavexLicenseException ex)
            {
                // Matches the exact lowercase substring "error code 101", not the "Error code: 76"
                // form tested in Validate.
                if (ex.Message.Contains("error code 101"))
                {
                    message = "Your License Key has expired.\r\nPlease update the Iron Software Nuget packages to the most recent version.\r\nIf you need an extended license, please contact " + this.Key.Product.Name + " at " + string.Format("{0:yyyy-MM-dd}", this.Key.ExpiryDate) + ".\r\nFor more info, contact us at " + this.Key.Product.InfoUrl + ".";
                    return false;
                }
                message = "License Key is not valid.  Please refer to License activation docs.";
                return false;
            }
            message = null;
            return true;
        }

        /// <summary>
        /// Same sequence as CheckLicense with CheckType inserted after the id check, so a
        /// fingerprint mismatch is reported before any date problem.
        /// </summary>
        public bool CheckLicenseFull(out string message)
        {
            if (!this.CheckId(out message))
            {
                return false;
            }
            if (!this.CheckType(out message))
            {
                return false;
            }
            if (!this.CheckExpiryDate(out message))
            {
                return false;
            }
            if (this.Key.IsSubscription && !this.CheckExpiry(out message))
            {
                return false;
            }
            message = null;
            return true;
        }

        /// <summary>
        /// Takes the date to test instead of the product release date; perpetual keys skip the date
        /// test and only need the hashes to match.
        /// </summary>
        public bool IsValidAt(DateTime date)
        {
            if (!this.Key.IsPerpetual)
            {
                string message;
                return this.CheckReleaseDate(date, out message) && this.IsIntact();
            }
            return this.IsIntact();
        }

        /// <summary>
        /// The checksum is tested first; the signature is computed only when it passes.
        /// </summary>
        public bool IsIntact()
        {
            return this.HasValidChecksum() && this.HasValidSignature();
        }

        public bool IsValidEditionAt(DateTime date)
        {
            if (!this.Key.IsPerpetual)
            {
                string message;
                return this.CheckReleaseDate(date, out message) && this.IsEditionIntact();
            }
            return this.IsEditionIntact();
        }

        /// <summary>
        /// Same checksum test as IsIntact, paired with HasUnexpectedEdition, which is true when
        /// Key.Edition differs from the fingerprint hash.
        /// </summary>
        public bool IsEditionIntact()
        {
            return this.HasValidChecksum() && this.HasUnexpectedEdition();
        }

        private bool HasUnexpectedEdition()
        {
            var fingerprint = this.BuildFingerprint();
            var hash = KeyHasher.Hash(fingerprint);
            return this.Key.Edition != hash;
        }

        private bool HasValidSignature()
        {
            // Pipe-joined key fields with the serial reversed and the key text minus its first dot
            // segment; that first segment is the checksum tested in HasValidChecksum.
            var text = this.Key.ProductCode + "|" + this.Key.VersionTag + "|" + this.Key.Edition + "|" + this.ReversedSerial() + "|" + this.Key.EncodedExpiry + "|" + this.Key.Licensee + "|" + JoinWithoutFirst(this.Key.KeyText, '.');
            // The version is zero-padded to four digits before deriving the salt, e.g. 17 becomes
            // "0017".
            var salt = KeyHasher.Derive(this.version.ToString("0000"), KeyTables.Salts[this.Key.ProductCode]);
            var hash = KeyHasher.Hash(text + salt);
            var matches = this.Key.Signature == hash;
            return matches;
        }

        /// <summary>
        /// Hashes the same fingerprint as HasUnexpectedEdition, encodes it with the product salt
        /// and requires the result to equal the decrypted license's Type.
        /// </summary>
        private bool CheckType(out string message)
        {
            var fingerprint = this.BuildFingerprint();
            var hash = KeyHasher.Hash(fingerprint);
            var type = KeyHasher.Encode(hash, KeyTables.Salts[this.Key.ProductCode]);

            if (type != this.license.Type)
            {
                message = "License invalid please contact support.";
                return false;
            }

            message = null;
            return true;
        }

        private bool HasValidChecksum()
        {
            // Includes Signature, so the checksum also covers the signature.
            var text = this.Key.ProductCode + "|" + this.Key.VersionTag + "|" + this.Key.Edition + "|" + this.ReversedSerial() + "|" + this.Key.Signature + "|" + this.Key.EncodedExpiry + "|" + this.Key.Licensee;
            var checksum = KeyHasher.Sign(text, KeyTables.Salts[this.Key.ProductCode]);
            // For key text "AAA.BBB.CCC" the signed value must equal "AAA".
            return checksum == this.Key.KeyText.Split(new char[1] { '.' })[0];
        }

        private bool CheckExpiry(out string message)
        {
            // Check the license expiry is in sync with the key expiry
            var licenseExpirationDate = this.license.ExpireDate;
            // A license without an expiry fails here rather than in the date comparison below.
            if (!licenseExpirationDate.HasValue)
            {
                message = "License Expiration Date Missing from License Key.  Please refer to License activation docs.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            var difference = licenseExpirationDate.Value - this.expiry;

            // Tolerance is one day either way: 0.5 days apart passes, 1.5 days apart fails.
            if (Math.Abs(difference.TotalDays) > 1.0)
            {
                message = "License Key Expiry is not sync with Start Date.  Please refer to License activation docs.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }
            if (!StringExtensions.ContainsText(this.Key.KeyText, "debug", StringComparison.InvariantCulture))
            {
                message = "Unable to connect to license server. Please check your internet connection.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        private bool CheckExpiryDate(out string message)
        {
            // Compares the key's stated expiry with the one decoded from EncodedExpiry, allowing
            // up to one day of difference in either direction.
            if (Math.Abs((this.Key.ExpiryDate - this.expiry).TotalDays) > 1.0)
            {
                message = "License Start Date is invalid. Please contact support.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }
            message = null;
            return true;
        }

        private bool CheckId(out string message)
        {
            // The license Id must be an integer string; otherwise int.Parse throws.
            var id = int.Parse(this.license.Id);
            if (id != this.version)
            {
                message = "Id mismatch, please contact support.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }
            message = null;
            return true;
        }

        private bool CheckReleaseDate(DateTime date, out string message)
        {
            // Only the date parts are compared, and the check fails on the expiry day itself, not
            // just after it.
            if (date.Date >= this.expiry.Date)
            {
                message = this.Key.Product.Name + " License Expired, please update Iron Software package " + string.Format("{0} ({1:yyyy-MM-dd})", this.Key.ProductVersion, this.expiry) + ", or contact " + this.Key.Product.Name + " via email " + this.Key.Product.SupportEmail + " and they can issue you a new license.";
                Logger.Log("Equipment Clock is outside License Validity Period", ConsoleColor.DarkYellow);
                return false;
            }
            message = null;
            return true;
        }

        private StringLicense DecryptLicense()
        {
            try
            {
                var serialManager = this.CreateSerialManager();
                // Passes null for the two other arguments; any exception from creating the manager
                // or validating is logged and rethrown as LicensingException.
                var result = serialManager.Validate(this.Key.Serial, null, null);
                return result;
            }
            catch (Exception ex)
            {
                var message = "License Key Failure to Decrypt: '" + ex.Message + "' Version:" + this.Key.ProductVersion + " Please contact support to correct this.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                throw new LicensingException(message);
            }
        }

        private SerialManager CreateSerialManager()
        {
            var serialManager = new SerialManager()
            {
                PublicKey = KeyTables.PublicKeys[this.Key.ProductCode]
            };
            return serialManager;
        }

        private void EnsureProductKnown()
        {
            // The name is uppercased, trimmed and stripped of spaces before lookup, e.g. "Bar
            // Code" becomes "BARCODE"; both the salt and public-key tables must contain it, each
            // failure with its own message.
            var upper = this.Key.Product.Name.ToUpperInvariant().Trim().Replace(" ", "");
            if (!KeyTables.Salts.ContainsKey(upper))
            {
                Logger.Log("Version mismatch (2), please contact support.", ConsoleColor.DarkYellow);
                throw new LicensingException("Version mismatch (2): " + this.Key.ProductCode + ",");
            }
            if (!KeyTables.PublicKeys.ContainsKey(upper))
            {
                var message = "You have an older Iron Software product.  Please update to latest. Version mismatch (2), please contact support.";
                Logger.Log(message, ConsoleColor.DarkYellow);
                throw new LicensingException(message);
            }
        }

        private static string LastThreeParts(string text)
        {
            // Keeps the last three dot-separated parts in their original order, e.g. "a.b.c.d"
            // gives b, c, d joined by the table separator; shorter text keeps every part.
            var str = string.Join(StringTable.Get(5108), text.Split(new char[1] { '.' }).Reverse().Take(3).Reverse().ToArray());
            return str;
        }

        private static DateTime DecodeDate(string encoded)
        {
            try
            {
                // Drops a two-character prefix when the text starts with DatePrefix, otherwise a
                // single leading character.
                var str = encoded.StartsWith(LicenseKeyData.DatePrefix, StringComparison.InvariantCulture) ? encoded.Substring(2) : encoded.Substring(1);
                // The first eight decoded bytes are read as a double day count, so fractional days
                // carry into the time of day.
                var num = BitConverter.ToDouble(KeyEncoding.Decode(str), 0);
                var exact = DateTime.ParseExact(StringTable.Get(5000), StringTable.Get(5027), CultureInfo.InvariantCulture);
                var date = exact.AddDays(num);
                exact = date;
                return exact;
            }
            catch (Exception ex)
            {
                var message = "License Key Unexpected Error: '" + ex.Message + ".  License:'" + encoded + ".'";
                Logger.Log(message, ConsoleColor.DarkYellow);
                throw new LicensingException(message);
            }
        }

        /// <summary>
        /// Shared by CheckType and HasUnexpectedEdition; picks the salt element at index version %
        /// 4 (17 gives index 1) and adds the version, VersionTag, Licensee, EncodedExpiry and
        /// formatted expiry.
        /// </summary>
        private string BuildFingerprint()
        {
            return string.Format(StringTable.Get(4876), KeyTables.Salts[this.Key.ProductCode][this.version % 4]) + string.Format(StringTable.Get(4889), this.version) + StringTable.Get(4892) + this.Key.VersionTag + StringTable.Get(4892) + this.Key.Licensee + StringTable.Get(4892) + this.Key.EncodedExpiry + StringTable.Get(4892) + this.expiry.ToString(StringTable.Get(4896), CultureInfo.InvariantCulture);
        }

        private static string JoinWithoutFirst(string text, char separator)
        {
            // Drops the first segment and rejoins the rest, e.g. "AAA.BBB.CCC" yields the parts
            // BBB and CCC.
            return string.Join(string.Format(StringTable.Get(4804), separator), text.Split(new char[1] { separator }).Skip(1).ToArray());
        }

        private string ReversedSerial()
        {
            // Reverses the serial character by character for use in the signature and checksum
            // texts.
            return new string(this.Key.Serial.Reverse().ToArray());
        }
    }
}
