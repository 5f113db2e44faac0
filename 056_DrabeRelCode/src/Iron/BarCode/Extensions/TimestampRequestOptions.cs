using Iron.BarCode.Extensions;
using IronSoftware.Pdfium.QPdf;
using System.Text.Json.Serialization;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Common settings for TSA queries.
    /// </summary>
    internal class TimestampRequestOptions
    {
        /// <summary>
        /// A flag to specify whether to request a certificate from the TSA.
        /// </summary>
        public bool? RequestCertificate { get; set; }

        /// <summary>
        /// Sets the Policy Reference field of the TSA request to the specified value.
        /// Indicates the policy under which the TSA generates the response.
        /// If not specified, the TSA's default policy is used.
        /// </summary>
        public string PolicyId { get; set; }

        /// <summary>
        /// Applies these settings to a timestamp request generator.
        /// </summary>
        internal void ApplyTo(orrbhj generator)
        {
            // Request the TSA certificate if specified
            if (RequestCertificate.HasValue)
            {
                // The flag is only set when it has a value, so a null leaves the generator's
                // default in place.
                generator.xbpmnr(RequestCertificate.Value);
            }

            // Set the optional policy object identifier
            if (!string.IsNullOrWhiteSpace(PolicyId))
            {
                // A blank policy is skipped, and the TSA then applies its own default policy.
                generator.xbpmns(PolicyId);
            }
        }
    }
}
