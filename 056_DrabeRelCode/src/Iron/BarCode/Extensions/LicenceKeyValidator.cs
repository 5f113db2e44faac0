/*
 * Checks a LicenceFormat against its signed licence key, encoded due date, hashes and token. The
 * constructor pre-validates the product, validates the key with the public key selected by
 * PRIVATE_KEY_USED, decodes the due date and extracts the licensed product ID, throwing
 * LicensingException on failure. ValidateLiveLicence and ValidateLicence reject a build date on or
 * after the due day unless TestWatermark is set, then run private checks that stop at the first
 * failure and report it through a templated failureReason. The offline methods verify the token
 * signature, then either the checksum or the key hash, returning only a bool.
 */
using System;
using IronSoftware.Exceptions;
using System.Linq;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    internal class LicenceKeyValidator
    {
        /// <summary>
        /// Licence returned by the licensing library after the key is validated; its Id, Type and
        /// ExpireDate are compared with values derived from _format.
        /// </summary>
        private readonly Torsavex.Licensing.License _licence;
        /// <summary>
        /// Due date decoded from _format.DueDateTicks; every date check and the descriptor string
        /// compare against it.
        /// </summary>
        private readonly DateTime _dueToday;
        /// <summary>
        /// Numeric prefix of the last '~' segment of BuildLicensedTo, so "x~123abc" gives 123. The
        /// pattern allows no sign, so the value is never negative and the % 4 index in
        /// BuildLicenceDescriptor stays within 0 to 3.
        /// </summary>
        private readonly int _licensedProductID;
        public LicenceFormat _format;

        ///<exception cref="LicensingException">In the event the license key provided is not valid.</exception>
        public LicenceKeyValidator(LicenceFormat format)
        {
            _format = format;

            // Pre-validation runs before any key-dependent field is set; a null message falls back
            // to a generic text.
            if (!LicencingKeys.PreValidateKey(_format.Product, out string preValidationMessage))
            {
                throw new LicensingException(preValidationMessage ?? "Invalid Licence Key");
            }

            // Throws LicensingException when the key fails the library's validation, so an
            // instance never exists without a validated licence.
            _licence = GetValidatedLicence();
            _dueToday = UnixTimeStampToDateTime(_format.DueDateTicks);
            var dueBuild = _format.BuildLicensedTo.Split(new[] { '~' }).Last();
            // If the last segment has no leading digits the match is empty, and int.Parse throws a
            // FormatException rather than a LicensingException.
            _licensedProductID = int.Parse(Regex.Match(dueBuild, "^[0-9]*").Value);
        }

        /// <summary>
        /// Every exception here, not only licensing ones, becomes a false result with a templated
        /// reason. A signature failure also reports the last three '~' segments of the token.
        /// </summary>
        public bool ValidateLiveLicence(LicenceContext _contextLog, out string failureReason)
        {
            try
            {
                if (!_format.TestWatermark)
                {
                    if (!IsNotExpired(_format.Product.BuildDate.Date, _contextLog, out failureReason))
                    {
                        return false;
                    }
                }

                if (!PerformLiveValidation(_contextLog, out failureReason))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                string msg;
                if (e.Message.Contains("Couldn't verify signature"))
                {
                    string tokenSpec = ExposeTokenSpec(_format.TokenReceived);
                    msg = $"{_format.Product.Name} Invalid License Key, Product License: {_format.Product.Name}, Token: {tokenSpec}, Version: {_format.Product.Version}.";
                    IronSoftware.Logger.Log($"Vendor License verify error, please contact support@vendor.example for more information. error message: {e.Message}", ConsoleColor.DarkYellow);
                }
                else
                {
                    msg = $"Vendor License verify error:  {e.Message}";
                    IronSoftware.Logger.Log(msg, ConsoleColor.DarkYellow);
                }

                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                return false;
            }

            failureReason = null;
            return true;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. They compare the licence Id with
        /// _licensedProductID, check the licence-type expiry window, and then, only when
        /// DueInfoFromLicenceServer is set, check the licence expiry and the token prefix.
        /// </summary>
        public bool PerformLiveValidation(LicenceContext _contextLog, out string failureReason)
        {
            if (!VerifyLicenseKey(_contextLog, out failureReason))
            {
                return false;
            }

            if (!LicenceTypeNotExpired(_contextLog, out failureReason))
            {
                return false;
            }

            if (_format.DueInfoFromLicenceServer && !VerifyValidLicense(_contextLog, out failureReason))
            {
                return false;
            }

            failureReason = null;
            return true;
        }

        /// <summary>
        /// Same shape as ValidateLiveLicence, but it runs the usage chain and catches only the
        /// library's LicenseException. Other exceptions, such as a FormatException from a
        /// non-numeric licence Id, reach the caller.
        /// </summary>
        public bool ValidateLicence(LicenceContext _contextLog, out string failureReason)
        {
            try
            {
                if (!_format.TestWatermark)
                {
                    if (!IsNotExpired(_format.Product.BuildDate.Date, _contextLog, out failureReason))
                    {
                        return false;
                    }
                }

                if (!PerformLicenseUsageValidation(_contextLog, out failureReason))
                {
                    return false;
                }
            }
            catch (Torsavex.Licensing.LicenseException e)
            {
                string msg;
                // Only messages containing "expired" get the product-specific text, with
                // BuildLicensedToExpire formatted as year-month-day; all others are logged with a
                // generic message.
                if (e.Message.Contains("expired"))
                {
                    msg = "The license for " + _format.Product.Name + " expired on " + string.Format("{0:yyyy-MM-dd}", _format.BuildLicensedToExpire) + ", Version: " + _format.Product.Version + ".";
                }
                else
                {
                    msg = "License could not be validated.";
                    IronSoftware.Logger.Log(msg, ConsoleColor.DarkYellow);
                }

                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                return false;
            }

            failureReason = null;
            return true;
        }

        /// <summary>
        /// Same as PerformLiveValidation, with ChallengeLicenceKeyValidation inserted after the Id
        /// match.
        /// </summary>
        public bool PerformLicenseUsageValidation(LicenceContext _contextLog, out string failureReason)
        {
            if (!VerifyLicenseKey(_contextLog, out failureReason))
            {
                return false;
            }

            if (!ChallengeLicenceKeyValidation(_contextLog, out failureReason))
            {
                return false;
            }

            if (!LicenceTypeNotExpired(_contextLog, out failureReason))
            {
                return false;
            }

            if (_format.DueInfoFromLicenceServer && !VerifyValidLicense(_contextLog, out failureReason))
            {
                return false;
            }

            failureReason = null;
            return true;
        }

        /// <summary>
        /// Returns true only when the given date is before the due day (or TestWatermark is set)
        /// and both the token signature and the checksum match; the expiry reason is discarded.
        /// </summary>
        public bool VerifyLicenseKeyOffline(DateTime dateTime, LicenceContext _contextLog)
        {
            if (!_format.TestWatermark)
            {
                if (!IsNotExpired(dateTime, _contextLog, out _))
                {
                    return false;
                }
            }

            return IsNotShortLived();
        }

        public bool IsNotShortLived()
        {
            if (!VerifyTokenSignature())
            {
                return false;
            }

            return VerifyChecksum();
        }

        /// <summary>
        /// Like VerifyLicenseKeyOffline, but after the signature check it returns true when KeyHash
        /// does not equal the hash of the descriptor.
        /// </summary>
        public bool VerifyLicenseKeyIsValid(DateTime dateTime, LicenceContext _contextLog)
        {
            if (!_format.TestWatermark)
            {
                if (!IsNotExpired(dateTime, _contextLog, out _))
                {
                    return false;
                }
            }

            return HasValidTokenWithOtherKey();
        }

        public bool HasValidTokenWithOtherKey()
        {
            if (!VerifyTokenSignature())
            {
                return false;
            }

            return KeyHashDiffers();
        }

        private bool KeyHashDiffers()
        {
            string op = BuildLicenceDescriptor();
            string opHash = LicenceCrypto.CreateHash(op);
            return _format.KeyHash != opHash;
        }

        private bool VerifyChecksum()
        {
            // Field order and the '_' and '.' separators must match those used when ChecksumHash
            // was produced. The token contributes everything after its first '~' segment, and the
            // product ID is encrypted with the salt for PRIVATE_KEY_USED before hashing.
            string op = _format.PRIVATE_KEY_USED + "_" + _format.BuildLicensedTo + "_" + _format.KeyHash + "_" + GetReversedLicenseKey()
                + "." + _format.DueDateTicks + "_" + _format.BuildLicensedForDev + "_" + JoinTokenParts(_format.TokenReceived, '~');
            string productPart = LicenceCrypto.Encrypt(_licensedProductID.ToString("D"), LicencingKeys.LicenseSalts[_format.PRIVATE_KEY_USED]);
            string checksum = LicenceCrypto.CreateHash(op + productPart);
            bool matches = _format.ChecksumHash == checksum;
            return matches;
        }

        private bool ChallengeLicenceKeyValidation(LicenceContext _contextLog, out string failureReason)
        {
            // Hashes the descriptor, decrypts that hash with the salt for PRIVATE_KEY_USED, and
            // requires the result to equal the licence's Type.
            string op = BuildLicenceDescriptor();
            string opHash = LicenceCrypto.CreateHash(op);
            string salt = LicenceCrypto.Decrypt(opHash, LicencingKeys.LicenseSalts[_format.PRIVATE_KEY_USED]);

            if (salt != _licence.Type)
            {
                string error = "Invalid License.";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, error);
                return false;
            }

            failureReason = null;
            return true;
        }

        private bool VerifyTokenSignature()
        {
            // Keyed hash over the pipe-joined key fields, ChecksumHash included, compared with the
            // token's first '~' segment. The remaining segments are what VerifyChecksum covers.
            string op = _format.PRIVATE_KEY_USED + "|" + _format.BuildLicensedTo + "|" + _format.KeyHash + "|" + GetReversedLicenseKey()
                + "|" + _format.ChecksumHash + "|" + _format.DueDateTicks + "|" + _format.BuildLicensedForDev;
            string signature = LicenceCrypto.CreateKeyedHash(op, LicencingKeys.LicenseSalts[_format.PRIVATE_KEY_USED]);
            return signature == _format.TokenReceived.Split(new[] { '~' })[0];
        }

        private bool VerifyValidLicense(LicenceContext _contextLog, out string failureReason)
        {
            if (_licence.ExpireDate is null)
            {
                string msg = "License expire date is not defined. Please contact sales@vendor.example for more information.";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                IronSoftware.Logger.Log(failureReason, ConsoleColor.DarkYellow);
                return false;
            }

            // The absolute value makes a gap in either direction fail, so an expiry more than
            // DoesNotExpire days before or after _dueToday is rejected. The null check above
            // guarantees .Value has a value.
            if (Math.Abs((_licence.ExpireDate - _dueToday).Value.TotalDays) > LicencingKeys.DoesNotExpire)
            {
                string msg = "License has expired. Please contact sales@vendor.example for more information.";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                IronSoftware.Logger.Log(failureReason, ConsoleColor.DarkYellow);
                return false;
            }

            // The token must begin with the fixed product marker under invariant-culture
            // comparison.
            if (!StringHelper.StartsWith(_format.TokenReceived, "DRABERELCODE", StringComparison.InvariantCulture))
            {
                string msg = "Invalid License, code 401d. Please contact support@vendor.example for more information.";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                IronSoftware.Logger.Log(failureReason, ConsoleColor.DarkYellow);
                return false;
            }

            failureReason = null;
            return true;
        }

        private bool LicenceTypeNotExpired(LicenceContext _contextLog, out string failureReason)
        {
            // Same absolute-gap rule as VerifyValidLicense, applied to BuildLicensedToExpire.
            if (Math.Abs((_format.BuildLicensedToExpire - _dueToday).TotalDays) > LicencingKeys.DoesNotExpire)
            {
                string msg = "License type has expired.";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                IronSoftware.Logger.Log(failureReason, ConsoleColor.DarkYellow);
                return false;
            }

            failureReason = null;
            return true;
        }

        private bool VerifyLicenseKey(LicenceContext _contextLog, out string failureReason)
        {
            // int.Parse throws when the licence Id is not numeric; ValidateLiveLicence turns that
            // into a false result, while ValidateLicence lets it propagate.
            int licenceId = int.Parse(_licence.Id);
            if (licenceId != _licensedProductID)
            {
                string msg = "License key doesn't match.";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                IronSoftware.Logger.Log(failureReason, ConsoleColor.DarkYellow);
                return false;
            }

            failureReason = null;
            return true;
        }

        private bool IsNotExpired(DateTime dateTime, LicenceContext _contextLog, out string failureReason)
        {
            // Only the date parts are compared, and equality fails, so a date falling on the due
            // day itself already counts as expired.
            if (dateTime.Date >= _dueToday.Date)
            {
                var msg = _format.Product.Name + ": " + string.Format("The license '{0}' has expired. As of {1:MMMM dd, yyyy}", _format.LicenseName, _dueToday)
                    + ", the license for " + _format.Product.Name + " is no longer valid. Please renew the license to continue using " + _format.Product.DisplayName + ".";
                failureReason = NugetInstanceLicence.InvalidatedTemplate(_contextLog, msg);

                IronSoftware.Logger.Log($"License Server maybe offline - build date expired", ConsoleColor.DarkYellow);
                return false;
            }

            failureReason = null;
            return true;
        }

        private Torsavex.Licensing.License GetValidatedLicence()
        {
            try
            {
                var validationData = generateLicence();
                // The public key comes from generateLicence, chosen by PRIVATE_KEY_USED; the two
                // null arguments are passed as they are.
                var licence = validationData.Validate(_format.LicenseKey, null, null);

                return licence;
            }
            catch (Exception e)
            {
                string error = "Validation error:" + e.Message + " | License could not be validated for " + _format.LicenseName + ", please contact support@vendor.example for more information.";
                IronSoftware.Logger.Log(error, ConsoleColor.DarkYellow);
                throw new LicensingException(error);
            }
        }

        private Torsavex.Licensing.ValidationData generateLicence()
        {
            var validationData = new Torsavex.Licensing.ValidationData();
            validationData.PublicKey = LicencingKeys.LicensePublicKeys[_format.PRIVATE_KEY_USED];
            return validationData;
        }

        private static string ExposeTokenSpec(string Token)
        {
            // Keeps the last three '~' segments in order, so "a~b~c~d~e" gives "c~d~e"; a token
            // with three or fewer segments is returned whole.
            string router = Token;
            var uses = router.Split(new[] { '~' });
            return String.Join("~", uses.Reverse().Take(3).Reverse().ToArray());
        }

        private static DateTime UnixTimeStampToDateTime(string ticks)
        {
            string h;
            double unixTimeStamp;
            DateTime date;
            try
            {
                // Two leading characters are stripped when the string starts with TICK_PREFIX,
                // otherwise one; the rest is read as hex.
                h = ticks.StartsWith(LicenceFormat.TICK_PREFIX, StringComparison.InvariantCulture) ? ticks.Substring(2) : ticks.Substring(1);
                // BitConverter reads eight bytes in the machine's byte order. The value is then
                // added as days, not seconds, so 1.5 lands one and a half days after the epoch
                // start.
                unixTimeStamp = BitConverter.ToDouble(HexConverter.HexStringToBytes(h), 0);
                DateTime dtDateTime = DateTime.ParseExact("19700101", "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                date = dtDateTime.AddDays(unixTimeStamp);
            }
            catch (Exception e)
            {
                // Any failure, including a null or too-short string, is logged and rethrown as
                // LicensingException, so the constructor fails as a whole.
                string msg = "Problem seeding DueDateTime:" + e.Message + " | License due time could not be validated for " + ticks + ", please contact support@vendor.example for more information.";
                IronSoftware.Logger.Log(msg, ConsoleColor.DarkYellow);
                throw new LicensingException(msg);
            }
            return date;
        }

        private string BuildLicenceDescriptor()
        {
            // Starts with the salt-entry element at _licensedProductID % 4, so ID 123 picks index
            // 3. The invariant-culture date at the end keeps the string the same under every
            // locale.
            string op = string.Format("{0}", LicencingKeys.LicenseSalts[_format.PRIVATE_KEY_USED][_licensedProductID % 4]);
            op += string.Format("{0}", _licensedProductID);
            op += "_";
            op += _format.BuildLicensedTo;
            op += "_";
            op += _format.BuildLicensedForDev;
            op += "_";
            op += _format.DueDateTicks;
            op += "_";
            op += _dueToday.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            return op;
        }

        private static string JoinTokenParts(string token, char separator)
        {
            string joiner = string.Format("{0}", separator);
            string router = token;
            // Drops the first segment and rejoins the rest, so "sig~a~b" gives "a~b".
            return string.Join(joiner, router.Split(new[] { separator }).Skip(1).ToArray());
        }

        private string GetReversedLicenseKey()
        {
            // Reverses the key character by character, so "abc" becomes "cba".
            return new string(_format.LicenseKey.Reverse().ToArray());
        }
    }
}
