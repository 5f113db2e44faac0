/*
 * Builds a VAT transaction draft in the client's output DataSet. OnAT.GetTransaction first fills
 * the Transaction and Posting tables for the given types and date. The selected VAT group details
 * for the client's VAT period are then read and split into groups. Each group's sum from
 * vatAmountsByCode goes through OnAT.AddPostingAmount, which also builds up a running fiscal
 * holder total. A balancing row is then placed first, and OnAT.AnalizeDefNumRange gives the final
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    using static IxtaVik.TzTypesConsts;

    public static class VatReportTransactionDraftBuilder
    {
        public static TzCommandError CreateTransactionDraft(TzNetClient TZ_CI, DateOnly documentDate, IReadOnlyDictionary<string, decimal> vatAmountsByCode, int transactionTypeFID, int transactionEditorTypeFID)
        {
            TzDataRow draftRow = new TzDataRow(TzTable.TRANSAC_cl);
            draftRow[(Enum)TzTransactionFilter.trans_typeFID].Value = transactionTypeFID;
            draftRow[(Enum)TzTransactionFrnFilter.trnsf_eTypeFID].Value = transactionEditorTypeFID;

            TzCommandError err = OnAT.GetTransaction(TZ_CI, draftRow, -1, documentDate.ToDateTime(TimeOnly.MinValue));
            if (err != TzCommandError.TZ_NO_ERROR)
            {
                return err;
            }

            var transactionTable = TZ_CI.ds_out.Tables["Transaction"];
            var postingTable = TZ_CI.ds_out.Tables["Posting"];

            // The null-conditional skips the date overwrite when the table is missing or empty.
            if (transactionTable?.Rows.Count > 0)
            {
                transactionTable.Rows[0]["docDate"] = documentDate.ToDateTime(TimeOnly.MinValue);
            }

            err = GetVatGroupDetails(TZ_CI, out var dtVatGroups);
            if (err != TzCommandError.TZ_NO_ERROR)
            {
                return err;
            }

            decimal? fiscalHolderVatAmount = null;

            foreach (var vatGroupRows in GroupRowsByVatGroup(dtVatGroups))
            {
                // Blank codes are skipped, and codes missing from the dictionary count as 0. With
                // codes "A", "a" and "" and the map {A: 10}, Distinct keeps "A" and the sum is 10.
                decimal selectedVatAmount = vatGroupRows
                    .Select(x => x["groupCode"].ToString())
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .Sum(code => vatAmountsByCode.TryGetValue(code, out var vatAmount) ? vatAmount : 0);

                // fiscalHolderVatAmount is passed by ref, so it carries a running total across all
                // groups.
                err = OnAT.AddPostingAmount(vatGroupRows, selectedVatAmount, ref fiscalHolderVatAmount, postingTable);

                if (err != TzCommandError.TZ_NO_ERROR)
                {
                    return err;
                }
            }

            // No posting at all after the groups is reported as an empty export.
            if (postingTable.Rows.Count == 0)
            {
                return TzCommandError.TZ_ERROR_EMPTY_EXPORT;
            }

            // The balancing row stores the absolute amount and is a debit when the total is
            // negative; -30 becomes amount 30 with isDebit true.
            if (fiscalHolderVatAmount.HasValue && fiscalHolderVatAmount.Value != 0)
            {
                var row = postingTable.NewRow();
                postingTable.Rows.InsertAt(row, 0);
                row["amount"] = decimal.Abs(fiscalHolderVatAmount.Value);
                row["fcAmount"] = decimal.Abs(fiscalHolderVatAmount.Value);
                row["accountFID"] = -1;
                row["isDebit"] = fiscalHolderVatAmount < 0;
            }

            return OnAT.AnalizeDefNumRange(TZ_CI);
        }

        private static TzCommandError GetVatGroupDetails(TzNetClient TZ_CI, out DataTable dtVatGroups)
        {
            TzDBManager dbm = new(TZ_CI) { Table = TzTable.VATGRPDTL_fi };
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | (Enum)TzVATGroupDetailFrnFilter.vgdf_detailCaption | (Enum)TzVATGroupDetailFrnFilter.vgdf_detailCode | (Enum)TzVATGroupDetailFrnFilter.vgdf_groupCaption
                      | (Enum)TzVATGroupDetailFrnFilter.vgdf_groupCode | (Enum)TzVATGroupDetailFrnFilter.vgdf_groupFID | (Enum)TzVATGroupDetailFrnFilter.vgdf_isSelected | (Enum)TzVATGroupDetailFrnFilter.vgdf_detailFID | (Enum)TzVATGroupDetailFrnFilter.vgdf_gsort;
            dbm.Criteria.Add(TzVATGroupDetailFrnFilter.vgdf_isSelected, TzSQLOperator.Equal, true, true);
            // VatPeriodID is used both as the year filter and as the visible period filter.
            dbm.Criteria.Add(TzVATGroupDetailFrnFilter.fl_yearFID, TzSQLOperator.Equal, TZ_CI.VatPeriodID, true);
            dbm.Criteria.Add(TzVATGroupDetailFrnFilter.vgdf_isVisiblePeriod, TzSQLOperator.Equal, TZ_CI.VatPeriodID, true);
            dbm.Order.Add(TzVATGroupDetailFrnFilter.vgdf_gsort);
            return dbm.dbSelect(out dtVatGroups);
        }

        private static List<List<DataRow>> GroupRowsByVatGroup(DataTable dtVatGroups)
        {
            List<List<DataRow>> res = new();
            Guid vatGroupFid = Guid.Empty;
            foreach (DataRow row in dtVatGroups.Rows)
            {
                // Rows are grouped in consecutive runs, so this relies on the gsort order keeping
                // a group's rows together. The ids X, X, Y, X give [[X, X], [Y], [X]].
                if (vatGroupFid != (Guid)row["vatGroupFID"])
                {
                    vatGroupFid = (Guid)row["vatGroupFID"];
                    res.Add(new());
                }
                res[res.Count - 1].Add(row);
            }

            return res;
        }
    }
}
