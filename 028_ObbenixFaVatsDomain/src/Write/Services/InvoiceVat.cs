/*
 * Keeps, per invoice, the VAT-bearing invoice postings and the payment postings seen so far, and
 * turns each incoming posting into a delta of VAT postings to add or delete. Load rebuilds that
 * state from stored VAT postings, and ApplyInputPosting then updates it one input at a time. Each
 * input yields a direct record for itself. Each invoice posting held in the state, paired with
 * each payment on the same InvoiceId, also yields a derived payment-type record whose amount is
 * the invoice posting scaled by the paid share. Derived records are not loaded back; they are
 * rebuilt whenever either side of a pair is added or deleted.
 */
using System.Collections.Generic;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Domain.Write.Services
{   
    /// <summary>
    /// Instances are created only through Load because the constructor is private.
    /// </summary>
    internal class InvoiceVat
    {
        /// <summary>
        /// Holds invoice postings of type Invoice with a non-empty VatId, grouped by invoice. Lists
        /// can be left empty after removals, and the same posting added twice is stored twice.
        /// </summary>
        private readonly Dictionary<InvoiceId, List<InvoicePosting>> _invoiceVatPostings = [];
        /// <summary>
        /// Holds payment postings grouped by the invoice they pay. Unlike the invoice map, a
        /// payment is kept whatever its VatId.
        /// </summary>
        private readonly Dictionary<InvoiceId, List<PaymentPosting>> _paymentPostings = [];

        private InvoiceVat()
        {
        }

        /// <summary>
        /// Returns the VAT postings to add and to delete for one input, and a null input gives an
        /// empty delta. Only one list is filled per call: a deleted input fills the deleted list,
        /// any other input fills the added list.
        /// </summary>
        public VatPostingDelta ApplyInputPosting(InputPosting? inputPosting)
        {
            var addedVatPostings = new List<VatPosting>();
            var deletedVatPostings = new List<VatPosting>();

            if (inputPosting != null)
            {
                if (inputPosting.IsDeleted)
                {
                    // Every non-payment type takes the invoice path, but only PostingType.Invoice
                    // updates the map and pairs with payments.
                    if (inputPosting.PostingType != PostingType.Payment)
                    {
                        RemoveInvoicePosting(inputPosting, deletedVatPostings);
                    }
                    else if (inputPosting.PostingType == PostingType.Payment)
                    {
                        RemovPaymentPosting(inputPosting, deletedVatPostings);
                    }
                }
                else
                {
                    if (inputPosting.PostingType != PostingType.Payment)
                    {
                        AddInvoicePosting(inputPosting, addedVatPostings);
                    }
                    else if (inputPosting.PostingType == PostingType.Payment)
                    {
                        AddPaymentPosting(inputPosting, addedVatPostings);
                    }
                }
            }

            return new VatPostingDelta(addedVatPostings, deletedVatPostings);
        }

        /// <summary>
        /// Builds the direct record for an invoice-side posting: it is unlinked, and its value date
        /// comes from its own VAT reference date.
        /// </summary>
        private static VatPosting BuildInvoiceVatPosting(InvoicePosting invoicePosting, PostingType postingType)
        {
            return VatPosting.Of(
                sourcePostingId: invoicePosting.PostingId,
                linkedPostingId: PostingId.Empty,
                vatReference: invoicePosting.VatSummaryReference,
                transaction: invoicePosting.Transaction,
                text: invoicePosting.Text,
                amount: invoicePosting.Amount,
                debitCredit: invoicePosting.DebitCredit,
                modifyDate: invoicePosting.ModifyDate,
                invoiceId: invoicePosting.InvoiceId,
                partyInfo: invoicePosting.PartyInfo,
                postingType: postingType,
                hasDocument: invoicePosting.HasDocument,
                valueDate: invoicePosting.VatSummaryReference.Date,
                freeInvoiceNumber: invoicePosting.FreeInvoiceNumber
            );
        }
        /// <summary>
        /// Builds the direct record for a payment, typed Payment and unlinked. Load reloads it as a
        /// payment only when this reference has AmountType.GlAmount.
        /// </summary>
        private static VatPosting BuildStandalonePaymentVatPosting(PaymentPosting paymentPosting)
        {
            return VatPosting.Of(
                sourcePostingId: paymentPosting.PostingId,
                linkedPostingId: PostingId.Empty,
                vatReference: paymentPosting.VatSummaryReference,
                transaction: paymentPosting.Transaction,
                text: paymentPosting.Text,
                amount: paymentPosting.Amount,
                debitCredit: paymentPosting.DebitCredit,
                modifyDate: paymentPosting.ModifyDate,
                invoiceId: paymentPosting.InvoiceId,
                partyInfo: paymentPosting.PartyInfo,
                postingType: PostingType.Payment,
                hasDocument: paymentPosting.HasDocument,
                valueDate: paymentPosting.VatSummaryReference.Date,
                freeInvoiceNumber: paymentPosting.FreeInvoiceNumber
            );
        }

        /// <summary>
        /// Builds the derived record for one invoice posting paid by one payment. The source is the
        /// invoice posting and the link is the payment, so the pair is identified by both ids. The
        /// VAT reference takes tenant and date from the payment and VAT, account and acquisition
        /// from the invoice posting, and is marked PaymentAmount, so it falls under a different
        /// reference than the invoice record. The value date still comes from the invoice posting.
        /// </summary>
        private static VatPosting BuildVirtualPaymentVatPostingForInvoice(InputPosting inputPosting, PaymentPosting paymentPosting, InvoicePosting invoicePosting)
        {
            return VatPosting.Of(
                sourcePostingId: invoicePosting.PostingId,
                linkedPostingId: paymentPosting.PostingId,
                vatReference: new VatReference(paymentPosting.VatSummaryReference.Tenant, invoicePosting.VatSummaryReference.Vat, 
                                                    invoicePosting.VatSummaryReference.Account, paymentPosting.VatSummaryReference.Date, 
                                                    AmountType.PaymentAmount, invoicePosting.VatSummaryReference.Acquisition),
                transaction: invoicePosting.Transaction,
                text: invoicePosting.Text,
                amount: GetPostingFractionFromInvoiceAmount(invoicePosting, paymentPosting, inputPosting.InvoiceTotalAmount),
                debitCredit: GetDebitCreditForPaymentPosting(inputPosting.InvoiceId.PersonRole, inputPosting.InvoiceTotalAmount, invoicePosting, paymentPosting),
                modifyDate: paymentPosting.ModifyDate,
                invoiceId: invoicePosting.InvoiceId,
                partyInfo: invoicePosting.PartyInfo,
                postingType: PostingType.Payment,
                hasDocument: invoicePosting.HasDocument || paymentPosting.HasDocument,
                valueDate: invoicePosting.VatSummaryReference.Date,
                freeInvoiceNumber: invoicePosting.FreeInvoiceNumber);
        }

        private void AddInvoicePosting(InputPosting inputInvoicePosting, List<VatPosting> addedVatPostings)
        {
            var invoicePosting = InvoicePosting.FromInputPosting(inputInvoicePosting);

            // The direct record is emitted for every non-payment input, even one that is not kept
            // in the map.
            addedVatPostings.Add(BuildInvoiceVatPosting(invoicePosting, inputInvoicePosting.PostingType));
            if (inputInvoicePosting.PostingType == PostingType.Invoice && invoicePosting.VatSummaryReference.Vat != VatId.Empty)
            {
                AddInvoicePostingIntoDictionary(invoicePosting);
                // Pairs the new invoice posting with each payment already recorded for the
                // invoice, so earlier payments are spread onto it. With no payments, only the
                // direct record is returned.
                foreach (var paymentPosting in _paymentPostings.GetValueOrDefault(invoicePosting.InvoiceId) ?? [])
                {
                    addedVatPostings.Add(BuildVirtualPaymentVatPostingForInvoice(inputInvoicePosting, paymentPosting, invoicePosting));
                }
            }
        }

        private void RemoveInvoicePosting(InputPosting inputInvoicePosting, List<VatPosting> deletedVatPostings)
        {
            // The records to delete are rebuilt from the deletion input rather than looked up.
            // They match the earlier added records only if the input carries the same values,
            // including InvoiceTotalAmount for the derived ones.
            var invoicePosting = InvoicePosting.FromInputPosting(inputInvoicePosting);

            deletedVatPostings.Add(BuildInvoiceVatPosting(invoicePosting, inputInvoicePosting.PostingType));
            if (inputInvoicePosting.PostingType == PostingType.Invoice && invoicePosting.VatSummaryReference.Vat != VatId.Empty)
            {
                RemoveInvoicePostingFromDictionary(invoicePosting);
                foreach (var paymentPosting in _paymentPostings.GetValueOrDefault(invoicePosting.InvoiceId) ?? [])
                {
                    deletedVatPostings.Add(BuildVirtualPaymentVatPostingForInvoice(inputInvoicePosting, paymentPosting, invoicePosting));
                }
            }
        }

        private void AddPaymentPosting(InputPosting inputPaymentPosting, List<VatPosting> addedVatPostings)
        {
            var paymentPosting = PaymentPosting.FromInputPosting(inputPaymentPosting);

            // Stores the payment first so that later invoice postings pair with it. The order does
            // not change this call's result, which reads only the invoice map.
            AddPaymentPostingIntoDictionary(paymentPosting);
            addedVatPostings.Add(BuildStandalonePaymentVatPosting(paymentPosting));
            // For example, an invoice with two VAT-bearing postings yields the direct payment
            // record plus two derived records, one per posting.
            foreach (var invoicePosting in _invoiceVatPostings.GetValueOrDefault(paymentPosting.InvoiceId) ?? [])
            {
                addedVatPostings.Add(BuildVirtualPaymentVatPostingForInvoice(inputPaymentPosting, paymentPosting, invoicePosting));
            }
        }

        private void RemovPaymentPosting(InputPosting inputPaymentPosting, List<VatPosting> deletedVatPostings)
        {
            var paymentPosting = PaymentPosting.FromInputPosting(inputPaymentPosting);

            // Removal is by PostingId, so every stored copy with that id under the invoice goes.
            // The derived records for each invoice posting are then rebuilt from this input for
            // deletion.
            RemovePaymentPostingFromDictionary(paymentPosting);
            deletedVatPostings.Add(BuildStandalonePaymentVatPosting(paymentPosting));
            foreach (var invoicePosting in _invoiceVatPostings.GetValueOrDefault(paymentPosting.InvoiceId) ?? [])
            {
                deletedVatPostings.Add(BuildVirtualPaymentVatPostingForInvoice(inputPaymentPosting, paymentPosting, invoicePosting));
            }
        }

        /// <summary>
        /// Ignores records without an invoice, turns InvoiceAmount records into invoice postings
        /// and turns GlAmount records of type Payment into payments. Derived records carry
        /// AmountType.PaymentAmount and match neither test, so they are not reloaded.
        /// </summary>
        public static InvoiceVat Load(IEnumerable<VatPosting> vatPosting)
        {
            var invoiceVat = new InvoiceVat();

            foreach (var posting in vatPosting)
            {
                if(posting.InvoiceId != InvoiceId.Empty)
                {
                    if (posting.VatReference.AmountType == AmountType.InvoiceAmount)
                    {
                        invoiceVat.LoadInvoicePosting(posting);
                    }
                    if (posting.VatReference.AmountType == AmountType.GlAmount && posting.PostingType == PostingType.Payment)
                    {
                        invoiceVat.LoadPaymentPosting(posting);
                    }
                }
            }

            return invoiceVat;
        }

        /// <summary>
        /// The stored record's source id becomes the posting id and its VAT reference the summary
        /// reference. Unlike the live path, PostingType is not checked here, and entries with an
        /// empty VatId are dropped by AddInvoicePostingIntoDictionary.
        /// </summary>
        private void LoadInvoicePosting(VatPosting vatPosting)
        {
            AddInvoicePostingIntoDictionary(new InvoicePosting(vatPosting.SourcePostingId,
                                                                    vatPosting.InvoiceId,
                                                                    vatPosting.VatReference,
                                                                    vatPosting.Amount,
                                                                    vatPosting.DebitCredit,
                                                                    vatPosting.Transaction,
                                                                    vatPosting.ModifyDate,
                                                                    vatPosting.Text,
                                                                    vatPosting.PartyInfo,
                                                                    vatPosting.HasDocument,
                                                                    vatPosting.FreeInvoiceNumber
                                                                    ));
        }

        private void LoadPaymentPosting(VatPosting vatPosting)
        {
            AddPaymentPostingIntoDictionary(new PaymentPosting(vatPosting.SourcePostingId,
                                                                    vatPosting.InvoiceId,
                                                                    vatPosting.VatReference,
                                                                    vatPosting.Amount,
                                                                    vatPosting.DebitCredit,
                                                                    vatPosting.Transaction,
                                                                    vatPosting.ModifyDate,
                                                                    vatPosting.Text,
                                                                    vatPosting.PartyInfo,
                                                                    vatPosting.HasDocument,
                                                                    vatPosting.FreeInvoiceNumber
                                                                    ));
        }

        private void AddInvoicePostingIntoDictionary(InvoicePosting invoicePosting)
        {
            // The guard is repeated here so that Load cannot store a posting without VAT, which
            // would otherwise be paired with payments.
            if (invoicePosting.VatSummaryReference.Vat == VatId.Empty)
                return;
            if (!_invoiceVatPostings.TryGetValue(invoicePosting.InvoiceId, out var postings))
            {
                postings = [];
                _invoiceVatPostings[invoicePosting.InvoiceId] = postings;
            }
            postings.Add(invoicePosting);
        }
        private void RemoveInvoicePostingFromDictionary(InvoicePosting invoicePosting)
        {
            // An unknown invoice is a no-op, and the key stays even when its list becomes empty.
            if (_invoiceVatPostings.TryGetValue(invoicePosting.InvoiceId, out var postings))
            {
                postings.RemoveAll(x => x.PostingId == invoicePosting.PostingId);
            }
        }
        private void AddPaymentPostingIntoDictionary(PaymentPosting paymentPosting)
        {
            if (!_paymentPostings.TryGetValue(paymentPosting.InvoiceId, out var postings))
            {
                postings = [];
                _paymentPostings[paymentPosting.InvoiceId] = postings;
            }
            postings.Add(paymentPosting);
        }
        private void RemovePaymentPostingFromDictionary(PaymentPosting paymentPosting)
        {
            if (_paymentPostings.TryGetValue(paymentPosting.InvoiceId, out var postings))
            {
                postings.RemoveAll(x => x.PostingId == paymentPosting.PostingId);
            }
        }

        /// <summary>
        /// Scales the invoice posting by the paid share, where weight = |payment net / invoice
        /// total|. With a total of 1000 and a payment net amount of -250, the weight is 0.25, so a
        /// posting amount of 200 becomes 50 before rounding. When the input total HasZero, the
        /// invoice posting's gross amount is used as the total instead. If that also HasZero, the
        /// weight is One and the full posting amount is kept.
        /// </summary>
        private static Amount GetPostingFractionFromInvoiceAmount(InvoicePosting posting, PaymentPosting paymentPosting, CurrencyAmount invoiceTotalAmount)
        {
            var totalCurrencyAmount = invoiceTotalAmount.HasZero ? posting.Amount.GrossAmount : invoiceTotalAmount;
            var weight = totalCurrencyAmount.HasZero
                ? CurrencyAmount.One
                : (paymentPosting.Amount.NetAmount / totalCurrencyAmount).Abs();
            return posting.Amount.Multiply(weight).Round();
        }

        /// <summary>
        /// Picks the derived record's side from the invoice posting's side and a sign. The sign is
        /// -1 for a negative invoice total, multiplied by -1 for a debtor paid by a debit or a
        /// non-debtor paid by a credit. For example, a debtor with a positive total and a credit
        /// payment gives +1, so a debit invoice posting stays on the debit side; a debit payment
        /// gives -1 and flips it.
        /// </summary>
        private static DebitCredit GetDebitCreditForPaymentPosting(PersonRole personRole, CurrencyAmount totalAmount, InvoicePosting invoicePosting, PaymentPosting paymentPosting)
        {
            var negativeFactor = totalAmount.Negative ? -1 : 1;
            var debitCreditFactor = personRole == PersonRole.Debtor
                ? (paymentPosting.DebitCredit == DebitCredit.Debit ? -1 : 1)
                : (paymentPosting.DebitCredit == DebitCredit.Debit ? 1 : -1);
            var totalFactor = negativeFactor * debitCreditFactor;

            // The flag is true when the factor is +1 and the invoice posting is a debit, or when
            // it is -1 and the posting is a credit.
            var debitCreditIsDebit = invoicePosting.DebitCredit == DebitCredit.Debit ? totalFactor > 0 : totalFactor < 0;

            return DebitCredit.Of(debitCreditIsDebit);
        }
    }
}
