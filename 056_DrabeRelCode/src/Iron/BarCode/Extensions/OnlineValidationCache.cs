using System;

using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents the locally cached result of an online license validation request,
    /// including the originating machine details and failure count.
    /// </summary>
    [CacheFileName("OnlineValidation")]
    [EncryptedCache(true)]
    internal class OnlineValidationCache : LicenseValidationSerializationBase<OnlineValidationCache>
    {
        /// <summary>
        /// Stored JSON names differ from property names. Renaming them would leave older records
        /// with these properties null.
        /// </summary>
        [JsonProperty("Response")]
        public string EncryptedCode { get; set; }
        [JsonProperty("MachineId")]
        public string EncryptedMachineId { get; set; }
        [JsonProperty("ProjectId")]
        public string EncryptedProjectId { get; set; }
        [JsonProperty("Location")]
        public string EncryptedLocation { get; set; }
        [JsonProperty("NumberOfConnectionsFailed")]
        public int? NumberOfConnectionsFailed { get; set; }


        /// <summary>
        /// Determines whether the online validation result has not been altered.
        /// </summary>
        [JsonIgnore]
        public override bool GenuineValidation
        {
            get
            {
                if (!string.IsNullOrEmpty(EncryptedKey)
                    && !string.IsNullOrEmpty(EncryptedCode)
                    && !string.IsNullOrEmpty(ProductName)
                    && EncryptionDateStamp.HasValue
                    && !string.IsNullOrEmpty(QuickValidateHash)
                    && QuickValidateHash == GenerateQuickValidateHash())
                {
                    // A hash match alone is not enough: the code must also be one of the two
                    // values this class writes. Any other code makes the record not genuine.
                    return EncryptedCode == authenticatedCode || EncryptedCode == revokedCode;
                }

                return false;
            }
        }


        /// <summary>
        /// Determines whether the online validation result has expired.
        /// </summary>
        [JsonIgnore]
        public override bool ValidationExpired
        {
            get
            {
                // A record without a validation date is never used.
                if (!LastValidationDate.HasValue)
                {
                    return true;
                }

                // A null code takes the shorter revoked lifetime below. A non-null code that is
                // neither authenticated nor revoked counts as expired at once.
                if (EncryptedCode != null && EncryptedCode != revokedCode)
                {
                    if (EncryptedCode != authenticatedCode)
                    {
                        return true;
                    }

                    // LastValidationDate was checked above, so this comparison never meets a null
                    // date.
                    var dateExpired = LastValidationDate?.AddSeconds(validCacheSeconds);
                    return dateExpired < DateTime.UtcNow;
                }

                var revokedDateExpired = LastValidationDate?.AddSeconds(invalidCacheSeconds);
                return revokedDateExpired < DateTime.UtcNow;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineValidationCache" /> class.
        /// </summary>
        public OnlineValidationCache()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineValidationCache" /> class
        /// with an encrypted address, authentication, product name, date stamp
        /// and optionally a failed-connection count.
        /// </summary>
        public OnlineValidationCache(
            string encryptedAddress,
            bool authenticated,
            string productName,
            DateTime encryptedDateStamp,
            int? numberOfConnectionsFailed = null)
        {
            EncryptedKey = encryptedAddress;
            EncryptedCode = authenticated ? authenticatedCode : revokedCode;
            ProductName = productName;
            EncryptionDateStamp = encryptedDateStamp;
            QuickValidateHash = GenerateQuickValidateHash();

            // Without a count the property stays null, not zero. A successful validation passes
            // null, which clears any earlier failures.
            if (numberOfConnectionsFailed.HasValue)
            {
                NumberOfConnectionsFailed = numberOfConnectionsFailed;
            }
        }


        /// <summary>
        /// Computes a quick-validation hash over the key fields.
        /// This hash can be compared later to detect tampering.
        /// </summary>
        /// <returns>The hash string.</returns>
        public override string GenerateQuickValidateHash()
        {
            // Every field that must stay unchanged goes into the hash. Changing the list or its
            // order changes every hash, so records already on disk would stop counting as genuine.
            var originalData = string.Format(StringTable.Get(1554),
                EncryptedKey,
                EncryptedMachineId,
                EncryptedProjectId,
                EncryptedLocation,
                EncryptedCode,
                ProductName,
                EncryptionDateStamp,
                LastValidationDate);
            return QuickHash.Compute(originalData);
        }

        /// <summary>
        /// Lifetimes in seconds. Revoked and null codes use the invalid period, authenticated codes
        /// use the valid one.
        /// </summary>
        private static readonly int invalidCacheSeconds = NumberTable.GetInt(1088);
        private static readonly int validCacheSeconds = NumberTable.GetInt(1089);
        public static readonly string authenticatedCode = StringTable.Get(1593);
        public static readonly string revokedCode = StringTable.Get(1590);
    }
}
