using System;
using System.Globalization;
using IxtaVik;
using OBBENIX_ISO20022;

namespace JalraRex
{
    /// <summary>
    /// The identifiers a payment order file carries: the message id is the order number and date
    /// ("nr-yyyyMMdd"), a payment information id appends the detail number, an instruction (end to
    /// end) id the transaction number. A status report names the original message id, from which
    /// the order is found again.
    /// </summary>
    internal static class TzPaymentOrderHelper
    {
        const string DateFormat = "yyyyMMdd";

        internal static string GetOrderID(int nr, DateTime date) => nr.ToString(CultureInfo.InvariantCulture) + "-" + date.ToString(DateFormat, CultureInfo.InvariantCulture);

        internal static string GetOrderDetailID(int nr, DateTime date, int detailNumber) => GetOrderID(nr, date) + "-" + detailNumber.ToString(CultureInfo.InvariantCulture);

        internal static string GetOrderTransactionID(int nr, DateTime date, int detailNumber, int transactionNumber) =>
            GetOrderDetailID(nr, date, detailNumber) + "-" + transactionNumber.ToString(CultureInfo.InvariantCulture);

        internal static string GetOrderID(TzDataRow paymentOrder) =>
            GetOrderID(paymentOrder[TzPaymentOrderFilter.nr].IntValue, paymentOrder[TzPaymentOrderFilter.date].DateTimeValue);

        internal static string GetOrderDetailID(TzDataRow paymentOrder, TzDataRow paymentOrderDetail) =>
            GetOrderDetailID(paymentOrder[TzPaymentOrderFilter.nr].IntValue, paymentOrder[TzPaymentOrderFilter.date].DateTimeValue,
                paymentOrderDetail[TzPaymentOrderDetailFilter.number].IntValue);

        internal static string GetOrderTransactionID(TzDataRow paymentOrder, TzDataRow paymentOrderDetail, TzDataRow paymentOrderTransaction) =>
            GetOrderTransactionID(paymentOrder[TzPaymentOrderFilter.nr].IntValue, paymentOrder[TzPaymentOrderFilter.date].DateTimeValue,
                paymentOrderDetail[TzPaymentOrderDetailFilter.number].IntValue, paymentOrderTransaction[TzPaymentOrderTransactionFilter.number].IntValue);

        /// <summary>The order number and date of a message id made by GetOrderID; false for any other id.</summary>
        internal static bool ExtractOrderNumAndDate(string messageID, out int nr, out DateTime date)
        {
            nr = 0;
            date = DateTime.MinValue;
            string[] parts = (messageID ?? string.Empty).Split('-');
            return parts.Length >= 2
                && int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out nr)
                && DateTime.TryParseExact(parts[1], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// Completes the states of a status report where it leaves them to the level below: a payment
        /// without its own status takes that of its transactions, the message without its own that
        /// of its payments (one state when all agree; PART when some are rejected and others not;
        /// else the least advanced one).
        /// </summary>
        internal static void FixStates(pain_002_001Manager manager)
        {
            foreach (IOriginalPaymentInformation payment in manager.PaymentsInformation)
            {
                if (payment is OriginalPaymentInformation { HasStatus: false } && payment.TxInfAndSts.Count > 0)
                    payment.PmtInfSts = Combine(payment.TxInfAndSts.Select(t => t.TxSts));
            }
            if (!manager.GroupInformation.GlobalGrpSts.HasValue && manager.PaymentsInformation.Count > 0)
                manager.GroupInformation.GrpSts = Combine(manager.PaymentsInformation.Select(p => p.PmtInfSts));
        }

        static TransactionStatusCode Combine(IEnumerable<TransactionStatusCode> states)
        {
            List<TransactionStatusCode> distinct = states.Distinct().ToList();
            if (distinct.Count == 1)
                return distinct[0];
            if (distinct.Contains(TransactionStatusCode.RJCT) || distinct.Contains(TransactionStatusCode.PART))
                return TransactionStatusCode.PART;
            return distinct.Min();
        }

        /// <summary>
        /// A direct debit is collected in the currency of the account it is credited to, which must
        /// be the invoice's: Swiss procedures (LSV, ESR, the CH direct debit) in CHF or EUR, the SEPA
        /// one (EU_CDTID) in EUR.
        /// </summary>
        internal static TzCommandError CheckDDPayment(string bankCurrency, string invoiceCurrency, DDPaymentOrderType type)
        {
            string bank = (bankCurrency ?? string.Empty).Trim().ToUpperInvariant();
            string invoice = (invoiceCurrency ?? string.Empty).Trim().ToUpperInvariant();
            if (bank != invoice)
                return TzCommandError.cmdPaymentOrderCannotContainDifferentCurrencies;
            bool allowed = type == DDPaymentOrderType.EU_CDTID ? bank == "EUR" : bank == "CHF" || bank == "EUR";
            return allowed ? TzCommandError.NoError : TzCommandError.Dw_Unknown_Currency;
        }
    }
}
