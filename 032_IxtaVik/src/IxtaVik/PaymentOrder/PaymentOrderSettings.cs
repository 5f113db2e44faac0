using System;
using Newtonsoft.Json.Linq;
using OBBENIX_ISO20022;

namespace IxtaVik.PaymentOrder
{
    // The settings of one payment order, stored with the order (its settings column) as JSON text.
    // The text names its kind by "OrderType"; PaymentOrderSettingsManager reads it back as the
    // settings class of that kind.

    /// <summary>The settings every payment order has: the kind of file it is written as.</summary>
    public interface IPaymentOrderSettings
    {
        TzPaymentOrderType OrderType { get; }
    }

    /// <summary>The settings of a pain.001 (credit transfer) order.</summary>
    public interface IPain001Settings : IPaymentOrderSettings
    {
        /// <summary>Postings in a foreign currency to the same party are paid as one.</summary>
        bool CombineFremdwahrung { get; }
        /// <summary>Postings to the same IBAN are paid as one.</summary>
        bool CombineIBAN { get; }
        bool IsBatchBooking { get; }
        bool IsExpressPayment { get; }
        ChargeBearerTypeCode ChargeBearer { get; }
    }

    /// <summary>The settings of a pain.008 (direct debit) order.</summary>
    public interface IPain008Settings : IPaymentOrderSettings
    {
        bool IsBatchBooking { get; }
        DebtorInstrument DebtorInstrument { get; }
    }

    /// <summary>The settings of an order kind that has no settings of its own.</summary>
    public class PaymentOrderSettings : IPaymentOrderSettings
    {
        public PaymentOrderSettings(TzPaymentOrderType orderType)
        {
            OrderType = orderType;
        }

        public TzPaymentOrderType OrderType { get; }
    }

    public class Pain001Settings : PaymentOrderSettings, IPain001Settings
    {
        public Pain001Settings() : base(TzPaymentOrderType.otPain001) { }

        public bool CombineFremdwahrung { get; set; }
        public bool CombineIBAN { get; set; }
        public bool IsBatchBooking { get; set; }
        public bool IsExpressPayment { get; set; }
        public ChargeBearerTypeCode ChargeBearer { get; set; } = ChargeBearerTypeCode.SHAR;
    }

    public class Pain008Settings : PaymentOrderSettings, IPain008Settings
    {
        public Pain008Settings() : base(TzPaymentOrderType.otPain008) { }

        public bool IsBatchBooking { get; set; }
        public DebtorInstrument DebtorInstrument { get; set; }
    }

    /// <summary>The settings of an LSV+ order: the sender's LSV identification and the file's creator.</summary>
    public class ReceivablesOrderSettings_LSV : PaymentOrderSettings
    {
        public ReceivablesOrderSettings_LSV() : base(TzPaymentOrderType.otLSVPlus) { }

        public string SenderID { get; set; } = string.Empty;
        public string CreatorID { get; set; } = string.Empty;
        /// <summary>The file is a test file, not to be processed.</summary>
        public bool IsTest { get; set; }
        public TzLSVPPaymentType PaymentType { get; set; } = TzLSVPPaymentType.LSVPlus;
    }

    /// <summary>The settings of a postal direct debit order: the sender's customer number.</summary>
    public class ReceivablesOrderSettings_DebitDirect : PaymentOrderSettings
    {
        public ReceivablesOrderSettings_DebitDirect() : base(TzPaymentOrderType.otDirectDebit) { }

        public string SenderID { get; set; } = string.Empty;
    }

    public static class PaymentOrderSettingsManager
    {
        /// <summary>
        /// Reads stored settings text: its OrderType picks the class (pain.001, pain.008, LSV+,
        /// postal direct debit; any other kind gets the plain settings). Text without an OrderType
        /// or not JSON throws.
        /// </summary>
        public static IPaymentOrderSettings SettingsFromString(string settings)
        {
            JObject json = JObject.Parse(settings ?? string.Empty);
            JToken orderTypeToken = json[nameof(IPaymentOrderSettings.OrderType)];
            if (orderTypeToken == null)
                throw new FormatException("The payment order settings name no OrderType.");

            TzPaymentOrderType orderType = orderTypeToken.ToObject<TzPaymentOrderType>();
            Type settingsType;
            switch (orderType)
            {
                case TzPaymentOrderType.otPain001:
                    settingsType = typeof(Pain001Settings);
                    break;
                case TzPaymentOrderType.otPain008:
                    settingsType = typeof(Pain008Settings);
                    break;
                case TzPaymentOrderType.otLSVPlus:
                    settingsType = typeof(ReceivablesOrderSettings_LSV);
                    break;
                case TzPaymentOrderType.otDirectDebit:
                    settingsType = typeof(ReceivablesOrderSettings_DebitDirect);
                    break;
                default:
                    return new PaymentOrderSettings(orderType);
            }

            return (IPaymentOrderSettings)json.ToObject(settingsType);
        }
    }
}
