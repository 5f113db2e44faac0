/*
 * Holds one persisted validation result and its JSON-named fields, and judges it through two
 * overrides: vqneax checks required fields and compares the stored checksum with a fresh one from
 * stkmgq, while vqneay ages the record by response type. The constructor fills key, response,
 * product and expiry and stores the checksum at that moment.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using Newtonsoft.Json;

    [cnticz("OnlineValidation")]
    [cntida(true)]
    internal class OnlineValidationRecord : cnticy<OnlineValidationRecord>
    {
        [JsonProperty("Response")]
        public string Response { get; set; }

        [JsonProperty("MachineId")]
        public string MachineId { get; set; }

        [JsonProperty("ProjectId")]
        public string ProjectId { get; set; }

        [JsonProperty("Location")]
        public string Location { get; set; }

        [JsonProperty("NumberOfConnectionsFailed")]
        public int? NumberOfConnectionsFailed { get; set; }


        private static readonly int TrialValidationPeriodSeconds = cntiik.hvdwhi(1088);
        private static readonly int LicenseValidationPeriodSeconds = cntiik.hvdwhi(1089);
        public static readonly string ValidLicenseResponse = "Valid License";
        public static readonly string ValidTrialResponse = "Valid Trial";

        [JsonIgnore]
        public override bool vqneax
        {
            get
            {
                // Any empty key, response or product name makes the record unusable.
                if (string.IsNullOrEmpty(this.obtpgf) || string.IsNullOrEmpty(this.Response) || string.IsNullOrEmpty(this.obtpgg))
                    return false;
                // A missing expiry, a missing checksum, or one that differs from a fresh hash of
                // the current fields fails, so changing any hashed field without recomputing
                // invalidates the record.
                if (!this.obtpgh.HasValue || string.IsNullOrEmpty(this.obtpgj) || this.obtpgj != this.stkmgq())
                    return false;
                return this.Response == ValidLicenseResponse || this.Response == ValidTrialResponse;
            }
        }

        [JsonIgnore]
        public override bool vqneay
        {
            get
            {
                // No obtpgi means expired; a null or trial response uses the trial period, a
                // licensed response the license period, and any other response counts as expired.
                if (!this.obtpgi.HasValue) return true;
                if (this.Response == null || this.Response == ValidTrialResponse)
                    return this.obtpgi?.AddSeconds(TrialValidationPeriodSeconds) < DateTime.UtcNow;
                if (this.Response == ValidLicenseResponse)
                    return this.obtpgi?.AddSeconds(LicenseValidationPeriodSeconds) < DateTime.UtcNow;
                return true;
            }
        }

        public OnlineValidationRecord() { }

        public OnlineValidationRecord(string licenseKey, bool validatedOnline, string productName, DateTime expiry, int? connectionsFailed = null)
        {
            this.obtpgf = licenseKey;
            // An offline validation is stored as the trial response, which is why
            // IsCachedAsLicensed later sends unlock keys back online.
            this.Response = validatedOnline ? ValidLicenseResponse : ValidTrialResponse;
            this.obtpgg = productName;
            this.obtpgh = expiry;
            this.obtpgj = this.stkmgq();
            // Without a count the property keeps its default, so a record from an online
            // validation has a null failure count.
            if (connectionsFailed.HasValue)
                this.NumberOfConnectionsFailed = connectionsFailed;
        }

        /// <summary>
        /// Joins eight fields with dashes, null values becoming empty text, and hashes the result
        /// with cntibo.cuyifd; the two dates format with the current culture.
        /// </summary>
        public override string stkmgq()
        {
            var raw = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}", this.obtpgf, this.MachineId, this.ProjectId, this.Location, this.Response, this.obtpgg, this.obtpgh, this.obtpgi);
            return cntibo.cuyifd(raw);
        }


    }
}
