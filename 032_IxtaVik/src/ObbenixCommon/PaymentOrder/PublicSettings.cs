using Newtonsoft.Json;
using OBBENIX_ISO20022;

namespace ObbenixCommon.PaymentOrder
{
    /// <summary>
    /// A bank account's payment settings (stored with the account as JSON text): the pain.001 and
    /// pain.008 versions its bank takes and what it allows for instant payments.
    /// </summary>
    public class PublicSettings
    {
        public Pain001Settings Pain001Settings { get; set; } = new Pain001Settings();
        public Pain008Settings Pain008Settings { get; set; } = new Pain008Settings();
        public InstantPaymentSettings InstantPaymentSettings { get; set; } = new InstantPaymentSettings();
    }

    public class Pain001Settings
    {
        public SpecificationVersion SpecificationVersion { get; set; } = SpecificationVersion.Pain_001_001_09_ch_03;
    }

    public class Pain008Settings
    {
        public Pain008SpecificationVersion SpecificationVersion { get; set; } = Pain008SpecificationVersion.Pain_008_001_08;
    }

    /// <summary>Whether the bank takes instant payments (also in batch bookings), up to which amount, and as ITP.</summary>
    public class InstantPaymentSettings
    {
        public bool Supported { get; set; }
        public bool BatchBookingSupported { get; set; }
        public bool UseItp { get; set; }
        public decimal AmountLimit { get; set; }
    }

    public static class PublicSettingsSerializer
    {
        /// <summary>
        /// Reads a bank account's stored settings; an account without any (empty text) has the
        /// defaults: the latest versions, no instant payments.
        /// </summary>
        public static PublicSettings Deserialize(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return new PublicSettings();
            return JsonConvert.DeserializeObject<PublicSettings>(text) ?? new PublicSettings();
        }
    }
}
