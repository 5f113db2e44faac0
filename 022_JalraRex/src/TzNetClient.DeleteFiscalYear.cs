/*
 * Deletes one or more fiscal years of the current client together with the data that belongs to
 * them. It first reads the matching fiscal-year rows and removes the camt reports in each year's
 * date range through messages sent with Send. It then runs a fixed sequence of selects, deletes
 * and one update on a single shared TzDBManager, setting Table and Criteria before each call.
 * Dependent rows go before the fiscal-year rows, and keys needed later are read before their rows
 * are deleted. Finally the selected rows are passed to a TzRemover and the client cache drops the
 * years.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;


namespace JalraRex
{
    /// <summary>
    /// Obbenix netclient implementation
    /// </summary>
    public partial class TzNetClient : IxtaVik.INetClient, IDisposable, IxtaVik.IQueryManager, IxtaVik.IDBInfo, IxtaVik.IObbenixInstanceQueryManager, IxtaVik.IDBQueryManager, IxtaVik.IDBInfoProvider, IxtaVik.IErrorManager
    {
        #region Fiscal years
        /// <summary>
        /// Returns TzCommandError.eOk when every step succeeds; otherwise it returns the first
        /// non-eOk result at once, and no later step runs. Steps already carried out are not
        /// reversed by this method.
        /// </summary>
        private TzCommandError DeleteFiscalYear(List<int> fiscalYears)
        {
            TzCommandError err = TzCommandError.eOk;

            #region Refresh the fiscal yaer cache
            // One TzDBManager is reused for every step below, so each step sets Table (and SelFlt
            // or UpdFlt where needed) before adding criteria and calling the database.
            TzDBManager dbm = new TzDBManager(this);
            dbm.Table = TzTable.FiscalYear;
            // Only the year number and the date bounds are selected; the dates drive the camt
            // report queries, and the whole table is later handed to TzRemover.
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fy_number | TzFiscalYearFilter.fy_dateFrom | TzFiscalYearFilter.fy_dateTo;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzFiscalYearFrnFilter.fy_cl_ID;
            // Restricting to ClientID keeps year numbers of other clients out of the selected
            // rows, even when their numbers are in the list.
            dbm.Criteria.Add(TzFiscalYearFilter.fy_cl_ID, TzSQLOperator.soEqual, ClientID);
            // The soIn criterion matches every number in the list; duplicate numbers still match
            // each year once.
            dbm.Criteria.Add(TzFiscalYearFilter.fy_number, TzSQLOperator.soIn, fiscalYears);
            DataTable fyTable;
            err = dbm.dbSelect(out fyTable);
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            // Enumerable.Min on DateTime throws InvalidOperationException when there are no rows.
            // At least one of the given numbers must therefore exist for this client.
            DateTime fyDateFrom = fyTable.AsEnumerable().Min(dr => { return (DateTime)dr["dateFrom"];});
            // The earliest start and latest end span all selected years. Reports are listed per
            // selected year below, so dates of kept years between non-adjacent selected years are
            // not included.
            DateTime fyDateTo = fyTable.AsEnumerable().Max(dr => { return (DateTime)dr["dateUntil"]; });
            #region Cancellation of camt reports
            // Each selected year gets its own list query over its own dateFrom to dateUntil range.
            // For years 2 and 4, only the ranges of those two years are queried.
            foreach (DataRow fyRow in fyTable.Rows)
            {
                Obbenix.Core.Messages.CamtReports.ListQuery reportListQuery = new Obbenix.Core.Messages.CamtReports.ListQuery();
                reportListQuery.DateFrom = (DateTime)fyRow["dateFrom"];
                reportListQuery.DateUntil = (DateTime)fyRow["dateUntil"];
                // Item1 of the returned tuple is the command result and Item2 the payload; the
                // payload is only read after Item1 is eOk.
                var rslQuery = Send<Obbenix.Core.Common.DTO.CamtReports.ListResult>(reportListQuery);
                if(rslQuery.Item1 != TzCommandError.eOk)
                {
                    return rslQuery.Item1;
                }

                // Every listed report is deleted with its own DeleteCommand, and the first failing
                // delete stops the whole method.
                foreach(Obbenix.Core.Common.DTO.CamtReports.Report camt in rslQuery.Item2.Reports)
                {
                    Obbenix.Core.Messages.CamtReports.DeleteCommand deleteCommand = new Obbenix.Core.Messages.CamtReports.DeleteCommand() { ReportId = camt.camtReportId };
                    var rslDelete = Send(deleteCommand);
                    if (rslDelete.Item1 != TzCommandError.eOk)
                    {
                        return rslDelete.Item1;
                    }
                }
            }
            #endregion Cancellation of camt reports
            #region Standing order invoices
            // Standing order invoices are deleted here, before the invoices themselves.
            dbm.Table = TzTable.StandingOrderInvoice;
            dbm.Criteria.Add(TzStandingOrderInvoiceFrnFilter.soiv_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Invoice balances
            dbm.Table = TzTable.InvoiceBalance;
            dbm.Criteria.Add(TzInvoiceBalanceFrnFilter.ivbl_fy_number, TzSQLOperator.soIn, fiscalYears);
            // GroupOperator(soOr) joins the two conditions, so a balance row is deleted when
            // either its fiscal year or its accounting fiscal year is in the list.
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.soOr);
            dbm.Criteria.Add(TzInvoiceBalanceFilter.ivbl_fy_numberAccounting, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Reminder detail
            dbm.Table = TzTable.ReminderDetail;
            dbm.Criteria.Add(TzReminderDetailFrnFilter.rmde_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Recurrent posting template
            dbm.Table = TzTable.RecurrentPostingTemplate;
            // Only the GUID column is read; it is the key used to reach the transaction links and
            // link lines of each template.
            dbm.SelFlt = dbm.SelFlt.Empty | TzRecurrentPostingFilter.rcpt_GUID;
            dbm.Criteria.Add(TzRecurrentPostingFrnFilter.rcpt_fy_number, TzSQLOperator.soIn, fiscalYears);
            TzDataTable rcptTable;
            // The GUIDs are collected before any template is deleted, because once the template
            // rows are gone these GUIDs can no longer be found by fiscal year.
            err = dbm.dbSelectDistinct(out rcptTable);
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            // With no templates in these years, the three GUID-based deletes are skipped.
            if (rcptTable.Rows.Count > 0)
            {
                List<Guid> rcptGuids = new List<Guid>();
                foreach (TzDataRow dr in rcptTable.Rows)
                {
                    rcptGuids.Add(dr[TzRecurrentPostingFilter.rcpt_GUID].GuidValue);
                }
                #region Recurrent posting transaction link
                // Transactions linked to the collected templates are removed first, matched by
                // template GUID rather than by year.
                dbm.Table = TzTable.RecurrentPostingTransaction;
                dbm.Criteria.Add(TzRecurrentTransactionFilter.pstl_rcpt_GUID, TzSQLOperator.soIn, rcptGuids);
                err = dbm.dbDelete();
                if (err != TzCommandError.eOk)
                {
                    return err;
                }
                #endregion
                // The templates are matched by the GUIDs read above rather than by year.
                dbm.Table = TzTable.RecurrentPostingTemplate;
                dbm.Criteria.Add(TzRecurrentPostingFilter.rcpt_GUID, TzSQLOperator.soIn, rcptGuids);
                err = dbm.dbDelete();
                if (err != TzCommandError.eOk)
                {
                    return err;
                }
                #region Recurrent posting transaction link line
                // Link lines are removed by template GUID here; further link lines are removed by
                // year number after the postings are deleted.
                dbm.Table = TzTable.RecurrentPostingTransactionLink;
                dbm.Criteria.Add(TzRecurrentTransactionLinkFilter.pstlli_rcpt_GUID, TzSQLOperator.soIn, rcptGuids);
                err = dbm.dbDelete();
                if (err != TzCommandError.eOk)
                {
                    return err;
                }
                #endregion
            }
            #endregion
            #region Invoices
            // Invoices are deleted after their standing order invoices, balances and reminder
            // details.
            dbm.Table = TzTable.Invoice;
            dbm.Criteria.Add(TzInvoiceFrnFilter.ivcs_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Payment Runs
            dbm.Table = TzTable.Payment;
            dbm.Criteria.Add(TzPaymentFrnFilter.pmt_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Payment performances
            dbm.Table = TzTable.PaymentRun;
            dbm.Criteria.Add(TzPaymentRunFrnFilter.pmrt_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Transactions
            // Postings of the deleted years are removed here, so the later linked-flag update on
            // the Posting table only reaches postings that remain.
            dbm.Table = TzTable.Posting;
            dbm.Criteria.Add(TzPostingFrnFilter.pstg_fy_numnber, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Recurrent posting transaction link line
            // This catches link lines that carry one of the years but were not reached through a
            // template GUID above.
            dbm.Table = TzTable.RecurrentPostingTransactionLink;
            dbm.Criteria.Add(TzRecurrentTransactionLinkFrnFilter.pstlli_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Bank data link lines
            dbm.Table = TzTable.BankDataLink;
            dbm.Criteria.Add(TzBankLinkFrnFilter.bdla_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Transaction link lines
            // A link is picked when either its source or its target lies in a deleted year, so
            // links that cross into a kept year are included.
            TzDataTable linkTable = null;
            dbm.Table = TzTable.TransactionLink;
            dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionLinkFilter.tstl_tt_GUIDtarget | TzTransactionLinkFilter.tslt_tt_GUIDsource;
            dbm.Criteria.Add(TzTransactionLinkFrnFilter.tslt_fy_numnberSource, TzSQLOperator.soIn, fiscalYears);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.soOr);
            dbm.Criteria.Add(TzTransactionLinkFrnFilter.tslt_fy_numnberTarget, TzSQLOperator.soIn, fiscalYears);
            // Both ends of each link are read before the links are deleted, because the delete
            // removes the only record of which postings were linked.
            err = dbm.dbSelect(out linkTable);
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            // The same source-or-target condition as the select, so exactly the links that were
            // read are deleted.
            dbm.Table = TzTable.TransactionLink;
            dbm.Criteria.Add(TzTransactionLinkFrnFilter.tslt_fy_numnberSource, TzSQLOperator.soIn, fiscalYears);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.soOr);
            dbm.Criteria.Add(TzTransactionLinkFrnFilter.tslt_fy_numnberTarget, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            // Without links there are no postings whose linked flag needs resetting.
            if (linkTable.Rows.Count > 0)
            {
                List<Guid> reshreshGUIDs = new List<Guid>();
                foreach (TzDataRow dr in linkTable.Rows)
                {
                    // Contains keeps each GUID once. For a link from posting A in year 2 to B in
                    // year 2, and another from B to C in year 3, the list becomes A, B, C.
                    if (!reshreshGUIDs.Contains(dr[TzTransactionLinkFilter.tstl_tt_GUIDtarget].GuidValue))
                    {
                        reshreshGUIDs.Add(dr[TzTransactionLinkFilter.tstl_tt_GUIDtarget].GuidValue);
                    }
                    if (!reshreshGUIDs.Contains(dr[TzTransactionLinkFilter.tslt_tt_GUIDsource].GuidValue))
                    {
                        reshreshGUIDs.Add(dr[TzTransactionLinkFilter.tslt_tt_GUIDsource].GuidValue);
                    }
                }

                // Postings on the far side of a removed link lose their partner, so their
                // pstg_linked flag is set to false. In the example above, C in kept year 3 is
                // reset.
                dbm.Table = TzTable.Posting;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzPostingFilter.pstg_linked;
                dbm.DataRow[TzPostingFilter.pstg_linked].Value = false;
                dbm.Criteria.Add(TzPostingFilter.pstg_GUID, TzSQLOperator.soIn, reshreshGUIDs);
                err = dbm.dbUpdate();
                if (err != TzCommandError.eOk)
                {
                    return err;
                }
            }
            #endregion
            #region Transactions
            // Transactions are deleted only after their postings, links and link lines are gone.
            dbm.Table = TzTable.Transaction;
            dbm.Criteria.Add(TzTransactionFilter.tt_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Balances
            dbm.Table = TzTable.Balance;
            dbm.Criteria.Add(TzBalanceFilter.bl_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Budget periods
            dbm.Table = TzTable.BudgetPeriod;
            dbm.Criteria.Add(TzBudgetPeriodFrnFilter.bgp_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Budgets
            dbm.Table = TzTable.Budget;
            dbm.Criteria.Add(TzBudgetFilter.bg_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Number ranges
            dbm.Table = TzTable.NumberRange;
            dbm.Criteria.Add(TzNumRangeFilter.nrng_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Users fiscal years
            dbm.Table = TzTable.UserFiscalYear;
            dbm.Criteria.Add(TzUserFiscalYearFilter.ufy_fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            #region Fiscal years
            // The fiscal-year rows are deleted last among the database steps, after all rows that
            // carry their number.
            dbm.Table = TzTable.FiscalYear;
            dbm.Criteria.Add(TzFiscalYearFilter.fy_number, TzSQLOperator.soIn, fiscalYears);
            err = dbm.dbDelete();
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            #endregion
            // TzRemover is built from the rows selected at the start, which still hold the number
            // and date bounds of each deleted year.
            TzRemover ds = new TzRemover(fyTable);
            err = ds.Remove(this, ds_out);
            if (err != TzCommandError.eOk)
            {
                return err;
            }
            List<TzDataRow> rows = new List<TzDataRow>();
            foreach (DataRow dr in fyTable.Rows)
            {
                TzDataRow row = new TzDataRow(dr);
                rows.Add(row);
            }
            // The client cache is updated only after the database steps and the remover succeed,
            // so on an earlier failure the cache still lists the years.
            sqlHelper.ClientCache.GetData(ClientGUID).DeleteFiscalYears(fiscalYears);
            // err is eOk at this point, because every failing step has already returned.
            return err;
        }
        #endregion
    }
    #endregion Fiscal years
}
