/*
 * Recalculation helpers for OnAT postings. CreateDiffPosting adds a difference amount to the first
 * posting, then recalculates its VAT if the posting has an account and its foreign-currency amount
 * if its currency is not the current one. It then rescales the later postings of the same type.
 * The NoDocPart state is passed by ref through these calls and carries the client row, a currency
 * rate cache, a database manager, the document date and the last error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    using static IxtaVik.TzTypesConsts;

    internal partial class OnAT : SQLTransaction
    {
        /// <summary>
        /// Each pair maps a user fiscal year date field to the foreign-filter field of the same
        /// name.
        /// </summary>
        private static readonly List<KeyValuePair<Enum, Enum>> listFYEnums = new()
        {
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_fyBeginDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_fyBeginDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_fyEndDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_fyEndDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_vatBeginDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_vatBeginDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_vatEndDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_vatEndDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_payTaxBeginDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_payTaxBeginDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_payTaxEndDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_payTaxEndDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_confTaxBeginDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_confTaxBeginDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_confTaxEndDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_confTaxEndDate),
            KeyValuePair.Create((Enum)TzUserFiscalYearFilter.ufy_corTaxBeginDate, (Enum)TzUserFiscalYearFrnFilter.ufyf_corTaxBeginDate),
        };

        /// <summary>
        /// Passed by ref, so changes to err, and to the reused dbm and ratesCache, are seen by the
        /// caller.
        /// </summary>
        private struct NoDocPart
        {
            public TzDataRow client;

            public Dictionary<int, decimal> ratesCache;

            public TzDBManager dbm;

            public DateTime docDate;

            public TzCommandError err;
        }

        /// <summary>
        /// Returns false only when diffAmount is non-zero and there is no posting to hold it.
        /// </summary>
        private static bool CreateDiffPosting(decimal diffAmount, TzDataRow[] postings, bool vatSimplified, ref NoDocPart state)
        {
            if (diffAmount == 0)
            {
                return true;
            }

            if (postings.Length == 0)
            {
                return false;
            }

            // The difference always goes onto the first posting in array order.
            var posting = postings.First();

            decimal amount = posting[(Enum)TzPostingFilter.pstngf_amount].DecimalValue;
            posting[(Enum)TzPostingFilter.pstngf_amount].Value = amount + diffAmount;

            // An accountFID of -1 means the posting has no account, so its VAT is left alone.
            if (posting[(Enum)TzPostingFilter.pstngf_accountFID].IntValue != -1)
            {
                RecalcVAT(posting, vatSimplified, ref state);
            }

            if (!posting[(Enum)TzPostingFrnFilter.pstngf_isCurrent].BooleanValue)
            {
                RecalcFCAmount(posting);
            }

            // The posting itself always passes this filter, so it sits at index 0 and supplies the
            // new base amount.
            var currentChangedPostings = postings
                .Where(p => p[(Enum)TzPostingFilter.pstngf_idx].IntValue >= posting[(Enum)TzPostingFilter.pstngf_idx].IntValue &&
                                                    p[(Enum)TzPostingFilter.pstngf_type].IntValue == posting[(Enum)TzPostingFilter.pstngf_type].IntValue)
                .ToList();
            if (currentChangedPostings.Count > 1)
            {
                decimal firstPostingAmount = currentChangedPostings[0][(Enum)TzPostingFilter.pstngf_amount].DecimalValue;
                for (int i = 1; i < currentChangedPostings.Count; i++)
                {
                    // Each later posting keeps its old share of the first posting: with first 100
                    // and diff +2, a posting of 50 has ratio 0.5 and becomes 51, before client
                    // rounding. The ratio uses the amount from before the difference, while
                    // firstPostingAmount is read after any VAT recalculation.
                    decimal ratio = currentChangedPostings[i][(Enum)TzPostingFilter.pstngf_amount].DecimalValue / amount;
                    currentChangedPostings[i][(Enum)TzPostingFilter.pstngf_amount].Value = TzFormat.CalcConvertion(ratio * firstPostingAmount, state.client[(Enum)TzClientFilter.clntf_postingsCurrencyRounding].BooleanValue);
                }
            }

            return true;
        }

        private static void GetRateByDocDate(int currencyFID, out decimal? rate, ref NoDocPart state)
        {
            // A cached rate skips the query; currencies with no rate are not cached, so they are
            // queried again each time.
            if (state.ratesCache.ContainsKey(currencyFID))
            {
                rate = state.ratesCache[currencyFID];
                return;
            }

            rate = null;
            state.dbm.Table = (Enum)TzTable.EXCHRATE_cl;
            state.dbm.SelFlt = state.dbm.SelFlt.Empty | (Enum)TzCurrencyRateFilter.excr_rate;
            state.dbm.Criteria.Add((Enum)TzCurrencyRateFilter.excr_currencyFID, TzSQLOperator.Equal, currencyFID, true);
            // Together with the descending order and TopValue 1, this picks the latest rate whose
            // begin date is on or before the document date.
            state.dbm.Criteria.Add((Enum)TzCurrencyRateFilter.excr_beginDate, TzSQLOperator.LessEqual, state.docDate, true);
            state.dbm.Order.Add((Enum)TzCurrencyRateFilter.excr_beginDate, SortOrder.Descending);
            state.dbm.TopValue = 1;

            // On failure the error is kept in state.err and rate stays null, so callers must check
            // state.err and not just the rate.
            state.err = state.dbm.dbSelect(out TzDataTable dt);
            if (state.err != TzCommandError.TZ_NO_ERROR)
            {
                return;
            }

            if (dt.Rows.Count > 0)
            {
                rate = dt.Rows[0][(Enum)TzCurrencyRateFilter.excr_rate].DecimalValue;
                state.ratesCache[currencyFID] = rate.Value;
            }
        }

        internal static void RecalcFCAmount(TzDataRow posting)
        {
            decimal amount = posting[(Enum)TzPostingFilter.pstngf_amount].DecimalValue;
            decimal rate = posting[(Enum)TzPostingFilter.pstngf_rate].DecimalValue;
            posting[(Enum)TzPostingFilter.pstngf_fcAmount].Value = TzFormat.CalcFCAmount(amount, rate, 1);
        }

        /// <summary>
        /// Rebuilds the gross amount as the stored amount plus its VAT, then splits it again using
        /// the VAT rate and divisor.
        /// </summary>
        private static void RecalcVAT(TzDataRow posting, bool vatSimplified, ref NoDocPart state)
        {
            decimal prevVAT = posting[(Enum)TzPostingFilter.pstngf_vatAmount].DecimalValue;
            decimal prevFCVAT = posting[(Enum)TzPostingFilter.pstngf_fcVATAmount].DecimalValue;
            decimal amount = posting[(Enum)TzPostingFilter.pstngf_amount].DecimalValue + prevVAT;
            decimal fcAmount = posting[(Enum)TzPostingFilter.pstngf_fcAmount].DecimalValue + prevFCVAT;
            decimal rate = posting[(Enum)TzPostingFilter.pstngf_vatRate].DecimalValue;
            decimal divisor = posting[(Enum)TzPostingFilter.pstngf_vatDivisor].DecimalValue;

            // Simplified VAT puts the whole gross in the amount: 100 plus 20 VAT becomes amount
            // 120 and VAT 0.
            if (vatSimplified)
            {
                prevVAT = 0;
                prevFCVAT = 0;
            }
            else
            {
                // The calls write the new amount and VAT back through the out arguments, rounded
                // by the client's VAT rounding flag, and the same is done for the foreign-currency
                // amounts.
                TzFormat.CalcVATAmount(amount, rate, divisor, true, state.client[(Enum)TzClientFilter.clntf_vatAmountRounding].BooleanValue, out amount, out prevVAT);
                TzFormat.CalcVATAmount(fcAmount, rate, divisor, true, state.client[(Enum)TzClientFilter.clntf_vatAmountRounding].BooleanValue, out fcAmount, out prevFCVAT);
            }

            posting[(Enum)TzPostingFilter.pstngf_vatAmount].Value = prevVAT;
            posting[(Enum)TzPostingFilter.pstngf_amount].Value = amount;
            posting[(Enum)TzPostingFilter.pstngf_fcVATAmount].Value = prevFCVAT;
            posting[(Enum)TzPostingFilter.pstngf_fcAmount].Value = fcAmount;
        }
    }
}
