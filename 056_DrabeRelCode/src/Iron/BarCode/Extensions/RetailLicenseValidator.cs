/*
 * Checks a retail licence record in layers. The constructor loads the key through a Torsavex
 * validator that uses the product's public key, decodes the expiry field and takes a numeric id
 * from the key body. Validate and ValidateWithType compare the Torsavex licence's id, type and
 * expiry with the record's own fields and turn failures into messages through rnfeqf.sfcelf. The
 * Quick methods never consult the Torsavex result: they rebuild a checksum and hashes from the
 * record's fields and compare them with stored values.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware;
using System.Globalization;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Validates one retail licence record against the key loaded through Torsavex Licensing. The
    /// constructor throws LicensingException when the key cannot be loaded or the expiry field
    /// cannot be parsed, so an instance always holds a loaded licence, an expiry date and a numeric
    /// id.
    /// </summary>
    internal class RetailLicenseValidator
    {
        /// <summary>
        /// The Torsavex result; its Id, Type and ExpireDate are the reference values for the full
        /// checks.
        /// </summary>
        private readonly Torsavex.Licensing.anf validatedLicense;
        /// <summary>
        /// Decoded once from License.rthtxt, and every date check compares against it.
        /// </summary>
        private readonly DateTime expiryDate;
        /// <summary>
        /// Must equal the Torsavex id, and also feeds BuildTypeSource and IsSignatureValid.
        /// </summary>
        private readonly int licenseId;

        /// <summary>
        /// The readonly fields above come from the record held at construction and are not
        /// recomputed if this field is reassigned.
        /// </summary>
        public rnfeql License;

        #region Constructors
        public RetailLicenseValidator(rnfeql license)
        {
            License = license;
            string message;

            // This check runs before LoadLicense, so a record it rejects never reaches the Torsavex
            // validator. A null message falls back to a fixed text.
            if (!rnfept.fjjjvj(License.rthtxn, out message))
            {
                throw new LicensingException(message ?? rnfewj.wpckcy(41334));
            }

            // LoadLicense and ParseExpiryDate both rethrow failures as LicensingException, so
            // construction stops at the first one.
            validatedLicense = LoadLicense();
            expiryDate = ParseExpiryDate(License.rthtxt);

            string keyBody = License.rthtxp;
            // Only the text after the last separator is searched for the id; with no separator,
            // the whole body is searched.
            string lastSegment = keyBody.Split(new char[] { (char)rnfewk.wpckdb(94) }).Last();
            Match idMatch = Regex.Match(lastSegment, rnfewj.wpckcy(41412));
            // If the regex finds nothing, Value is empty and int.Parse throws FormatException,
            // which is not wrapped in LicensingException.
            licenseId = int.Parse(idMatch.Value);
        }
        #endregion

        /// <summary>
        /// Any exception from the date check or ValidateCore is caught here, so the caller gets a
        /// message rather than an exception.
        /// </summary>
        public bool Validate(rnfefz context, out string message)
        {
            try
            {
                if (!License.rthtxy)
                {
                    if (!CheckNotExpired(License.rthtxn.lcdaxw.Date, context, out message))
                    {
                        return rnfewk.wpckdb(1) != 0;
                    }
                }
                if (!ValidateCore(context, out message))
                {
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            catch (Exception ex)
            {
                string error;

                // For this message text, the user sees an error built from record fields and the
                // tail of License.rthtxv, while the raw exception text only goes to the log.
                if (ex.Message.Contains(rnfewj.wpckcy(41416)))
                {
                    string keyTail = GetLastSegments(License.rthtxv);
                    error = License.rthtxn.lcdaxx + rnfewj.wpckcy(41424) + License.rthtxn.lcdaxx + rnfewj.wpckcy(41015) + keyTail + rnfewj.wpckcy(40977) + License.rthtxn.lcdaxy + rnfewj.wpckcy(41057);
                    Logger.Log(rnfewj.wpckcy(41141) + ex.Message + rnfewj.wpckcy(41186), ConsoleColor.DarkYellow);
                }
                else
                {
                    error = rnfewj.wpckcy(41184) + ex.Message + rnfewj.wpckcy(41186);
                    Logger.Log(error, ConsoleColor.DarkYellow);
                }

                message = rnfeqf.sfcelf(context, error);

                return rnfewk.wpckdb(1) != 0;
            }

            // Reached only when every enabled check passed.
            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// The first failing check supplies message and stops the rest; the Torsavex expiry check
        /// runs only when License.rthtxx is set.
        /// </summary>
        public bool ValidateCore(rnfefz context, out string message)
        {
            if (!CheckLicenseId(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            if (!CheckDateConsistency(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            if (License.rthtxx && !CheckExpireDate(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// This works like Validate but also checks the licence type, and it catches only the Torsavex
        /// licensing exception. Any other exception propagates to the caller.
        /// </summary>
        public bool ValidateWithType(rnfefz context, out string message)
        {
            try
            {
                if (!License.rthtxy)
                {
                    if (!CheckNotExpired(License.rthtxn.lcdaxw.Date, context, out message))
                    {
                        return rnfewk.wpckdb(1) != 0;
                    }
                }

                if (!ValidateWithTypeCore(context, out message))
                {
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            catch (Torsavex.Licensing.ags ex)
            {
                ex.GetType();
                string error;

                // This branch builds its error from License.rthtxw and logs nothing, unlike the
                // else branch.
                if (ex.Message.Contains(rnfewj.wpckcy(42812)))
                {
                    error = rnfewj.wpckcy(42756) + License.rthtxn.lcdaxx + rnfewj.wpckcy(42766) + string.Format(rnfewj.wpckcy(42859), License.rthtxw) + rnfewj.wpckcy(42866) + License.rthtxn.lcdaxy + rnfewj.wpckcy(42875);
                }
                else
                {
                    error = rnfewj.wpckcy(42933);
                    Logger.Log(error, ConsoleColor.DarkYellow);
                }

                message = rnfeqf.sfcelf(context, error);

                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Same order as ValidateCore, with CheckLicenseType after the id check, so a wrong id is
        /// reported before a wrong type.
        /// </summary>
        public bool ValidateWithTypeCore(rnfefz context, out string message)
        {
            if (!CheckLicenseId(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            if (!CheckLicenseType(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            if (!CheckDateConsistency(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            if (License.rthtxx && !CheckExpireDate(context, out message))
            {
                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        #region Quick Validation

        /// <summary>
        /// This is a cheaper path that skips Torsavex's id, type and expiry checks and uses only the
        /// checksum and a locally computed signature, with the caller supplying the date.
        /// </summary>
        public bool QuickValidate(DateTime date, rnfefz context)
        {
            // When License.rthtxy is set, the date gate is skipped; otherwise the message from
            // CheckNotExpired is discarded, although that check still logs.
            if (!License.rthtxy)
            {
                if (CheckNotExpired(date, context, out _))
                {
                    return QuickValidateSignature();
                }

                return rnfewk.wpckdb(1) != 0;
            }

            return QuickValidateSignature();
        }

        /// <summary>
        /// The checksum runs first, so the signature hash is computed only when the checksum
        /// segment matches.
        /// </summary>
        public bool QuickValidateSignature()
        {
            if (IsChecksumValid())
            {
                return IsSignatureValid();
            }

            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Same date gate as QuickValidate, but the type hash decides the result.
        /// </summary>
        public bool QuickValidateWithType(DateTime date, rnfefz context)
        {
            if (!License.rthtxy)
            {
                if (CheckNotExpired(date, context, out _))
                {
                    return QuickValidateTypeHash();
                }

                return rnfewk.wpckdb(1) != 0;
            }

            return QuickValidateTypeHash();
        }

        public bool QuickValidateTypeHash()
        {
            if (IsChecksumValid())
            {
                return HasDifferentTypeHash();
            }

            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// True exactly when the stored License.rthtxq and the freshly computed type hash differ.
        /// </summary>
        private bool HasDifferentTypeHash()
        {
            string typeSource = BuildTypeSource();
            string typeHash = rnfeqg.kmejom(typeSource);

            return License.rthtxq != typeHash;
        }

        /// <summary>
        /// Joins the record fields, the reversed key and the rejoined License.rthtxv segments in a
        /// fixed order with table separators, appends the encoded id and hashes the whole; any
        /// change of field, separator or order changes the result compared with License.rthtxs.
        /// </summary>
        private bool IsSignatureValid()
        {
            string signatureSource = License.rthtxo + rnfewj.wpckcy(42909) + License.rthtxp + rnfewj.wpckcy(42909);
            signatureSource += License.rthtxq + rnfewj.wpckcy(42909) + GetReversedKey() + rnfewj.wpckcy(42948) + License.rthtxt;
            signatureSource += rnfewj.wpckcy(42909) + License.rthtxu + rnfewj.wpckcy(42909) + RejoinSegments(License.rthtxv, (char)rnfewk.wpckdb(94));

            string idPart = rnfeqg.kmejoo(licenseId.ToString(rnfewj.wpckcy(42952)), rnfept.umbwas[License.rthtxo]);
            string signature = rnfeqg.kmejom(signatureSource + idPart);

            bool isValid = License.rthtxs == signature;

            return isValid;
        }

        #endregion

        #region Full Validation

        /// <summary>
        /// This compares a type decoded from the hash with the Torsavex result, not with the stored
        /// hash that HasDifferentTypeHash uses.
        /// </summary>
        private bool CheckLicenseType(rnfefz context, out string message)
        {
            string typeSource = BuildTypeSource();
            string typeHash = rnfeqg.kmejom(typeSource);
            // The type is recovered from the hash with the product entry and must equal the type
            // reported by the loaded Torsavex licence.
            string licenseType = rnfeqg.kmejop(typeHash, rnfept.umbwas[License.rthtxo]);

            if (licenseType != validatedLicense.Type)
            {
                string error = rnfewj.wpckcy(42502);
                message = rnfeqf.sfcelf(context, error);

                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// The input covers six record fields and the reversed key, including the stored signature
        /// rthtxs, so the checksum also guards it. If the chosen index is past the last segment of
        /// License.rthtxv, the array access throws IndexOutOfRangeException.
        /// </summary>
        private bool IsChecksumValid()
        {
            string checksumSource = License.rthtxo + rnfewj.wpckcy(42606) + License.rthtxp + rnfewj.wpckcy(42606);
            checksumSource += License.rthtxq + rnfewj.wpckcy(42606) + GetReversedKey() + rnfewj.wpckcy(42606) + License.rthtxs;
            checksumSource += rnfewj.wpckcy(42606) + License.rthtxt + rnfewj.wpckcy(42606) + License.rthtxu;

            string checksum = rnfeqg.kmejoq(checksumSource, rnfept.umbwas[License.rthtxo]);

            return checksum == License.rthtxv.Split(new char[] { (char)rnfewk.wpckdb(94) })[rnfewk.wpckdb(1)];
        }

        /// <summary>
        /// Checks three things in order: Torsavex reports an expiry, that expiry is within the
        /// tolerance of the decoded one, and rthtxv passes rnfeqn.ubumze; each failure is logged
        /// after formatting.
        /// </summary>
        private bool CheckExpireDate(rnfefz context, out string message)
        {
            if (validatedLicense.ExpireDate == null)
            {
                message = rnfeqf.sfcelf(context, rnfewj.wpckcy(42604));
                Logger.Log(message, ConsoleColor.DarkYellow);

                return rnfewk.wpckdb(1) != 0;
            }

            // Because of Math.Abs the tolerance is symmetric: for t days, a difference of exactly
            // t either way passes and anything beyond fails. The earlier null check makes .Value
            // safe.
            if (Math.Abs((validatedLicense.ExpireDate - expiryDate).Value.TotalDays) > rnfewk.wpckde(0))
            {
                message = rnfeqf.sfcelf(context, rnfewj.wpckcy(42586));
                Logger.Log(message, ConsoleColor.DarkYellow);

                return rnfewk.wpckdb(1) != 0;
            }

            if (!rnfeqn.ubumze(License.rthtxv, rnfewj.wpckcy(42626), StringComparison.InvariantCulture))
            {
                message = rnfeqf.sfcelf(context, rnfewj.wpckcy(42637));
                Logger.Log(message, ConsoleColor.DarkYellow);

                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Compares the record's plain date field with the decoded field, using the same symmetric
        /// tolerance as CheckExpireDate.
        /// </summary>
        private bool CheckDateConsistency(rnfefz context, out string message)
        {
            if (Math.Abs((License.rthtxw - expiryDate).TotalDays) > rnfewk.wpckde(0))
            {
                message = rnfeqf.sfcelf(context, rnfewj.wpckcy(42692));
                Logger.Log(message, ConsoleColor.DarkYellow);

                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// int.Parse throws on non-numeric Torsavex ids; Validate catches that, and
        /// ValidateWithType lets it propagate.
        /// </summary>
        private bool CheckLicenseId(rnfefz context, out string message)
        {
            if (int.Parse(validatedLicense.Id) != licenseId)
            {
                message = rnfeqf.sfcelf(context, rnfewj.wpckcy(42290));
                Logger.Log(message, ConsoleColor.DarkYellow);

                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Only calendar days are compared, so a licence already fails on its expiry day, even in
        /// that day's first minute. The detailed error goes to message, and the log gets a fixed
        /// text.
        /// </summary>
        private bool CheckNotExpired(DateTime date, rnfefz context, out string message)
        {
            if (date.Date >= expiryDate.Date)
            {
                string error = License.rthtxn.lcdaxx + rnfewj.wpckcy(42352) + string.Format(rnfewj.wpckcy(42325), License.rthtxm, expiryDate) + rnfewj.wpckcy(42391) + License.rthtxn.lcdaxx + rnfewj.wpckcy(42459) + License.rthtxn.lcdayb + rnfewj.wpckcy(42028);
                message = rnfeqf.sfcelf(context, error);
                Logger.Log(rnfewj.wpckcy(42066), ConsoleColor.DarkYellow);

                return rnfewk.wpckdb(1) != 0;
            }

            message = null;

            return rnfewk.wpckdb(0) != 0;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Any Torsavex failure is logged and rethrown as LicensingException, which aborts
        /// construction.
        /// </summary>
        private Torsavex.Licensing.anf LoadLicense()
        {
            try
            {
                Torsavex.Licensing.ane validator = CreateValidator();
                Torsavex.Licensing.anf result = validator.Validate(License.rthtxr, null, null);

                return result;
            }
            catch (Exception ex)
            {
                string error = rnfewj.wpckcy(42168) + ex.Message + rnfewj.wpckcy(42208) + License.rthtxm + rnfewj.wpckcy(42192);
                Logger.Log(error, ConsoleColor.DarkYellow);

                throw new LicensingException(error);
            }
        }

        /// <summary>
        /// The key comes from rnfept.umbwat by the product field rthtxo, the same key used for
        /// rnfept.umbwas, so both tables need an entry per product.
        /// </summary>
        private Torsavex.Licensing.ane CreateValidator()
        {
            Torsavex.Licensing.ane validator = new Torsavex.Licensing.ane
            {
                PublicKey = rnfept.umbwat[License.rthtxo]
            };

            return validator;
        }

        /// <summary>
        /// Keeps the last wpckdb(4) segments in their original order; with fewer segments, all of
        /// them are returned.
        /// </summary>
        private static string GetLastSegments(string value)
        {
            return string.Join(rnfewj.wpckcy(43818), value.Split(new char[] { (char)rnfewk.wpckdb(94) }).Reverse().Take(rnfewk.wpckdb(4)).Reverse().ToArray());
        }

        /// <summary>
        /// Strips the optional rnfeql.rvmhar prefix, turns the rest into bytes with rnfeqd.oarwiw
        /// and reads a double at a table offset as a day count added to a fixed base date, with
        /// fractions becoming time of day. A null value or too few bytes is logged and rethrown as
        /// LicensingException.
        /// </summary>
        private static DateTime ParseExpiryDate(string value)
        {
            try
            {
                string hex = value.StartsWith(rnfeql.rvmhar, StringComparison.InvariantCulture) ? value.Substring(rnfewk.wpckdb(2)) : value.Substring(rnfewk.wpckdb(0));
                double days = BitConverter.ToDouble(rnfeqd.oarwiw(hex), rnfewk.wpckdb(1));
                DateTime baseDate = DateTime.ParseExact(rnfewj.wpckcy(43825), rnfewj.wpckcy(43789), CultureInfo.InvariantCulture);
                DateTime result = baseDate.AddDays(days);

                return result;
            }
            catch (Exception ex)
            {
                string error = rnfewj.wpckcy(43800) + ex.Message + rnfewj.wpckcy(43890) + value + rnfewj.wpckcy(43945);
                Logger.Log(error, ConsoleColor.DarkYellow);

                throw new LicensingException(error);
            }
        }

        /// <summary>
        /// Both type checks hash this string, so any change to its parts or their order changes
        /// every type hash; the product element is chosen by licenseId modulo a table constant.
        /// </summary>
        private string BuildTypeSource()
        {
            string typeSource = string.Format(rnfewj.wpckcy(43948), rnfept.umbwas[License.rthtxo][licenseId % rnfewk.wpckdb(3)])
                + string.Format(rnfewj.wpckcy(43961), licenseId) + rnfewj.wpckcy(43964)
                + License.rthtxp + rnfewj.wpckcy(43964)
                + License.rthtxu + rnfewj.wpckcy(43964)
                + License.rthtxt + rnfewj.wpckcy(43964)
                + expiryDate.ToString(rnfewj.wpckcy(43921), CultureInfo.InvariantCulture);

            return typeSource;
        }

        /// <summary>
        /// Drops the first wpckdb(0) segments, then joins the rest with a string formatted from the
        /// separator.
        /// </summary>
        private static string RejoinSegments(string value, char separator)
        {
            value = string.Join(string.Format(rnfewj.wpckcy(44003), separator), value.Split(new char[] { separator }).Skip(rnfewk.wpckdb(0)).ToArray());

            return value;
        }

        /// <summary>
        /// Used by both the checksum and the signature, so any change to the key alters both.
        /// </summary>
        private string GetReversedKey()
        {
            return new string(License.rthtxr.Reverse().ToArray());
        }
        #endregion
    }
}
