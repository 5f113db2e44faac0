/*
 * Finds the VAT rate that applies to a posting row and writes that rate and quote back into the
 * row. Unless VAT is simplified, it also recalculates the row's VAT amounts. GetPostingVatRate
 * reads the row's fields and passes them to GetVatRate, which picks the relevant date and asks the
 * period collection for the rate. SetPostingsVatRate applies the rate to the first of several
 * postings and spreads the resulting VAT change over the others in proportion to their base
 * amounts.
 */
using System;

using IxtaVik;

namespace JalraRex.Action.Transaction
{
    public static class PostingHelper
    {
        #region Public Methods
        public static Reports.VAT.VatCalulators.Model.VatRate GetPostingVatRate(Reports.VAT.VatCalulators.Model.VatPeriodsCollection vatPeriodsCollection, TzDataRow posting)
        {
            return GetVatRate(vatPeriodsCollection,
                               (TzPostingType)posting[TzPostingFilter.tPOST_PostingType].IntValue,
                               posting[TzPostingFrnFilter.tFRN_DocDate].DateValue,
                               posting[TzPostingFrnFilter.tFRN_InvoiceDate].DateValue,
                               posting[TzPostingFilter.tPOST_Vat_ID].IntValue,
                               posting[TzPostingFrnFilter.tFRN_VatCode_LOP].StringTrimValue);
        }

        public static Reports.VAT.VatCalulators.Model.VatRate GetVatRate(Reports.VAT.VatCalulators.Model.VatPeriodsCollection vatPeriodsCollection, TzPostingType postingType, DateTime docDate, DateTime invoiceDateDate, int vatId, string vatCode)
        {
            // Purchase debitor detail and sale creditor detail postings use the invoice date, and
            // every other type uses the document date. The chosen date decides which VAT period
            // supplies the rate.
            DateTime vatDate = ((postingType == TzPostingType.PurchaseDebitorDetail)
                                        || (postingType == TzPostingType.SaleCreditorDetail)) ?
                                            invoiceDateDate : docDate;

            Reports.VAT.VatCalulators.Model.Vat vat = new(vatId, vatCode);

            return vatPeriodsCollection.GetVatRate(vatDate, vat);
        }

        public static void SetPostingVatRate(bool vatSimplfied, bool vatSwissRounded, TzDataRow posting, Reports.VAT.VatCalulators.Model.VatRate rate)
        {
            // Berechnungs Buchungszeilen
            decimal amt = posting[TzPostingFilter.tPOST_Vat_Amount].DecimalValue;
            decimal amtlocal = posting[TzPostingFilter.tPOST_Vat_BaseAmount].DecimalValue;
            decimal vatamt2 = posting[TzPostingFilter.tPOST_BaseVat_Amount].DecimalValue;
            decimal vatamt2local = posting[TzPostingFilter.tPOST_BaseVat_BaseAmount].DecimalValue;

            // When the account differs from the base VAT id, the current VAT is added to each base
            // amount, so the VAT calculation receives totals. For example, base 100 with VAT 8
            // becomes 108.
            if (posting[TzPostingFilter.tPOST_Account].IntValue != posting[TzPostingFilter.tPOST_BaseVat_ID].IntValue)
            {
                amtlocal += amt;
                vatamt2local += vatamt2;
            }

            decimal vat_rate = rate.Rate.Value;

            decimal vat_quote = rate.Rate.Quote;

            posting[TzPostingFilter.tPOST_Vat_Quote].Value = vat_quote;
            posting[TzPostingFilter.tPOST_Vat_Rate].Value = vat_rate;

            // With simplified VAT only the rate and quote are stored, and the amounts stay as they
            // were read.
            if (!(vatSimplfied))
            {
                if (posting[TzPostingFilter.tPOST_Account].IntValue != posting[TzPostingFilter.tPOST_BaseVat_ID].IntValue)
                {
                    TzFormat.CalcVATAmount(amtlocal,
                                                vat_rate, vat_quote, true, vatSwissRounded,
                                                out amtlocal, out amt);
                    posting[TzPostingFilter.tPOST_Vat_Amount].Value = amt;
                    posting[TzPostingFilter.tPOST_Vat_BaseAmount].Value = amtlocal;

                    TzFormat.CalcVATAmount(vatamt2local,
                                            vat_rate, vat_quote, true, vatSwissRounded,
                                            out vatamt2local, out vatamt2);
                    posting[TzPostingFilter.tPOST_BaseVat_Amount].Value = vatamt2;
                    posting[TzPostingFilter.tPOST_BaseVat_BaseAmount].Value = vatamt2local;
                }
                else
                {
                    // When the account equals the base VAT id, nothing was added, so the base
                    // amounts are written back as read.
                    posting[TzPostingFilter.tPOST_Vat_BaseAmount].Value = amtlocal;
                    posting[TzPostingFilter.tPOST_BaseVat_BaseAmount].Value = vatamt2local;
                }
            }
        }

        public static void SetPostingsVatRate(bool vatSimplfied, bool vatSwissRounded, TzDataRow[] postings, Reports.VAT.VatCalulators.Model.VatRate rate)
        {
            // At least two postings are needed, because the first one produces the difference and
            // the rest receive it.
            if (postings.Length < 2)
                throw new Exception("Invalid postings count");

            var posting = postings[0];
            // salePosting is built from the first posting before that posting is recalculated,
            // which gives the old values to compare with.
            var salePosting = new TzDataRow(postings[0], false);
            SetPostingVatRate(vatSimplfied, vatSwissRounded, posting, rate);
            // dv is the old VAT amount minus the new one; 8.00 before and 7.70 after gives 0.30.
            decimal dv = salePosting[TzPostingFilter.tPOST_Vat_Amount].DecimalValue - posting[TzPostingFilter.tPOST_Vat_Amount].DecimalValue;

            for (int i = 1; i < postings.Length; i++)
            {
                posting = postings[i];
                // oper is this posting's share relative to the first posting's base amount: a base
                // of 50 against 100 gives 0.5, which adds 0.15 of the 0.30 above. A zero base on
                // the first posting throws DivideByZeroException.
                decimal oper = posting[TzPostingFilter.tPOST_Vat_BaseAmount].DecimalValue / salePosting[TzPostingFilter.tPOST_Vat_BaseAmount].DecimalValue;
                posting[TzPostingFilter.tPOST_Vat_BaseAmount].Value = posting[TzPostingFilter.tPOST_Vat_BaseAmount].DecimalValue + TzFormat.CalcConvertion(dv * oper, false, true);
            }
        }
        #endregion
    }
}
