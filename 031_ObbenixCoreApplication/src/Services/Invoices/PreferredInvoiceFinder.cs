using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Core.Common.DTO.Invoices;

namespace Obbenix.Core.Application.Services.Invoices
{
    /// <summary>How a payment is booked: the invoice it pays, that invoice's party, what it pays, and the discount and write-off that close the rest.</summary>
    public class PreferredPaymentDetail
    {
        public Guid InvoiceId { get; set; }
        public int PartyId { get; set; }
        public decimal ToPay { get; set; }
        public decimal Discount { get; set; }
        public decimal WriteOff { get; set; }
    }

    /// <summary>
    /// Picks the invoice an incoming payment (a payslip line, or a payment known by its party) pays
    /// among the open invoices found for it, oldest first. Invoices whose reference number is the
    /// payslip, or else whose party name is the payment's, come first when there are any. The
    /// payment plus the discount the payer took is set against each invoice's open amount:
    /// preferred is an invoice paid exactly, then one whose shortfall the discount covers (the
    /// discount its payment term still grants, rounded to 0.05 when the client rounds discounts the
    /// Swiss way and the account is in the client's currency, plus the discount tolerance), then one
    /// whose difference, short or over, lies within the write-off tolerance (the larger of the
    /// general and the invoice's own); among equals the oldest. A payment found by its payslip names
    /// its invoice, so with no fit the oldest is taken as part payment; a payment found only by its
    /// party takes no invoice then. The tolerance days are in the invoices' discount already (the
    /// caller reads them on its date moved back by those days); the account number takes no part.
    /// </summary>
    public class PreferredInvoiceFinder
    {
        private readonly decimal discountToleranceAmount;
        private readonly decimal writeOffToleranceAmount;
        private readonly bool roundDiscountSwiss;

        public PreferredInvoiceFinder(decimal discountToleranceAmount, decimal writeOffToleranceAmount, int toleranceDays, bool isDiscountSwissRounded,
            string accountNumber, bool isClientCurrencyAccount)
        {
            this.discountToleranceAmount = discountToleranceAmount;
            this.writeOffToleranceAmount = writeOffToleranceAmount;
            roundDiscountSwiss = isDiscountSwissRounded && isClientCurrencyAccount;
        }

        /// <summary>The booking of the payment on the preferred invoice, or null when none fits.</summary>
        public PreferredPaymentDetail GetPreferredPaymentDetail(IList<Invoice> invoices, string payslip, string partyName, decimal toPay, decimal discountAmount,
            bool useEsrSettings)
        {
            IEnumerable<Invoice> candidates = invoices;
            var byReference = invoices.Where(i => !string.IsNullOrEmpty(payslip) && Compact(i.ReferenceNumber) == Compact(payslip)).ToList();
            var byParty = invoices.Where(i => !string.IsNullOrEmpty(partyName) && string.Equals(i.PartyName?.Trim(), partyName.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
            if (byReference.Count > 0)
                candidates = byReference;
            else if (byParty.Count > 0)
                candidates = byParty;

            PreferredPaymentDetail best = null;
            var bestRank = int.MaxValue;
            foreach (var invoice in candidates)
            {
                var difference = invoice.OutstandingAmount - toPay - discountAmount;
                var discount = discountAmount;
                var writeOff = 0M;
                int rank;
                if (difference == 0M)
                {
                    rank = 0;
                }
                else if (difference > 0M && difference <= GrantedDiscount(invoice) + discountToleranceAmount)
                {
                    rank = 1;
                    discount += difference;
                }
                else if (Math.Abs(difference) <= Math.Max(writeOffToleranceAmount, invoice.WriteOffToleranceAmount))
                {
                    rank = 2;
                    writeOff = difference;
                }
                else if (useEsrSettings)
                {
                    rank = 3;
                }
                else
                {
                    continue;
                }

                if (rank < bestRank)
                {
                    bestRank = rank;
                    best = new PreferredPaymentDetail { InvoiceId = invoice.Id, PartyId = invoice.PartyId, ToPay = toPay, Discount = discount, WriteOff = writeOff };
                }
            }

            return best;
        }

        private decimal GrantedDiscount(Invoice invoice) =>
            roundDiscountSwiss ? Math.Round(invoice.DiscountToleranceAmount * 20M, MidpointRounding.AwayFromZero) / 20M : invoice.DiscountToleranceAmount;

        private static string Compact(string reference) => (reference ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
    }
}
