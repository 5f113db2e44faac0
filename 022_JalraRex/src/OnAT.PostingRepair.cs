/*
 * Repairs stored postings and gathers account data for the client output. Two repair paths load
 * the postings of the requested transactions together with their transactions, invoices, payments
 * and payment runs. They adjust posting rows in memory and write the whole set back through one
 * TzDataManager update import whose filter names the transaction table. A read path finds
 * transactions whose stored VAT percent differs from the rate that VatPeriodsCollection resolves,
 * and a raw SQL path fills zero VAT percents in place. GetAccountExtension and GetCOAGrid assemble
 * account and chart-of-accounts tables, while AddPostingAmount, GetPostingAccount and
 * AddOrUpdatePosting merge signed amounts into a caller's posting table, keeping one row per
 * account.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalraRex.Action.Reports.VAT;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using JalraRex.Action.Transaction;
using IxtaVik;

namespace JalraRex
{
    partial class OnAT : SQLTransaction
    {
        /// <summary>
        /// Resets valuation fields on postings of the transactions listed in the input
        /// "Transaction" table. A posting is changed only when its debit equals its credit, that
        /// value is nonzero, and its account uses a currency other than the client's default. Such
        /// a posting gets fcAmount 0 and the account's foreign rate as exchangeRate.
        /// </summary>
        internal static TzCommandError bllUpdateWrongValuationPostings(TzNetClient TZ_CI)
        {
            // Requires a "Transaction" input table with a transactionID column of type Guid; any
            // error from this check is returned before anything is read.
            TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Transaction",-1, "transactionID", "System.Guid");

            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }

            IList transactions = TableColumnToArray(TZ_CI.ds_in.Tables["Transaction"], TzTransactionFilter.tzTransactionID);
            
            // With an empty ID list nothing is loaded or written, and the method returns tzNoErr.
            if (transactions.Count > 0)
            {
                TzDBManager dbm = new(TZ_CI);
                DataTable clientDT = null;
                dbm.Table = TzTable.tAClient;
                dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.tzDefCurrencyFID;
                dbm.Criteria.Add(TzClientFilter.tzClientID, TzSQLOperator.equal, TZ_CI.ClientID);
                err = dbm.dbSelect(out clientDT);

                if (err != TzCommandError.tzNoErr)
                {
                    return err;
                }

                // The client's default currency decides which accounts count as foreign. Reading
                // Rows[0] assumes the client row was found.
                int currencyID = (int)clientDT.Rows[0]["defCurrencyFID"];

                DataTable accDT = null;
                dbm.Table = TzTable.tAccount;
                dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.tzpKey;
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.tzForeignRate;
                // Selects only accounts whose currency differs from the client's default, each
                // with its foreign rate joined in.
                dbm.Criteria.Add(TzAccountFilter.tzCurrencyFID, TzSQLOperator.notEqual, currencyID);
                err = dbm.dbSelect(out accDT);

                if (err > 0)
                {
                    return err;
                }

                IList accIDs = new ArrayList();
                // Maps the account key to its foreign rate. Hashtable.Add throws on a repeated
                // key, so each account key must appear only once in the result.
                Hashtable accs = new Hashtable(accDT.Rows.Count);

                foreach (DataRow row in accDT.Rows)
                {
                    TzDataRow r = new(row);

                    accs.Add(r.PKey.Value, r[TzAccountFrnFilter.tzForeignRate].DecimalValue);
                    accIDs.Add(r.PKey);
                }

                // If every account uses the default currency, there is nothing to repair and the
                // method ends without writing.
                if (accIDs.Count > 0)
                {
                    DataTable transactionsT = null;
                    dbm.Table = TzTable.tTransaction;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.Criteria.Add(TzTransactionFilter.tzTransactionID, TzSQLOperator.isInList, transactions);
                    err = dbm.dbSelect(out transactionsT);

                    if (err != TzCommandError.tzNoErr)
                    {
                        return err;
                    }

                    // Invoices, payments and payment runs of the same transactions are loaded so
                    // that they go into the import alongside the postings.
                    DataTable invoicesT = null;
                    dbm.Table = TzTable.tInvoice;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.Criteria.Add(TzInvoiceFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                    err = dbm.dbSelect(out invoicesT);

                    if (err != TzCommandError.tzNoErr)
                    {
                        return err;
                    }

                    DataTable paymentsT = null;
                    dbm.Table = TzTable.tPayment;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.Criteria.Add(TzPaymentFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                    err = dbm.dbSelect(out paymentsT);

                    if (err != TzCommandError.tzNoErr)
                    {
                        return err;
                    }

                    DataTable paymentRunsT = null;
                    dbm.Table = TzTable.tPaymentRun;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.Criteria.Add(TzPaymentRunFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                    err = dbm.dbSelect(out paymentRunsT);

                    if (err != TzCommandError.tzNoErr)
                    {
                        return err;
                    }

                    DataTable postingsT = null;
                    dbm.Table = TzTable.tPosting;
                    dbm.SelFlt = dbm.SelFlt.All;
                    // Clears the foreign columns requested for the account query, so the posting
                    // select returns only the posting's own columns.
                    dbm.FrnFlt = dbm.FrnFlt.Empty;
                    dbm.Criteria.Add(TzPostingFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                    err = dbm.dbSelect(out postingsT);

                    if (err != TzCommandError.tzNoErr)
                    {
                        return err;
                    }

                    foreach (DataRow row in postingsT.Rows)
                    {
                        TzDataRow r = new TzDataRow(row);

                        // Example: debit 100 with credit 100 qualifies. Debit 0 with credit 0 is
                        // skipped by the nonzero test, and debit 100 with credit 0 is skipped
                        // because the two sides differ.
                        if (r[TzPostingFilter.tzDebit].DecimalValue != 0 && r[TzPostingFilter.tzDebit].DecimalValue == r[TzPostingFilter.tzCredit].DecimalValue)
                        {
                            // Only postings on one of the foreign-currency accounts collected
                            // above are changed; all other postings pass into the import as
                            // loaded.
                            if (accs.Contains(r[TzPostingFilter.tzAccountFID].IntValue))
                            {
                                row["fcAmount"] = 0;
                                // The cast to decimal matches the DecimalValue that was stored in
                                // the map for this account.
                                row["exchangeRate"] = ((decimal)accs[r[TzPostingFilter.tzAccountFID].IntValue]);
                            }
                        }
                    }


                    // Every loaded table goes into one DataSet. The import then receives all of
                    // these rows, changed or not, with the transaction table named in the filter.
                    DataSet dset = new();
                    dset.Tables.Add(transactionsT);
                    dset.Tables.Add(postingsT);
                    dset.Tables.Add(invoicesT);
                    dset.Tables.Add(paymentsT);
                    dset.Tables.Add(paymentRunsT);
                    TzDataManager dm = new(TZ_CI, true);
                    err = dm.Import(TzImportKind.tzpUpdate, TzFilter.EmptyFilter | TzTable.tTransaction, dset, false);

                    if (err != TzCommandError.tzNoErr)
                    {
                        return err;
                    }

                    dset.Dispose();
                    dset = null;
                }
            }

            return TzCommandError.tzNoErr;
        }

        /// <summary>
        /// Returns the postings of every transaction that has at least one posting whose stored VAT
        /// percent differs from the resolved rate. The first query reads distinct postings that
        /// carry a VAT code, belong to the current fiscal year and have a false tax-year flag.
        /// </summary>
        internal static TzCommandError bllGetWrongVatPostings(TzNetClient TZ_CI)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.tPosting;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.tzIsDebit | TzPostingFrnFilter.tzIsCredit | TzPostingFrnFilter.tzAmount |
                        TzPostingFrnFilter.tzFCAmount | TzPostingFrnFilter.tzDocDate | TzPostingFrnFilter.tzValDate | TzPostingFrnFilter.tzDocDescr | TzPostingFrnFilter.tzDocNum |
                        TzPostingFrnFilter.tzClientName | TzPostingFrnFilter.tzVATCode | TzPostingFrnFilter.tzAddress |
                        TzPostingFrnFilter.tzTaxYear | TzPostingFrnFilter.tzFiscalYear;

            dbm.AddCriteria(TzPostingFilter.tzVATFID, TzSQLOperator.notEqual, -1);
            dbm.AddCriteria(TzPostingFrnFilter.tzFiscalYear, TzSQLOperator.equal, TZ_CI.FiscalYearID);
            dbm.AddCriteria(TzPostingFrnFilter.tzTaxYear, TzSQLOperator.equal, false);

            TzDataTable postings;
            TzCommandError err = dbm.dbSelectDistinct(out postings);

            if (err != TzCommandError.tzNoErr)
            { return err; }

            //Creates VatPeriodCollection, it will be reused within PostingHelper.GetPostingVatRate
            VatPeriodsCollection periods = new VatPeriodsCollection(new VatPeriodsFinder(dbm, TZ_CI.ClientID));

            // A set, so a transaction with several mismatched postings is listed only once.
            HashSet<Guid> transactionIds = new HashSet<Guid>();

            foreach (TzDataRow row in postings.Rows)
            {
                // Postings booked on their own VAT account are skipped, so only the base postings
                // are compared. The VATFID test repeats the query criterion.
                if (row[TzPostingFilter.tzVATFID].IntValue != -1
                    && row[TzPostingFilter.tzAccountFID].IntValue != row[TzPostingFilter.tzVATAccountFID].IntValue)
                {
                    // Example: with a resolved rate of 20 and a stored percent of 19, the
                    // transaction is flagged; a stored 20 leaves it unflagged.
                    VatRate rate = PostingHelper.GetPostingVatRate(periods, row);
                    if (rate.Rate.Value != row[TzPostingFilter.tzVATPercent].DecimalValue)
                        transactionIds.Add(row[TzPostingFilter.tzTransactionFID].GuidValue);
                }
            }
            // Reuses dbm to reselect the postings of the flagged transactions with the same
            // foreign columns, ordered by document date, document number and ord.
            dbm.Table = TzTable.tPosting;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.tzIsDebit | TzPostingFrnFilter.tzIsCredit | TzPostingFrnFilter.tzAmount |
                        TzPostingFrnFilter.tzFCAmount | TzPostingFrnFilter.tzDocDate | TzPostingFrnFilter.tzValDate | TzPostingFrnFilter.tzDocDescr | TzPostingFrnFilter.tzDocNum |
                        TzPostingFrnFilter.tzClientName | TzPostingFrnFilter.tzVATCode | TzPostingFrnFilter.tzAddress |
                        TzPostingFrnFilter.tzTaxYear | TzPostingFrnFilter.tzFiscalYear;
            dbm.Criteria.Add(TzPostingFilter.tzTransactionFID, TzSQLOperator.isInList, transactionIds.ToArray());
            dbm.AddOrder(TzPostingFrnFilter.tzDocDate);
            dbm.AddOrder(TzPostingFrnFilter.tzDocNum);
            dbm.AddOrder(TzPostingFilter.tzOrd);

            err = dbm.dbSelect(out postings);

            if (err != TzCommandError.tzNoErr)
            { return err; }

            // The ordered postings become the output table; err is tzNoErr at this point.
            TZ_CI.AddOutTable(postings);
            return err;
        }

        /// <summary>
        /// Recomputes VAT on postings of the given transactions whose stored percent differs from
        /// the resolved rate. It then writes the postings back through an update import, together
        /// with their transactions, invoices, payments and payment runs.
        /// </summary>
        internal static TzCommandError bllUpdateWrongVatPostings(TzNetClient TZ_CI)
        {
            TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "Transaction", -1, "transactionID", "System.Guid");

            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }

            ArrayList transactions = TableColumnToArray(TZ_CI.ds_in.Tables["Transaction"], TzTransactionFilter.tzTransactionID);
            if (transactions.Count > 0)
            {
                // The cached client row supplies the tzDefaultFCRateType and tzVATIncExc flags
                // that are passed to every PostingHelper call below.
                TzDataRow clientDT = TZ_CI.sqlHelper.ClientCache[TZ_CI.ClientGUID];

                TzDBManager dbm = new TzDBManager(TZ_CI);
                dbm.Table = TzTable.tPosting;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.tzClientName | TzPostingFrnFilter.tzDocNum | TzPostingFrnFilter.tzDocDate;

                dbm.AddCriteria(TzPostingFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                dbm.AddCriteria(TzPostingFrnFilter.tzTaxYear, TzSQLOperator.equal, false);

                // The grouping loop expects the rows that belong with a mismatched posting to
                // follow it directly in this order.
                dbm.AddOrder(TzPostingFrnFilter.tzDocDate);
                dbm.AddOrder(TzPostingFrnFilter.tzDocNum);
                dbm.AddOrder(TzPostingFilter.tzOrd);

                TzDataTable postings;
                err = dbm.dbSelect(out postings);

                if (err != TzCommandError.tzNoErr)
                { return err; }

                dbm.Table = TzTable.tTransaction;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzTransactionFilter.tzTransactionID, TzSQLOperator.isInList, transactions);
                TzDataTable transactionsT;
                err = dbm.dbSelect(out transactionsT);

                if (err != TzCommandError.tzNoErr)
                { return err; }

                dbm.Table = TzTable.tInvoice;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzInvoiceFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                TzDataTable invoicesT;
                err = dbm.dbSelect(out invoicesT);

                if (err != TzCommandError.tzNoErr)
                { return err; }

                dbm.Table = TzTable.tPayment;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzPaymentFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                TzDataTable paymentsT;
                err = dbm.dbSelect(out paymentsT);

                if (err != TzCommandError.tzNoErr)
                { return err; }

                dbm.Table = TzTable.tPaymentRun;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzPaymentRunFilter.tzTransactionFID, TzSQLOperator.isInList, transactions);
                TzDataTable paymentRunsT;
                err = dbm.dbSelect(out paymentRunsT);

                if (err != TzCommandError.tzNoErr)
                { return err; }

                // Built once and reused for every row, so the VAT periods are not looked up again
                // for each posting.
                VatPeriodsCollection periods = new VatPeriodsCollection(new VatPeriodsFinder(dbm, TZ_CI.ClientID));

                for (int i = 0; i < postings.Rows.Count; i++)
                {
                    var row = postings.Rows[i];
                    if (row[TzPostingFilter.tzVATFID].IntValue != -1
                        && row[TzPostingFilter.tzAccountFID].IntValue != row[TzPostingFilter.tzVATAccountFID].IntValue)
                    {
                        var rate = PostingHelper.GetPostingVatRate(periods, row);
                        if (rate.Rate.Value != row[TzPostingFilter.tzVATPercent].DecimalValue)
                        {
                            // After a mismatched posting, the rows that directly follow it within
                            // the same transaction and have ord 8 are gathered and updated
                            // together. Example: a mismatch at index 3, ord-8 rows of the same
                            // transaction at 4 and 5, and another transaction at 6. The inner loop
                            // adds 4 and 5, stops at 6, steps back to 5, and the outer increment
                            // resumes at 6.
                            if ((i + 1) < postings.Rows.Count)
                            {
                                i++;
                                var rows = new List<TzDataRow>() { row };
                                for (; i < postings.Rows.Count; i++)
                                {
                                    var currRow = postings.Rows[i];
                                    if (currRow[TzPostingFilter.tzTransactionFID].GuidValue != row[TzPostingFilter.tzTransactionFID].GuidValue || currRow[TzPostingFilter.tzOrd].IntValue != 8)
                                    {
                                        // Steps back so that the outer loop's increment lands on
                                        // the row that ended the run instead of skipping it.
                                        i--;
                                        break;
                                    }
                                    rows.Add(currRow);
                                }
                                // With no following ord-8 row, i has already been stepped back to
                                // the mismatched posting, and that posting is updated alone below.
                                if (rows.Count > 1)
                                {
                                    PostingHelper.SetPostingsVatRate(clientDT[TzClientFilter.tzDefaultFCRateType].BooleanValue, clientDT[TzClientFilter.tzVATIncExc].BooleanValue, rows.ToArray(), rate);
                                    continue;
                                }
                            }
                            // Also reached when the mismatched posting is the last row.
                            PostingHelper.SetPostingVatRate(clientDT[TzClientFilter.tzDefaultFCRateType].BooleanValue, clientDT[TzClientFilter.tzVATIncExc].BooleanValue, row, rate);
                        }
                    }
                }

                // All five tables are added to one DataSet, and a single update import with the
                // transaction table in its filter writes them together.
                DataSet outDataSet = new DataSet();
                transactionsT.ExportToDataSet(outDataSet);
                postings.ExportToDataSet(outDataSet);
                invoicesT.ExportToDataSet(outDataSet);
                paymentsT.ExportToDataSet(outDataSet);
                paymentRunsT.ExportToDataSet(outDataSet);

                TzDataManager dm = new TzDataManager(TZ_CI, true);
                TzFilter transFilter = TzFilter.EmptyFilter | TzTable.tTransaction;
                err = dm.Import(TzImportKind.tzpUpdate, transFilter, outDataSet, false);
                return err;
            }

            // Reached only when the ID list is empty; err is still tzNoErr here.
            return err;
        }

        /// <summary>
        /// Runs a single UPDATE for the current client's postings that have a VAT code and a stored
        /// percent of 0. It applies only when the client has vatSimplefied = 1 or vatRequired = 0.
        /// Each posting gets the rate of the latest VAT period starting on or before its
        /// transaction's document date, or 0 if there is none. Example: with periods starting on
        /// day 10 and day 100, a document on day 150 takes the day-100 rate, and one on day 5 keeps
        /// 0.
        /// </summary>
        internal static TzCommandError bllUpdateVatPostingsPercent(TzNetClient TZ_CI)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.CommandText =
                $@"UPDATE Posting SET vatPercent =IsNull((SELECT TOP 1 rate
                                                                 FROM VATRate
                                                                 LEFT JOIN VATPeriod ON VATRate.vatPeriodFID = VATPeriod.vatPeriodID
                                                                 LEFT JOIN [Transaction] ON [Transaction].transactionID = Posting.transactionFID
                                                                 WHERE VATRate.vatFID = Posting.vatFID AND VATPeriod.dateFrom <= [Transaction].docDate
                                                                 ORDER BY VATPeriod.dateFrom DESC), 0)
                                WHERE postingID 
                                IN (SELECT postingID 
                                FROM Posting
                                LEFT JOIN [Transaction] ON [Transaction].transactionID = Posting.transactionFID
                                LEFT JOIN FiscalYear ON FiscalYear.fiscalYearID = [Transaction].fiscalYearFID
                                LEFT JOIN Client ON Client.clientID = FiscalYear.clientFID
                                WHERE  Client.clientID = {TZ_CI.ClientID} AND Posting.vatFID != -1 AND Posting.vatPercent = 0 AND (Client.vatSimplefied = 1 OR Client.vatRequired = 0))";


            return dbm.dbExec();
        }
        /// <summary>
        /// Outputs the client's accounts for the current fiscal year with foreign rate and balance
        /// columns. It adds prevBalance from the previous fiscal year and budget as the sum of the
        /// fiscal year's budget period amounts.
        /// </summary>
        internal static TzCommandError GetAccountExtension(TzNetClient TZ_CI)
        {
            TzCommandError result = TzCommandError.tzNoErr;
            TzDBManager dbm = new TzDBManager(TZ_CI);

            DataTable accT = null;
            dbm.Table = TzTable.tAccount;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.tzForeignRate | TzAccountFrnFilter.tzDebitBalance | TzAccountFrnFilter.tzCreditBalance | TzAccountFrnFilter.tzBalance;
            dbm.Criteria.Add(TzAccountFrnFilter.tzClientFID, TzSQLOperator.equal, TZ_CI.ClientID);
            // The fiscal-year parameter selects the year used for the balance columns. The next
            // query repeats this select for the previous fiscal year.
            dbm.SetParam(TzFieldParam.tzFiscalYearFID, TZ_CI.FiscalYearID);
            result = dbm.dbSelect(out accT);
            if (result != TzCommandError.tzNoErr)
            {
                return result;
            }

            DataTable pYAccT = null;
            dbm.Table = TzTable.tAccount;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.tzForeignRate | TzAccountFrnFilter.tzDebitBalance | TzAccountFrnFilter.tzCreditBalance | TzAccountFrnFilter.tzBalance;
            dbm.Criteria.Add(TzAccountFrnFilter.tzClientFID, TzSQLOperator.equal, TZ_CI.ClientID);
            dbm.SetParam(TzFieldParam.tzFiscalYearFID, TZ_CI.PreviousFiscalYearID);
            result = dbm.dbSelect(out pYAccT);
            if (result != TzCommandError.tzNoErr)
            {
                return result;
            }

            TzDataTable fyT = null;
            dbm.Table = TzTable.tFiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.tzBudgetPeriodFID;
            dbm.Criteria.Add(TzFiscalYearFilter.tzFiscalYearID, TzSQLOperator.equal, TZ_CI.FiscalYearID);
            result = dbm.dbSelect(out fyT);
            if (result != TzCommandError.tzNoErr)
            {
                return result;
            }

            DataTable budTransT = null;
            dbm.Table = TzTable.tBudgetPeriodAccTransAmounts;
            dbm.SelFlt = dbm.SelFlt.Empty | TzBudgetPeriodFilter.tzBudgetPeriodAccTransID | TzBudgetPeriodFilter.tzAmount;
            // Rows[0] assumes the current fiscal year row was found; its budget period selects the
            // budget amounts.
            dbm.Criteria.Add(TzBudgetPeriodFilter.tzBudgetPeriodFID, TzSQLOperator.equal, fyT.Rows[0][TzFiscalYearFilter.tzBudgetPeriodFID].Value);
            result = dbm.dbSelect(out budTransT);
            if (result != TzCommandError.tzNoErr)
            {
                return result;
            }

            // The two columns are added after the select, and each row starts at 0, so accounts
            // with no previous-year row or no budget rows report 0.
            accT.Columns.Add("prevBalance", typeof(decimal));
            accT.Columns.Add("budget", typeof(decimal));
            foreach (DataRow row in accT.Rows)
            {
                // noAccBalance stays true only for users without view access to
                // BALANCE_AUTHORIZATION; users with that access see every balance.
                row["noAccBalance"] = (bool)row["noAccBalance"] && !TZ_CI.Access(TzAccessArea.BALANCE_AUTHORIZATION, TzAccessMethod.tzView);
                row["prevBalance"] = 0;
                row["budget"] = 0;

                if (!(bool)row["noAccBalance"])
                {
                    int accID = (int)row["accountID"];
                    // Only the first previous-year row for the account is used.
                    DataRow[] prevbalance = pYAccT.Select("accountID = " + accID);
                    if (prevbalance.Length > 0)
                    {
                        row["prevBalance"] = prevbalance[0]["balance"];
                    }
                    // Example: budget rows of 100 and -30 for this account give a budget of 70.
                    foreach (DataRow rbudget in budTransT.Select("accountFID = " + accID))
                    {
                        row["budget"] = (decimal)row["budget"] + (decimal)rbudget["amount"];
                    }
                }
                else
                {
                    // For a hidden balance, balance is set to 0, and prevBalance and budget keep
                    // their initial 0.
                    row["balance"] = 0;
                }
            }

            TZ_CI.AddOutTable(accT, null, true);
            return TzCommandError.tzNoErr;
        }

        /// <summary>
        /// Merges one amount into dtPostings for a group of rows. If every row has an acquisition
        /// account, all rows must share one account and one acquisition account. The account then
        /// receives +amount and the acquisition account receives -amount. Otherwise, the rows
        /// without an acquisition account must share one account, every acquisition row must name
        /// it as its account or acquisition account, and only that account receives the amount. A
        /// zero amount changes nothing.
        /// </summary>
        internal static TzCommandError AddPostingAmount(List<DataRow> groups, decimal amount, ref decimal? totalAmount, DataTable dtPostings)
        {
            if (amount == default(decimal))
                return TzCommandError.tzNoErr;

            List<DataRow> rowsWithAcquisition = new List<DataRow>();
            List<DataRow> rowsWithoutAcquisition = new List<DataRow>();

            foreach (var row in groups)
            {
                if ((int)row["acquisitionAccountFID"] == -1)
                    rowsWithoutAcquisition.Add(row);
                else
                    rowsWithAcquisition.Add(row);
            }

            // An empty group lands here too; both lookups then return -1, and the method ends
            // without adding a posting.
            if (rowsWithoutAcquisition.Count == 0)
            {
                TzCommandError e = GetPostingAccount(rowsWithAcquisition, "accountFID", "accountCode", out int accountFID, out string accountCode, out int currencyFID);
                if (e != TzCommandError.tzNoErr)
                    return e;

                e = GetPostingAccount(rowsWithAcquisition, "acquisitionAccountFID", "acquisitionAccountCode", out int acquistionAccountFID, out string acquisitionAccountCode, out int acqCurrencyFID);
                if (e != TzCommandError.tzNoErr)
                    return e;

                // A -1 on either side ends the method with tzNoErr and no posting added.
                if (accountFID == -1 || acquistionAccountFID == -1)
                    return TzCommandError.tzNoErr;

                // Example: amount 50, account 10 and acquisition account 20 give account 10 a
                // debit of 50 and account 20 a credit of 50, each merged with any row already
                // present for that account.
                e = AddOrUpdatePosting(dtPostings, accountFID, accountCode, currencyFID, amount);
                if (e != TzCommandError.tzNoErr)
                    return e;

				return AddOrUpdatePosting(dtPostings, acquistionAccountFID, acquisitionAccountCode, acqCurrencyFID, -amount);
            }
            else
            {
                TzCommandError err = GetPostingAccount(rowsWithoutAcquisition, "accountFID", "accountCode", out int otherFID, out string otherCode, out int otherCurrencyFID);
                if (err != TzCommandError.tzNoErr)
                    return err;

				if (otherFID == -1)
					return TzCommandError.tzNoErr;

				foreach (var row in rowsWithAcquisition)
                {
                    // An acquisition row that names neither field as the shared account makes the
                    // whole group invalid, and nothing is added.
                    if ((int)row["accountFID"] != otherFID && (int)row["acquisitionAccountFID"] != otherFID)
                        return TzCommandError.tzInvalidPosting;
                }

                // totalAmount is changed only in this branch. Example: null, then 30, then -10
                // gives 20.
                if (!totalAmount.HasValue)
                    totalAmount = amount;
                else
                    totalAmount += amount;

                return AddOrUpdatePosting(dtPostings, otherFID, otherCode, otherCurrencyFID, amount);
            }
        }

        /// <summary>
        /// Requires every row to carry the same value in accountFieldName, otherwise it returns
        /// tzInvalidPosting. The code and currency come from the last row read. An empty list
        /// leaves -1, an empty string and -1.
        /// </summary>
        private static TzCommandError GetPostingAccount(List<DataRow> rows, string accountFieldName, string accountCodeFieldName, out int accountFID, out string accountCode, out int currencyFID)
        {
            accountFID = -1;
            accountCode = string.Empty;
            currencyFID = -1;
            foreach (var row in rows)
            {
                int fID = (int)row[accountFieldName];
                // Because -1 is also the start value, a row holding -1 ahead of the others never
                // counts as a conflict with the rows after it.
                if (accountFID != -1 && accountFID != fID)
                    return TzCommandError.tzInvalidPosting;

                accountFID = fID;
                accountCode = (string)row[accountCodeFieldName];
                currencyFID = (int)row["currencyFID"];
            }

            return TzCommandError.tzNoErr;
        }

        /// <summary>
        /// Keeps one row per account in dtPostings and stores the signed total as an absolute
        /// amount plus isDebit. An existing row counts as positive when it is a debit and negative
        /// when it is a credit. Example: an existing credit of 30 plus 50 gives a debit of 20,
        /// while minus 50 gives a credit of 80. A total of 0 is stored as amount 0 with isDebit
        /// true.
        /// </summary>
        internal static TzCommandError AddOrUpdatePosting(DataTable dtPostings, int accountFID, string accountCode, int currencyFID, decimal amount)
        {
			if (accountFID == -1)
				return TzCommandError.tzNoErr;

			// If several rows already match the account, only the first is merged into.
			var dupRows = dtPostings.Select("accountFID = " + accountFID);
            DataRow duplicate = null;

            if (dupRows.Length > 0)
            {
                duplicate = dupRows[0];
                amount += ((bool)duplicate["isDebit"] ? (decimal)1 : -1) * (decimal)duplicate["amount"];
            }
            else
            {
                duplicate = dtPostings.NewRow();
                dtPostings.Rows.Add(duplicate);
                // A new row gets only the account, code and currency set here; its other columns
                // keep their defaults.
                duplicate["accountFID"] = accountFID;
                duplicate["accountCode"] = accountCode;
                duplicate["currencyFID"] = currencyFID;
            }

            duplicate["amount"] = Math.Abs(amount);
            // fcAmount is set equal to amount, with no exchange rate applied.
            duplicate["fcAmount"] = Math.Abs(amount);
            duplicate["isDebit"] = amount >= 0;

            return TzCommandError.tzNoErr;
        }

        /// <summary>
        /// Reads coaFID, coaViewFID and accAreaFID from the first row of the COATreeView input, and
        /// returns tzNoAccess if any of them is -1. It then outputs the grid tables built by the
        /// overload, all of the client's fiscal years ordered by from year, all of the client's
        /// budgets, and the trial-balance report list.
        /// </summary>
        public static TzCommandError GetCOAGrid(TzNetClient TZ_CI)
        {
            TzCommandError err = CheckOnInputValues(TZ_CI.ds_in, "COATreeView", 1, "coaFID", "System.Int32", "coaViewFID", "System.Int32", "accAreaFID", "System.Int32");
            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }

            int coaFID = (int)TZ_CI.GetDataTableIn(TzTable.tCOATreeView).Rows[0]["coaFID"];
            int coaViewFID = (int)TZ_CI.GetDataTableIn(TzTable.tCOATreeView).Rows[0]["coaViewFID"];
            int accAreaFID = (int)TZ_CI.GetDataTableIn(TzTable.tCOATreeView).Rows[0]["accAreaFID"];

            if (coaFID == -1 || coaViewFID == -1 || accAreaFID == -1)
            {
                return TzCommandError.tzNoAccess;
            }

            DataTable coagrid = null;
            DataTable coagridAccount = null;
            // The overload fills coagrid and coagridAccount through the ref arguments; its error
            // is returned unchanged.
            err = GetCOAGrid(TZ_CI, coaFID, coaViewFID, accAreaFID, ref coagrid, ref coagridAccount);
            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }

            TzDBManager dbm = new(TZ_CI);
            DataTable fy = null;
            dbm.Table = TzTable.tFiscalYear;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzFiscalYearFilter.tzClientFID, TzSQLOperator.equal, TZ_CI.ClientID);
            dbm.Order.Add(TzFiscalYearFilter.tzFromYear);
            err = dbm.dbSelect(out fy);
            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }
            // Gives the fiscal-year table a fixed name in the output; budgets are renamed the same
            // way below.
            fy.TableName = "AllFiscalYears";

            DataTable budgets = null;
            dbm.Table = TzTable.tBudget;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzBudgetFrnFilter.tzClientFID, TzSQLOperator.equal, TZ_CI.ClientID);
            err = dbm.dbSelect(out budgets);
            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }
            budgets.TableName = "AllBudgets";

            DataTable reportsdt = null;
            dbm.Reset();
            err = TzReportsManager.SelectReportList(TZ_CI, new TzReportType[] { TzReportType.tzTrialBalanceInStatArea }, ref reportsdt);
            if (err != TzCommandError.tzNoErr)
            {
                return err;
            }

            // Output tables are added only after every select has succeeded, so a failure leaves
            // none of them in the output.
            TZ_CI.AddOutTable(fy, null, true);
            TZ_CI.AddOutTable(budgets, null, true);
            TZ_CI.AddOutTable(coagrid, null, true);
            TZ_CI.AddOutTable(coagridAccount, null, true);
            TZ_CI.AddOutTable(reportsdt, null, true);
            return TzCommandError.tzNoErr;
        }
    }
}
