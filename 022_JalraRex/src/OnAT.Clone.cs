/*
 * Makes a copy of an accounting transaction, or of a credit note together with its invoice, in the
 * output data set as a new record, and lists money accounts with fiscal periods.
 * bllCloneTransaction checks the input and reads the stored transaction for this client. It then
 * loads the transaction through GetTransaction or, for a credit note, through
 * OnInvoice.GetInvoice, and rewrites the loaded rows with a new Guid, the input document date and
 * the current user. Each posting gets account values from GetAccountingValues. A posting whose
 * currency has a different period-end rate is revalued, and its local difference goes to a party
 * posting on the other side through SetAccDifPosting. The edited rows are cleared and exported
 * back into the ds_out tables, and AnalizeDefNumRange gives the final result, while
 * bllGetMoneyInfo builds its two output tables on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;
using JalraRex.Utils;
using System.Data;

namespace JalraRex
{
    partial class OnAT : SQLTransaction
    {
        internal static TzCommandError bllCloneTransaction(TzNetClient TZ_CI)
        {
            TzCommandError errID;

            // The input must carry one transaction row with its ID and type; the DocDate read
            // below is not part of this check.
            errID = TzDataManager.CheckInputValues(TZ_CI, TzTable.Transaction, 1, TzFilter.EmptyFilter | TzTransactionFilter.TransactionID | TzTransactionFilter.TransactionTypeFID);

            if (errID != 0)
                return errID;

            TzDataRow inTr = (new TzDataTable(TzTable.Transaction, TZ_CI.ds_in)).Rows[0];
            Guid inGUID = inTr.Guid;
            // This ID, made once, becomes the ID of the clone, of each of its postings and, for a
            // credit note, of the invoice and of each posting's MatchingID.
            Guid transactionID = Guid.NewGuid();
            TzTransactionType type = (TzTransactionType)inTr[TzTransactionFilter.TransactionTypeFID].IntValue;
            DateTime docDate = inTr[TzTransactionFilter.DocDate].DateValue;
            bool creditNoteIsCredit = true;

            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Transaction;
            dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.TransactionID | TzTransactionFilter.TransactionTypeFID | TzTransactionFilter.DocDate;
            dbm.Criteria.Add(TzTransactionFilter.TransactionID, TzSQLOperator.eq, inGUID);
            dbm.Criteria.Add(TzTransactionFrnFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
            TzDataTable SelTr;
            errID = dbm.dbSelect(out SelTr);
            if (errID != 0)
                return errID;

            DataSet outDS = TZ_CI.ds_out;
            // When the stored row exists, its type replaces the one sent in, so the type check and
            // the branch below go by the database; when no row matches, the input type stays.
            if (SelTr.Rows.Count > 0)
            {
                inTr = new TzDataRow(SelTr.Rows[0]);
                type = (TzTransactionType)inTr[TzTransactionFilter.TransactionTypeFID].IntValue;
            }
            // Only sales, billing and credit note transactions can be cloned; any other type fails
            // before any access check.
            if (type != TzTransactionType.Sales && type != TzTransactionType.Billing && type != TzTransactionType.CreditNote)
                return TzCommandError.TransactionInvalidAction;

            DateTime CurrentBegin = DateTime.Now;
            DateTime CurrentEnd = DateTime.Now;
            // CurrentEnd, filled here, is the latest rate date that GetPeriodEndRate accepts.
            errID = GetDates(TZ_CI, ref CurrentBegin, ref CurrentEnd);
            if (errID != 0)
                return errID;

            TzDataRow invTr = null;
            // ratesCache keeps only currencies whose rate was found, so a currency without one is
            // searched in periodRates again for each of its postings.
            Dictionary<int, decimal> ratesCache = new Dictionary<int, decimal>();
            TzDataRow clientData = TZ_CI.sqlHelper.ClientCache[TZ_CI.ClientGUID];

            // The rate of a currency at the end of the period: its last rate dated on or before
            // CurrentEnd (else its own rate), read once; null for the base currency, which has no
            // rate (GetCurrencyRate leaves the system currencies out).
            TzDataTable periodRates = null;
            TzCommandError GetPeriodEndRate(int currencyFID, out decimal? rate)
            {
                rate = null;
                if (ratesCache.TryGetValue(currencyFID, out decimal cached))
                {
                    rate = cached;
                    return TzCommandError.None;
                }
                if (periodRates == null)
                {
                    TzCommandError err = GetCurrencyRate(TZ_CI, out periodRates, false);
                    if (err != TzCommandError.None)
                        return err;
                }
                // The first matching row in the order of periodRates is taken, so which rate wins
                // depends on how GetCurrencyRate orders its rows.
                TzDataRow last = periodRates.Rows.FirstOrDefault(r => r[TzCurrencyRateFilter.CurrencyFID].IntValue == currencyFID
                    && r[TzCurrencyRateFilter.DateFrom].DateValue <= CurrentEnd);
                if (last != null)
                    rate = ratesCache[currencyFID] = last[TzCurrencyRateFilter.Rate].DecimalValue;
                return TzCommandError.None;
            }

            if (type == TzTransactionType.CreditNote)
            {
                TzDataTable SelInv = null;

                dbm.Table = TzTable.Invoice;
                dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.Guid | TzInvoiceFilter.PersonRole | TzInvoiceFilter.FromDate;
                dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.eq, inGUID);
                dbm.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
                errID = dbm.dbSelect(out SelInv);
                if (errID != 0)
                    return errID;

                // A credit note must have an invoice with the same Guid for this client.
                if (SelInv.Rows.Count == 0)
                    return TzCommandError.InvoiceNotFoundForTransaction;

                TzPersonRole role = (TzPersonRole)SelInv.Rows[0][TzInvoiceFilter.PersonRole].IntValue;
                // Insert rights are checked on the invoice area of the party: a supplier needs
                // purchase invoices, any other role needs sales invoices.
                TzAccessArea crArea = role == TzPersonRole.Supplier ? TzAccessArea.PURCHASE_INVOICES : TzAccessArea.SALES_INVOICES;
                if (!TZ_CI.Access(crArea, TzAccessMethod.Insert))
                    return TzCommandError.UserNoAccessRight;

                invTr = SelInv.Rows[0];
                // GetInvoice loads the invoice into ds_out, and invTr is then taken from that
                // output table so that the edits land on the loaded row.
                errID = OnInvoice.GetInvoice(TZ_CI, invTr, true, false, true, docDate);
                if (errID != 0)
                    return errID;

                invTr = new TzDataTable(TzTable.Invoice, outDS).Rows[0];
                invTr.Guid = transactionID;
                DateTime fromDate = invTr[TzInvoiceFilter.FromDate].DateValue;
                DateTime untilDate = invTr[TzInvoiceFilter.UntilDate].DateValue;
                // The clone keeps the invoice's span: a 30-day span from the source gives an until
                // date 30 days after docDate.
                TimeSpan distance = untilDate.Subtract(fromDate);
                // A fiscal machine ID of 0 or more, or a negative net total, makes
                // creditNoteIsCredit false; the totals set later are then negated.
                if (invTr[TzInvoiceFilter.FiscalMachineID].IntValue >= 0 || invTr[TzInvoiceFilter.NetTotal].DecimalValue < 0)
                    creditNoteIsCredit = false;

                fromDate = docDate;
                invTr[TzInvoiceFilter.FromDate].Value = fromDate;
                invTr[TzInvoiceFilter.UntilDate].Value = fromDate.Add(distance);

                // The clone starts with the current user as creator, not called, not printed,
                // unapproved and without dispute tracking.
                invTr[TzInvoiceFilter.CreatorUser].Value = TZ_CI.UserID;
                invTr[TzInvoiceFilter.CreatedDate].Value = DateTime.Now;
                invTr[TzInvoiceFrnFilter.OnCalled].Value = false;
                invTr[TzInvoiceFrnFilter.OnPrinted].Value = false;
                invTr[TzInvoiceFilter.LogEntry].Value = false;
                invTr[TzInvoiceFrnFilter.ApprovalStatus].Value = (int)TzInvoiceApprovalStatus.None;
                invTr[TzInvoiceFrnFilter.DisputeTracking].Value = false;
                // For a customer invoice, Publish follows the client setting, and the owner is the
                // current user only when that setting is on, else -1.
                if(role == TzPersonRole.Customer)
                {
                    invTr[TzInvoiceFilter.Publish].Value = clientData[TzClientFilter.PublishAllUserInvoices].BooleanValue;
                    if (clientData[TzClientFilter.PublishAllUserInvoices].BooleanValue)
                        invTr[TzInvoiceFilter.OwnerUser].Value = TZ_CI.UserID;
                    else
                        invTr[TzInvoiceFilter.OwnerUser].Value = -1;
                }
            }
            else
            {
                if (!TZ_CI.Access(TzAccessArea.TRANSACTION, TzAccessMethod.Insert))
                    return TzCommandError.UserNoAccessRight;

                // Loads the source transaction into ds_out, where the rest of this method reads
                // it.
                errID = GetTransaction(TZ_CI, inTr, -1, docDate);
                if (errID != 0)
                    return errID;

                // Removing TransactionLink keeps the links of the source out of the clone's
                // output.
                if (outDS.Tables.Contains("TransactionLink"))
                    outDS.Tables.Remove("TransactionLink");
            }

            DataTable inTable;
            // If ds_out has no such table or it is empty, nothing is rewritten and errID, which
            // passed every check and so is zero, is returned.
            inTable = outDS.Tables[inTr.TableName];
            if(inTable != null && inTable.Rows.Count > 0)
            {
                inTr = new TzDataRow(inTable.Rows[0]);
                inTr.Guid = transactionID;
                // The clone starts at version 0 with entry user, fiscal year and time of this
                // session; LogEntry copies EntryDate, and the lock, validation and posting-check
                // flags are reset.
                inTr[TzTransactionFilter.Version].Value = 0;
                inTr[TzTransactionFilter.DocDate].Value = docDate;
                inTr[TzTransactionFilter.EntryUser].Value = TZ_CI.UserID;
                inTr[TzTransactionFilter.EntryFiscalYearID].Value = TZ_CI.FiscalYearID;
                inTr[TzTransactionFilter.EntryDate].Value = DateTime.Now;
                inTr[TzTransactionFilter.LogEntry].Value = inTr[TzTransactionFilter.EntryDate].Value;
                inTr[TzTransactionFilter.LockStatus].Value = false;
                inTr[TzTransactionFilter.ValidationFlag].Value = false;
                inTr[TzTransactionFrnFilter.PostingChecked].Value = false;

                // Emptying the table before exporting the edited row leaves only the clone's row
                // in the output.
                inTable.Clear();
                inTr.ExportToDataRow(inTable);

                // Postings are edited through posttable; outTable is emptied here and refilled
                // only at the end, after every edit and the optional debug row.
                TzDataTable posttable = new TzDataTable(TzTable.Posting, outDS);
                DataTable outTable = outDS.Tables[posttable.TableName];
                outTable.Clear();

                bool isCrediteur = clientData[TzClientFilter.IsCreditor].BooleanValue;

                // sum_at collects the differences that no party posting took; hasAccDiff marks any
                // revaluation, which decides whether credit note totals are replaced.
                decimal sum_at = 0;
                bool hasAccDiff = false;
                foreach (TzDataRow post in posttable.Rows)
                {
                    post[TzPostingFilter.TransactionID].Value = transactionID;
                    post[TzPostingFilter.Mirrored].Value = false;
                    if (type == TzTransactionType.CreditNote)
                        post[TzPostingFilter.MatchingID].Value = transactionID;
                    if (post[TzPostingFilter.AccountFID].IntValue != -1)
                        GetAccountingValues(post, isCrediteur, TZ_CI);

                    // Party postings are not revalued; they take the differences of the others.
                    if (post[TzPostingFrnFilter.IsTransaction].BooleanValue)
                        continue;

                    decimal? at_rate;
                    errID = GetPeriodEndRate(post[TzPostingFrnFilter.CurrencyFID].IntValue, out at_rate);
                    if (errID != 0)  return errID;
                    // A posting is revalued only when a period-end rate exists and differs from
                    // its own rate.
                    if (at_rate != null && at_rate != post[TzPostingFilter.CurrencyRate].DecimalValue)
                    {
                        bool isDebit = post[TzPostingFilter.Debit].BooleanValue;
                        decimal originalDebit = post[TzPostingFilter.LocalDebit].DecimalValue;
                        hasAccDiff = true;
                        decimal baseDebit = post[TzPostingFilter.DebitAmount].DecimalValue;
                        decimal baseCredit = post[TzPostingFilter.CreditAmount].DecimalValue;
                        post[TzPostingFilter.CurrencyRate].Value = at_rate.Value;
                        post[TzPostingFilter.LocalDebit].Value = TzFormat.CalcAmount(baseDebit, at_rate.Value, 1, clientData[TzClientFilter.CurrencyReference].BooleanValue);
                        post[TzPostingFilter.LocalCredit].Value = TzFormat.CalcAmount(baseCredit, at_rate.Value, 1, clientData[TzClientFilter.CurrencyReference].BooleanValue);
                        // The difference comes from the local debit only. Example: a LocalDebit of
                        // 100 recomputed to 110 gives atDiff 10, which is added to the first
                        // opposite party posting.
                        decimal atDiff = post[TzPostingFilter.LocalDebit].DecimalValue - originalDebit;
                        if (atDiff != 0)
                        {
                            // For a debit posting the candidates are credit-side party postings,
                            // and for a credit posting debit-side ones.
                            TzDataRow[] oppPosts = posttable.Rows.Where(p => p[TzPostingFilter.Debit].BooleanValue != isDebit && p[TzPostingFrnFilter.IsTransaction].BooleanValue).ToArray();
                            bool isSet = SetAccDifPosting(atDiff, oppPosts, isCrediteur, TZ_CI);
                            // With no such posting, sum_at takes -atDiff for a debit posting and
                            // +atDiff for a credit one.
                            if(!isSet)
                                sum_at = sum_at + atDiff * (isDebit ? -1 : 1);
                        }

                    }

                }
                // The leftover shows up as an extra posting only in debug mode. Example: sum_at
                // -10 gives a row with LocalDebit 10 and Debit false.
                if (sum_at != 0)
                {
                    if (TZ_CI.IsDebug)
                    {
                        bool ex_diff_debit = sum_at > 0;
                        decimal ex_diff = Math.Abs(sum_at);
                        TzDataRow ex_row = new TzDataRow(TzTable.Posting);
                        ex_row[TzPostingFilter.TransactionID].Value = transactionID;
                        ex_row[TzPostingFilter.LocalDebit].Value = ex_diff;
                        ex_row[TzPostingFilter.Debit].Value = ex_diff_debit;
                        ex_row[TzPostingFrnFilter.AccNumber].Value = "<diff. acc>";
                        ex_row[TzPostingFilter.AccName].Value = "Difference";
                        posttable.Rows.Add(ex_row);
                        // The ID is set after adding, to the new count: with four postings the
                        // added row gets 5.
                        ex_row[TzPostingFilter.PostingID].Value = posttable.Rows.Count();
                    }
                }

                if(type == TzTransactionType.CreditNote)
                {
                    TzDataRow firstpost = posttable.Rows.FirstOrDefault();
                    // Totals are replaced only when some posting was revalued: net and local
                    // totals from the first posting's LocalDebit, tax total from its DebitAmount.
                    // Example: LocalDebit 110 with creditNoteIsCredit false gives NetTotal -110.
                    if(firstpost != null && hasAccDiff)
                    {
                        invTr[TzInvoiceFilter.NetTotal].Value = firstpost[TzPostingFilter.LocalDebit].DecimalValue * (creditNoteIsCredit ? 1 : -1);
                        invTr[TzInvoiceFilter.TaxTotal].Value = firstpost[TzPostingFilter.DebitAmount].DecimalValue * (creditNoteIsCredit ? 1 : -1);
                        invTr[TzInvoiceFilter.LocalTotal].Value = firstpost[TzPostingFilter.LocalDebit].DecimalValue * (creditNoteIsCredit ? 1 : -1);

                    }
                    // The invoice table is emptied and the edited invoice exported, so the output
                    // holds the clone under the new Guid.
                    DataTable inintable = outDS.Tables[invTr.TableName];
                    inintable.Clear();
                    invTr.ExportToDataRow(inintable);
                }
                foreach (TzDataRow post in posttable.Rows)
                {
                    post.ExportToDataRow(outTable);
                }
                // On success the clone's result is whatever AnalizeDefNumRange returns.
                return AnalizeDefNumRange(TZ_CI);

            }
            return errID;
        }
        /// <summary>
        /// Sets a posting's account values from its account: code, name, currency, and
        /// IsTransaction for the account of the party (a debtor account, an asset; for a creditor
        /// client a creditor account, a liability), the side that takes the difference of a
        /// revalued posting. A posting whose account can't be read keeps its values.
        /// </summary>
        static void GetAccountingValues(TzDataRow post, bool isCrediteur, TzNetClient TZ_CI)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Account;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.AccTypeFID | TzAccountFilter.currencyFID;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.code | TzAccountFrnFilter.name;
            dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.Equal, post[TzPostingFilter.AccountFID].IntValue, true);
            if (dbm.dbSelect(out TzDataTable accounts) != TzCommandError.None || accounts.Rows.Count == 0)
                return;
            TzDataRow account = accounts.Rows[0];
            TzAccountTypeEnum partyType = isCrediteur ? TzAccountTypeEnum.Liability : TzAccountTypeEnum.Asset;
            post[TzPostingFrnFilter.AccNumber].Value = account[TzAccountFrnFilter.code].StringTrimValue;
            post[TzPostingFilter.AccName].Value = account[TzAccountFrnFilter.name].StringTrimValue;
            post[TzPostingFrnFilter.CurrencyFID].Value = account[TzAccountFilter.currencyFID].IntValue;
            post[TzPostingFrnFilter.IsTransaction].Value = (TzAccountTypeEnum)account[TzAccountFilter.AccTypeFID].IntValue == partyType;
        }

        /// <summary>
        /// Books the local difference of a revalued posting on the first party posting of the
        /// other side: its local amount grows by the difference, so the transaction stays
        /// balanced. False when there is no such posting.
        /// </summary>
        static bool SetAccDifPosting(decimal atDiff, TzDataRow[] oppPosts, bool isCrediteur, TzNetClient TZ_CI)
        {
            TzDataRow target = oppPosts.FirstOrDefault();
            if (target == null)
                return false;
            target[TzPostingFilter.LocalDebit].Value = target[TzPostingFilter.LocalDebit].DecimalValue + atDiff;
            return true;
        }

        #region Account

        internal static TzCommandError bllGetMoneyInfo(TzNetClient TZ_CI)
        {
            TzCommandError errID = TzCommandError.Failed;
            DataSet inDS = TZ_CI.ds_in;
            DataSet outDS = TZ_CI.ds_out;
            TzDBManager dbm = new TzDBManager(TZ_CI);


           DataTable accts = null;
            // A null table after a successful call still fails; the table is renamed MoneyAccount
            // for the output.
            errID = GetAccountTable(TZ_CI, TzTransactionType.None, null, true, true, null, ref accts);
            if(errID != 0)
            {
                return errID;
            }

            if(accts == null)
            { 
                return TzCommandError.Failed;
            }
            accts.TableName = "MoneyAccount";

            

            DateTime CurrentBegin = DateTime.Now;
            DateTime CurrentEnd = DateTime.Now;
            errID = GetDates(TZ_CI, ref CurrentBegin, ref CurrentEnd);
            if (errID != 0)
                return errID;

            // Row 1, named FiscalYear, covers the range from GetDates; then comes one row per
            // monthly period with IDs from 2 up. Example: twelve months give 13 rows with IDs 1 to
            // 13.
            var periods = new DataTable("Period");
            periods.Columns.Add("periodID", typeof(int));
            periods.Columns.Add("name", typeof(string));
            periods.Columns.Add("dateFrom", typeof(DateTime));
            periods.Columns.Add("dateUntil", typeof(DateTime));
            int currentPeriodId = 1;
            var firstRow = periods.NewRow();
            firstRow["periodID"] = currentPeriodId;
            firstRow["name"] = "FiscalYear";
            firstRow["dateFrom"] = CurrentBegin;
            firstRow["dateUntil"] = CurrentEnd;
            periods.Rows.Add(firstRow);
            foreach(var period in Obbenix.Core.Common.Helpers.DateHelper.GetMonthlyPeriods(CurrentBegin, CurrentEnd))
            {
                currentPeriodId++;
                var newRow = periods.NewRow();
                newRow["periodID"] = currentPeriodId;
                newRow["name"] = DateHelper1.LocalizeMonthWithYear(period.DateFrom, TZ_CI);
                newRow["dateFrom"] = period.DateFrom;
                newRow["dateUntil"] = period.DateUntil;
                periods.Rows.Add(newRow);
            }

            // Both tables go to the output and the result is Ok.
            TZ_CI.AddOutTable(accts, null);
            TZ_CI.AddOutTable(periods, null);
            return TzCommandError.Ok;
        }
        #endregion
    }
}
