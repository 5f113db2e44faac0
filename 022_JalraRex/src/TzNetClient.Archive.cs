/*
 * Archives a client's fiscal years up to and including a chosen one, then removes them from the
 * live data. The chosen year is checked first: it must exist for the client and a later year must
 * follow it. Transactions that block archiving are collected and reported without changing
 * anything. Otherwise the client's data is exported to a zipped XML file, later balance rows and
 * account starting balances are rebased, older invoices are detached from their transactions and
 * deleted, the archived years are removed, and connected clients are told. One TzDBManager is
 * reused for every query, and the chosen year's row in dt supplies the dates most steps filter on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json;
using JalraRex.Action.Transaction.DomainEvents;
using JalraRex.Outbox;
using IxtaVik;
using IxtaVik.Shared;

namespace JalraRex
{
    using TelbeNix;

    public partial class TzNetClient
    {
        /// <summary>
        /// Returns OK on success; otherwise it returns the error of the first failing step, so each
        /// later step runs only after every earlier one succeeded.
        /// </summary>
        internal TzCommandError Archive()
        {
            // The input must carry a FiscalYear table with an Int32 fiscalYearID column; only its
            // first row is read below.
            TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "FiscalYear", 1, new object[] { "fiscalYearID", "System.Int32" });

            if (err != TzCommandError.OK)
            {
                return err;
            }

            int _fiscalYearID = (int)(TZ_CI.ds_in.Tables["FiscalYear"].Rows[0]["fiscalYearID"]);

            TzDBManager dbm = new TzDBManager((IDBInfo)TZ_CI);
            TzDataTable dt = null;

            dbm.Table = TzTable.FiscalYear;

            // The client id is also a criterion, so an id that belongs to another client ends in
            // FiscalYearNOTFOUND rather than a match.
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.FiscalYearFrom | TzFiscalYearFilter.FiscalYearTo | TzFiscalYearFilter.RetainEarningAccountFID;
            dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.Equal, _fiscalYearID);
            dbm.Criteria.Add(TzFiscalYearFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

            err = dbm.dbSelect(out dt);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            if (dt.Rows.Count == 0)
            {
                return TzCommandError.FiscalYearNOTFOUND;
            }

            dbm.Table = TzTable.FiscalYear;

            TzDataTable dt2 = null;

            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.FiscalYearFrom;
            // Any year of this client starting after the chosen year's end satisfies this check;
            // with none, the method returns NoFollowingFiscalYear before touching data.
            dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearFrom, TzSQLOperator.Greater, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);
            dbm.Criteria.Add(TzFiscalYearFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

            err = dbm.dbSelect(out dt2);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            if (dt2.Rows.Count == 0)
            {
                return TzCommandError.NoFollowingFiscalYear;
            }

            string outFileFullName = null;
            string outFileName = null;
            TzDataTable dtFiscalYears = null;

            dbm.Table = TzTable.FiscalYear;

            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.ID | TzFiscalYearFilter.FiscalYearFrom | TzFiscalYearFilter.FiscalYearTo | TzFiscalYearFilter.Name;
            // All years starting on or before the chosen year's start form the archived range. For
            // years A, B and C with B chosen, A and B are returned in ascending order.
            dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearFrom, TzSQLOperator.LessEqual, dt.Rows[0][TzFiscalYearFilter.FiscalYearFrom].DateValue);
            dbm.Criteria.Add(TzFiscalYearFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbm.Order.Add(TzFiscalYearFilter.FiscalYearFrom, SortOrder.Ascending);

            err = dbm.dbSelect(out dtFiscalYears);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            // The chosen year matches its own criterion, so at least one row comes back and this
            // index is never negative.
            int lastFiscalYearIndex = dtFiscalYears.Rows.Count - 1;
            // The range runs from the first row's start to the last row's end; both dates go into
            // the file name and the exported client name.
            DateTime dateFrom = dtFiscalYears.Rows[0][TzFiscalYearFilter.FiscalYearFrom].DateValue;
            DateTime dateTo = dtFiscalYears.Rows[lastFiscalYearIndex][TzFiscalYearFilter.FiscalYearTo].DateValue;

            outFileName = string.Format("{0}-{1}-{2}", TzUtils.CreateClientXMLName(ClientCode, ClientName), dateFrom.ToString("ddMMyyyy"), dateTo.ToString("ddMMyyyy"));


            // These ids are later passed to DeleteFiscalYear and checked against the session's
            // current fiscal year.
            List<int> ids = new List<int>(dtFiscalYears.Rows.Count);

            foreach (TzDataRow row in dtFiscalYears)
            {
                ids.Add(row.ID);
            }

            // Collects one item per offending transaction; when it is non-empty the archive
            // aborts, so it is always empty when later passed to CommitDeleted.
            var e = new TzErrorProtocol(TzTable.Transaction);
            // Shared by both posting checks, so a transaction found by the first check is not
            // reported again by the second.
            var transactionGuids = new HashSet<Guid>();

            TzDataTable dt3 = null;

            dbm.Table = TzTable.Posting;

            dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.TransactionGuid;

            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.TransactionClientID | TzPostingFrnFilter.DocDate;

            // First check: postings of this client dated on or before the chosen year's end with
            // neither side suspended.
            dbm.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.LessEqual, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);

            dbm.Criteria.Add(TzPostingFrnFilter.CrSuspended, TzSQLOperator.Equal, false);
            dbm.Criteria.Add(TzPostingFrnFilter.DrSuspended, TzSQLOperator.Equal, false);

            dbm.Criteria.Add(TzPostingFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

            err = dbm.dbSelect(out dt3);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            foreach (TzDataRow row in dt3.Rows)
            {
                // Only the first posting of each transaction adds an item, so a transaction with
                // five matching postings is reported once.
                if (!transactionGuids.Contains(row[TzPostingFilter.TransactionGuid].GuidValue))
                {
                    transactionGuids.Add(row[TzPostingFilter.TransactionGuid].GuidValue);
                    e.Add(new TzErrorItem(TzCommandError.TransactionAfterFiscalYearFrom, row));
                }
            }

            dbm.Table = TzTable.Posting;

            dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.TransactionGuid;

            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.TransactionClientID | TzPostingFrnFilter.DocDate | TzPostingFrnFilter.TransactionPostingDate;

            dbm.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.LessEqual, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);
            // Second check: postings dated on or before the year end but with a posting date after
            // it.
            dbm.Criteria.Add(TzPostingFrnFilter.PostingDate, TzSQLOperator.Greater, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);

            dbm.Criteria.Add(TzPostingFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

            // Rows whose posting guid equals their transaction guid are left out of this check.
            dbm.Criteria.Add(TzPostingFilter.PostingGuid, TzSQLOperator.NotEqual, TzPostingFilter.TransactionGuid);

            err = dbm.dbSelect(out dt3);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            foreach (TzDataRow row in dt3.Rows)
            {
                if (!transactionGuids.Contains(row[TzPostingFilter.TransactionGuid].GuidValue))
                {
                    transactionGuids.Add(row[TzPostingFilter.TransactionGuid].GuidValue);
                    e.Add(new TzErrorItem(TzCommandError.PostingAfterFiscalYearTo, row));
                }
            }

            // On any collected item the error table goes to the output and ArchiveAborted is
            // returned, before the export and before any update or delete.
            if (e.Count > 0)
            {
                AddOutTable(e.ToDataTable(), null, true);

                err = TzCommandError.ArchiveAborted;

                return err;
            }

            // The exported data set is disposed at the end of this block; only the zip file built
            // from it outlives it.
            using (DataSet ds_out = TzTypesSettings.CreateDS())
            {
                TzExportSettings expSett = new TzExportSettings();
                expSett.ExportKind = TzExportKind.Copy;
                expSett.SystemDataState = CheckState.Deleted;
                expSett.MandalinkDocDate = dateTo;
                expSett.MandalinkModifyDate = DateTime.MinValue;

                err = new TzDataManager(this) { withValidation = false, clientID = ClientID }.Export(expSett, ds_out);

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                // Only the exported copy is renamed, to the client name followed by the range
                // start and end in ddMMyyyy form.
                ds_out.Tables["Client"].Rows[0]["name"] = string.Format("{0}-{1}-{2}", ClientName, dateFrom.ToString("ddMMyyyy"), dateTo.ToString("ddMMyyyy"));

                // >>> write the XML & zip it
                outFileFullName = TzTypesSettings.GetTempFileFullPath(outFileName + ".xml", true);
                // WriteSchema puts the inline XML schema into the file together with the data.
                ds_out.WriteXml(outFileFullName, XmlWriteMode.WriteSchema);

                string filePath = TzTypesSettings.GetTempFileFullPath(outFileName + ".zip", true);
                string[] filePathNames = new string[1] { outFileFullName };

                // The XML is zipped and then deleted, and outFileFullName now names the zip that
                // is attached at the end.
                TzUtils.ZipAll(0, filePathNames, filePath, null, null, true);

                TzUtils.DeleteFiles(filePathNames);

                outFileFullName = filePath;
                // <<< write the XML & zip it
            }
            // Balance rows of item types 1 and 2 from the chosen year's start onward, sorted per
            // account by year start. The rebasing below depends on this order.
            DataTable dtBalance = null;
            dbm.Table = TzTable.Balance;

            dbm.SelFlt = dbm.SelFlt.Empty |
                         TzBalanceFilter.ID |
                         TzBalanceFilter.AccountFID |
                         TzBalanceFilter.AmountDebit |
                         TzBalanceFilter.AmountCredit |
                         TzBalanceFilter.AmountDebitFC |
                         TzBalanceFilter.AmountCreditFC |
                         TzBalanceFilter.ResultCFDebitAmount |
                         TzBalanceFilter.ResultCFCreditAmount |
                         TzBalanceFilter.NumDebit |
                         TzBalanceFilter.NumCredit;

            dbm.FrnFlt = dbm.FrnFlt.Empty | TzBalanceFrnFilter.FyDateFrom;

            dbm.Criteria.Add(TzBalanceFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbm.Criteria.Add(TzBalanceFrnFilter.ItemType, TzSQLOperator.In, new List<int>() { 1, 2 });
            dbm.Criteria.Add(TzBalanceFrnFilter.FyDateFrom, TzSQLOperator.GreaterEqual, dt.Rows[0][TzFiscalYearFilter.FiscalYearFrom].DateValue);
            dbm.Order.Add(TzBalanceFilter.AccountFID);
            dbm.Order.Add(TzBalanceFrnFilter.FyDateFrom, SortOrder.Ascending);

            err = dbm.dbSelect(out dtBalance);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            // The same item types as the balance query, so each account loops over its own balance
            // rows.
            TzDataTable dtAccount = null;
            dbm.Table = TzTable.Account;

            dbm.SelFlt = dbm.SelFlt.Empty |
                         TzAccountFilter.ID |
                         TzAccountFilter.ItemType |
                         TzAccountFilter.StartingBalance |
                         TzAccountFilter.StartingBalanceFC;

            dbm.Criteria.Add(TzAccountFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbm.Criteria.Add(TzAccountFilter.ItemType, TzSQLOperator.In, new List<int>() { 1, 2 });
            dbm.Order.Add(TzAccountFilter.ID);

            err = dbm.dbSelect(out dtAccount);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            decimal totalCredits = 0;
            decimal totalDebits = 0;

            foreach (TzDataRow aRow in dtAccount.Rows)
            {
                // DataTable.Select filters this account's rows in memory and sorts them by year
                // start; row 0 is the earliest year at or after the chosen year's start, and its
                // amounts become the baseline.
                DataRow[] _dataRows = dtBalance.Select(string.Format("accountFID = {0}", aRow.ID), "fyDateFrom");

                decimal credit = (decimal)_dataRows[0]["amountCredit"];
                decimal debit = (decimal)_dataRows[0]["amountDebit"];
                decimal creditFC = (decimal)_dataRows[0]["amountCreditFC"];
                decimal debitFC = (decimal)_dataRows[0]["amountDebitFC"];

                decimal carryForwardCr = (decimal)_dataRows[0]["resultCFCreditAmount"];
                decimal carryForwardDr = (decimal)_dataRows[0]["resultCFDebitAmount"];

                int numCredit = (int)_dataRows[0]["numCredit"];
                int numDebit = (int)_dataRows[0]["numDebit"];

                decimal startingBalance = aRow["startingBalance"].DecimalValue;
                decimal startingBalanceFC = aRow["startingBalanceFC"].DecimalValue;

                // Later rows hold totals that include the baseline year; subtracting it leaves
                // each later year its own share. With a baseline debit of 500, a next row of 800
                // is stored as 300. These writes also change the rows held in dtBalance, which the
                // retained-earning pass reads later.
                for (int i = 1; i < _dataRows.Length; i++)
                {
                    DataRow dataRow = _dataRows[i];

                    dataRow["amountCredit"] = (decimal)dataRow["amountCredit"] - credit;
                    dataRow["amountDebit"] = (decimal)dataRow["amountDebit"] - debit;
                    dataRow["amountCreditFC"] = (decimal)dataRow["amountCreditFC"] - creditFC;
                    dataRow["amountDebitFC"] = (decimal)dataRow["amountDebitFC"] - debitFC;

                    // At the first later row the carry-forward baseline switches from row 0's
                    // values to row 1's. Row 1's carry-forward therefore becomes zero, and each
                    // later row loses row 1's amount: 50 and 80 become 0 and 30.
                    if (i == 1)
                    {
                        carryForwardCr = (decimal)dataRow["resultCFCreditAmount"];
                        carryForwardDr = (decimal)dataRow["resultCFDebitAmount"];
                    }

                    dataRow["resultCFCreditAmount"] = (decimal)dataRow["resultCFCreditAmount"] - carryForwardCr;
                    dataRow["resultCFDebitAmount"] = (decimal)dataRow["resultCFDebitAmount"] - carryForwardDr;

                    dataRow["numCredit"] = (int)dataRow["numCredit"] - numCredit;
                    dataRow["numDebit"] = (int)dataRow["numDebit"] - numDebit;

                    // Each rebased row is written back by its id, limited to the eight amount and
                    // count columns changed above.
                    dbm.Table = TzTable.Balance;
                    dbm.DataRow = new TzDataRow(dataRow);

                    dbm.UpdFlt = dbm.UpdFlt.Empty |
                         TzBalanceFilter.AmountDebit |
                         TzBalanceFilter.AmountCredit |
                         TzBalanceFilter.AmountDebitFC |
                         TzBalanceFilter.AmountCreditFC |
                         TzBalanceFilter.ResultCFDebitAmount |
                         TzBalanceFilter.ResultCFCreditAmount |
                         TzBalanceFilter.NumDebit |
                         TzBalanceFilter.NumCredit;

                    dbm.Criteria.Add(TzBalanceFilter.ID, TzSQLOperator.Equal, dbm.DataRow.ID);

                    err = dbm.dbUpdate();
                    if (err != TzCommandError.OK)
                    {
                        return err;
                    }
                }
                // Item type 1 keeps debit minus credit; the other selected type, 2, reverses the
                // sign.
                int sign = 1;

                if (aRow[TzAccountFilter.ItemType].IntValue != 1)
                {
                    sign = -1;
                }

                // The carry-forward values here come from row 1 when the account has two or more
                // balance rows, otherwise from row 0. For type 1 with a start of 1000, debit 500,
                // credit 200 and no carry-forward, the new start is 1300. The FC formula adds the
                // same non-FC carry-forward values.
                decimal newStartBalance = startingBalance + sign * (debit - credit + carryForwardDr - carryForwardCr);
                decimal newStartBalanceFC = startingBalanceFC + sign * (debitFC - creditFC + carryForwardDr - carryForwardCr);

                // For type 1 a positive result counts as debit and zero or less as credit. For
                // type 2 a negative result counts as debit and zero or more as credit. Both totals
                // add absolute values, so type 2 with start 400, debit 100 and credit 300 gives
                // 600 to the credits.
                if (aRow[TzAccountFilter.ItemType].IntValue == 1)
                {
                    if (newStartBalance > 0)
                    {
                        totalDebits += Math.Abs(newStartBalance);
                    }
                    else
                    {
                        totalCredits += Math.Abs(newStartBalance);
                    }
                }
                else
                {
                    if (newStartBalance < 0)
                    {
                        totalDebits += Math.Abs(newStartBalance);
                    }
                    else
                    {
                        totalCredits += Math.Abs(newStartBalance);
                    }
                }

                // The account row read above is reused as the update row and written back with
                // only its two starting-balance columns.
                dbm.Table = TzTable.Account;
                dbm.DataRow = aRow;

                dbm.UpdFlt = dbm.UpdFlt.Empty | TzAccountFilter.StartingBalance | TzAccountFilter.StartingBalanceFC;

                dbm.DataRow[TzAccountFilter.StartingBalance].Value = newStartBalance;
                dbm.DataRow[TzAccountFilter.StartingBalanceFC].Value = newStartBalanceFC;

                dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, aRow.ID);

                err = dbm.dbUpdate();

                if (err != TzCommandError.OK)
                {
                    return err;
                }
            }

            // Reads the retained-earning account's rows from the in-memory dtBalance, which
            // already holds rebased values if that account was in the loop above. Rows 0 and 1 are
            // skipped. From row 2 on, totalCredits is added to the debit carry-forward and
            // totalDebits to the credit carry-forward: with totals 600 and 1300, a row at 0/0
            // becomes 600 debit and 1300 credit.
            DataRow[] dataRows = dtBalance.Select(string.Format("accountFID = {0}", dt.Rows[0][TzFiscalYearFilter.RetainEarningAccountFID].IntValue), "fyDateFrom");

            for (int i = 2; i < dataRows.Length; i++)
            {
                dbm.Table = TzTable.Balance;
                dbm.DataRow = new TzDataRow(dataRows[i]);

                dbm.DataRow[TzBalanceFilter.ResultCFDebitAmount].Value = dbm.DataRow[TzBalanceFilter.ResultCFDebitAmount].DecimalValue + totalCredits;
                dbm.DataRow[TzBalanceFilter.ResultCFCreditAmount].Value = dbm.DataRow[TzBalanceFilter.ResultCFCreditAmount].DecimalValue + totalDebits;

                dbm.UpdFlt = dbm.UpdFlt.Empty | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount;

                dbm.Criteria.Add(TzBalanceFilter.ID, TzSQLOperator.Equal, dbm.DataRow.ID);

                err = dbm.dbUpdate();

                if (err != TzCommandError.OK)
                {
                    return err;
                }
            }

            // Selects this client's invoices dated on or before the chosen year's end whose
            // currency is not 0 or whose exchange date lies after that end; the ExchRateDate
            // parameter is also set to that end.
            TzDataTable dtInvoices = null;
            dbm.Table = TzTable.Invoice;
            dbm.SelFlt = dbm.SelFlt.Empty |
                         TzInvoiceFilter.Guid;

            dbm.FrnFlt = dbm.FrnFlt.Empty |
                         TzInvoiceFrnFilter.Currency |
                         TzInvoiceFrnFilter.ExchRate;

            dbm.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbm.Criteria.Add(TzInvoiceFilter.DocDate, TzSQLOperator.LessEqual, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.And);
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzInvoiceFrnFilter.Currency, TzSQLOperator.NotEqual, 0);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbm.Criteria.Add(TzInvoiceFrnFilter.CurrExchDate, TzSQLOperator.Greater, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);
            dbm.Criteria.EndGroup();
            dbm.SetParam(TzFieldParam.ExchRateDate, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);

            err = dbm.dbSelect(out dtInvoices);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            foreach (TzDataRow rInvoice in dtInvoices.Rows)
            {
                // The joined rate column and the archive end date are written back onto the
                // invoice before the invoice's transaction is detached.
                rInvoice[TzInvoiceFilter.ExchRate].Value = rInvoice[TzInvoiceFrnFilter.ExchRate].Value;
                rInvoice[TzInvoiceFilter.CurrExchDate].Value = dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue;

                dbm.Table = TzTable.Invoice;
                dbm.DataRow = rInvoice;

                dbm.UpdFlt = dbm.UpdFlt.Empty |
                             TzInvoiceFilter.ExchRate |
                             TzInvoiceFilter.CurrExchDate;

                dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbUpdate();

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                // Each invoice gets a fresh guid for its transaction. The transaction row whose
                // guid equals the invoice guid is renamed, and rInvoice stays the data row, with
                // only its Guid written here.
                Guid newTransactionGuid = Guid.NewGuid();

                dbm.Table = TzTable.Transaction;
                dbm.DataRow.Guid = newTransactionGuid;

                dbm.UpdFlt = dbm.UpdFlt.Empty |
                             TzTransactionFilter.Guid;

                dbm.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbUpdate();

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                dbm.Table = TzTable.Posting;
                // Postings of that transaction move to the new guid, and their posting guid is set
                // to Guid.Empty.
                dbm.DataRow[TzPostingFilter.PostingGuid].Value = Guid.Empty;
                dbm.DataRow[TzPostingFilter.TransactionGuid].Value = newTransactionGuid;

                dbm.UpdFlt = dbm.UpdFlt.Empty |
                             TzPostingFilter.TransactionGuid |
                             TzPostingFilter.PostingGuid;

                dbm.Criteria.Add(TzPostingFilter.TransactionGuid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbUpdate();

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                dbm.Table = TzTable.TransactionLink;
                // Links with the invoice guid on either side are deleted; the two criteria are
                // joined with Or.
                dbm.DataRow.Guid = newTransactionGuid;

                dbm.Criteria.Add(TzTransactionLinkFilter.FromTransactionGuid, TzSQLOperator.Equal, rInvoice.Guid);
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                dbm.Criteria.Add(TzTransactionLinkFilter.ToTransactionGuid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbDelete();

                if (err != TzCommandError.OK)
                {
                    return err;
                }
            }

            // Repeats the selection above with dateTo, the end of the range's last row, as the
            // document-date bound.
            dbm.Table = TzTable.Invoice;
            dbm.SelFlt = dbm.SelFlt.Empty |
                         TzInvoiceFilter.Guid;

            dbm.FrnFlt = dbm.FrnFlt.Empty |
                         TzInvoiceFrnFilter.Currency |
                         TzInvoiceFrnFilter.ExchRate;

            dbm.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            // Only invoices dated up to the archive end are deleted, together
            // with their balance and reminder rows. Child rows go first, then the invoice.
            dbm.Criteria.Add(TzInvoiceFilter.DocDate, TzSQLOperator.LessEqual, dateTo);

            dbm.Criteria.GroupOperator(TzSQLGroupOperator.And);
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzInvoiceFrnFilter.Currency, TzSQLOperator.NotEqual, 0);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbm.Criteria.Add(TzInvoiceFrnFilter.CurrExchDate, TzSQLOperator.Greater, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);
            dbm.Criteria.EndGroup();
            dbm.SetParam(TzFieldParam.ExchRateDate, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue);

            err = dbm.dbSelect(out dtInvoices);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            foreach (TzDataRow rInvoice in dtInvoices.Rows)
            {
                // Each delete matches by the guid of an invoice from this second selection.
                dbm.Table = TzTable.InvoiceBalance;
                dbm.Criteria.Add(TzInvoiceBalanceFilter.InvoiceGuid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbDelete();

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                dbm.Table = TzTable.ReminderDetail;
                dbm.Criteria.Add(TzReminderDetailFilter.InvoiceGuid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbDelete();

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                dbm.Table = TzTable.Invoice;
                dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, rInvoice.Guid);

                err = dbm.dbDelete();

                if (err != TzCommandError.OK)
                {
                    return err;
                }
            }

            // Passes the id of every year in the archived range.
            err = DeleteFiscalYear(ids);

            if (err != TzCommandError.OK)
            {
                return err;
            }

            // Covers everything from DateTime.MinValue through the chosen year's end for this
            // client; the error protocol passed in is empty at this point.
            err = OnAT.CommitDeleted(this, DateTime.MinValue, dt.Rows[0][TzFiscalYearFilter.FiscalYearTo].DateValue, TZ_CI.ClientID, e, out int numberOfCommittedTransactions);
            if (err != TzCommandError.OK)
            {
                return err;
            }

            // The outbox notification is only added when the commit reported at least one
            // transaction.
            if (numberOfCommittedTransactions > 0)
            {
                err = OutboxAccessor.Add(
                    this,
                    ClientID,
                    new TransactionsCommittedDeletedNotification(ClientGUID));
                
                if (err != TzCommandError.OK)
                {
                    return err;
                }
            }

            // When the session's fiscal year was archived, the session switches to the remaining
            // year with the latest start. If none is left, err keeps the OK from the previous step
            // and nothing switches.
            if (ids.Contains(TZ_CI.FiscalYearID))
            {
                TzDataTable dtFY = null;

                dbm.Table = TzTable.FiscalYear;

                dbm.TopValue = 1;

                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzFiscalYearFilter.ClientID, TzSQLOperator.Equal, ClientID);
                dbm.Order.Add(TzFiscalYearFilter.FiscalYearFrom, SortOrder.Descending);
                err = dbm.dbSelect(out dtFY);

                if (err != TzCommandError.OK)
                {
                    return err;
                }

                if (dtFY.Rows.Count > 0)
                {
                    err = SetGlobalFiscalYear(dtFY.Rows[0].ID);
                }

                if (err != TzCommandError.OK)
                {
                    return err;
                }
            }

            // add the local file to the attachments
            TzQueryAttachment attach = new TzQueryAttachment("archive", outFileFullName);
            // Attaches the zip written earlier under the name "archive" to the reply being built.
            sendQuery.Attachments.Add(attach);

            // Each connected client with the same client GUID is sent SendGlobalClients with this
            // client as its argument.
            foreach (INetClient client in Server.FindClientsByClientGUID(ClientGUID))
            {
                client.SendGlobalClients(this);
            }

            // Every earlier failure has already returned, so err is OK here.
            return err;
        }
    }
}
