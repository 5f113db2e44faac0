/*
 * Static request handlers on a shared client object: they read and update database rows through a
 * TzDBManager and return their results by adding DataTables to the client's output.
 * GetValuationAccount resolves a valuation date and rate mode from the request or from the fiscal
 * year, keeps the date inside the fiscal year's period bounds, and calls GetValuation.
 * GetValuation finds foreign-currency debtor and creditor accounts, converts their foreign
 * balances, and splits them into profit or loss differences per account and per open invoice. It
 * then calls FillCCDetails to attach cost-center shares to each invoice. The other handlers list
 * free document-number gaps, recalculate client balances, and collect suspect invoice postings.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Range = IxtaVik.Range<int>;
using IxtaVik;

namespace JalraRex
{
    internal partial class OnAT : SQLTransaction {
        /// <summary>
        /// Gibt die Daten der Fremdwährungsbewertung in der Rückgabe des Tz-CIs zurück.
        /// </summary>
        internal static TzCommandError GetValuationAccount(TzNetClient TZ_CI) {
            // Starts as 0 and is overwritten by each call, so every early return passes on the
            // first nonzero error code.
            TzCommandError error = 0;
            DateTime valuationDate = DateTime.MinValue;
            bool useDailyRates = false;

            //Zeitraum des Auswertungsdatum bestimmen
            var dbm = new TzDBManager(TZ_CI, false);
            TzDataTable dtFiscalYear = null;

            /* #1368 Kurs zum Bilanzstichtag...
             * date auf Fiskaljahr-Zeitraum verkleinern falls noetig
             */
            dbm.Table = TzTable.FiscalYear;
            // Loads the balance-sheet date, the daily-rate flag and the open-period bounds of the
            // current fiscal year in one query. Later steps read row 0 of this result without
            // checking it, so the fiscal year row must exist.
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.BilanzStichtag | TzFiscalYearFilter.BilanzDatumKurse
                         | TzFiscalYearFilter.DatePeriodOffen | TzFiscalYearFilter.DatePeriodBis;
            dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);

            error = dbm.dbSelect(out dtFiscalYear);
            if (error != 0) {
                return error;
            }

            //Check ob Kurs vom Bilanzstichtag zieht werden soll oder nicht
            error = CheckOnOptionalInputValues(TZ_CI.ds_in, "ValuationInfo", 1, "valuationDate", "System.DateTime", "useDailyRates", "System.Boolean");
            if (error != 0) {
                //ValuationDate und useDailyRates holen aus Fiskeldaten
                valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.BilanzStichtag].DateValue;
                useDailyRates = dtFiscalYear.Rows[0][TzFiscalYearFilter.BilanzDatumKurse].BooleanValue;
            }
            else {
                //ValuationDate und useDailyRates kommen vom Post und muessen im Fiskaljahr ueberschrieben werden 

                valuationDate = (DateTime)TZ_CI.ds_in.Tables["ValuationInfo"].Rows[0]["valuationDate"];
                useDailyRates = (bool)TZ_CI.ds_in.Tables["ValuationInfo"].Rows[0]["useDailyRates"];

                // The same TzDBManager is reused, so the table, update filter and criterion are
                // set again to target only the current fiscal year row.
                dbm.Table = TzTable.FiscalYear;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzFiscalYearFilter.BilanzStichtag | TzFiscalYearFilter.BilanzDatumKurse;
                dbm.DataRow[TzFiscalYearFilter.BilanzStichtag].Value = valuationDate;
                dbm.DataRow[TzFiscalYearFilter.BilanzDatumKurse].Value = useDailyRates;
                dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
                dbm.dbUpdate();
                if (error != 0) {
                    return error;
                }
            }

            // Clamps the date into the open period. For an open period from day 10 to day 20, an
            // input of day 25 becomes day 20 and day 5 becomes day 10. The clamp runs after the
            // write-back, so the fiscal year keeps the unclamped value while the reply carries the
            // clamped one.
            if (valuationDate < dtFiscalYear.Rows[0][TzFiscalYearFilter.DatePeriodOffen].DateValue) {
                valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.DatePeriodOffen].DateValue;
            }
            if (valuationDate > dtFiscalYear.Rows[0][TzFiscalYearFilter.DatePeriodBis].DateValue) {
                valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.DatePeriodBis].DateValue;
            }

            DataTable dtValuationAccount = null, dtValuationInvoices = null;

            // Both tables are filled through ref parameters and are added to the output below.
            error = GetValuation(TZ_CI, valuationDate, useDailyRates, ref dtValuationAccount, ref dtValuationInvoices);
            if (error != 0) {
                return error;
            }

            //Tabelle für die Zahlungskonten rausfiltern
            DataTable dtAccountTable = null;

            // Gets the account table that is returned together with the valuation tables.
            error = GetAccountTable(TZ_CI, ref dtAccountTable, -1);
            if (error != 0) {
                return error;
            }

            //Auswertungsdatum zurückschicken

            DataTable dtValuationDate = new DataTable("ValuationInfo");

            // Uses the same table name and column names as the optional request input, so a caller
            // can send the returned table back unchanged.
            dtValuationDate.Columns.Add("valuationDate", typeof(DateTime));
            dtValuationDate.Columns.Add("useDailyRates", typeof(bool));
            dtValuationDate.Rows.Add(dtValuationDate.NewRow());
            dtValuationDate.Rows[0]["valuationDate"] = valuationDate;
            dtValuationDate.Rows[0]["useDailyRates"] = useDailyRates;

            //Füge Tabellen der Rückgabe hinzu.

            TZ_CI.AddOutTable(dtAccountTable);
            TZ_CI.AddOutTable(dtValuationAccount);
            TZ_CI.AddOutTable(dtValuationInvoices);
            TZ_CI.AddOutTable(dtValuationDate);

            return TzCommandError.No_Error;
        }

        /// <summary>
        /// Retrieves valuation data required for foreign currency evaluation, including valuation accounts and related invoices, for a
        /// specified valuation date and rate method.
        /// </summary>
        /// <remarks>If no open items are found for the specified valuation accounts, the method returns
        /// a valuation table with no invoice rows. Invoices whose balance matches the balance calculated
        /// with the applied exchange rate are excluded.</remarks>
        /// <param name="TZ_CI">The client interface used to access account and currency data for the valuation operation.</param>
        /// <param name="valuationDate">The date as of which balances and exchange rates are evaluated.</param>
        /// <param name="useDailyRates">true to use the latest exchange rate up to the valuation date; otherwise, false to use the rate stored with the account.</param>
        /// <param name="dtValuationAccount">When this method returns, contains a DataTable with columns: accountID (int), accountLOGIN (string),
        /// accountName (string), currencyFID (int), balance (decimal), balanceFC (decimal), calBalance (decimal), difference (decimal),
        /// currencyAccountFID (int), currencyAccountCode (string), isPaymentAccount (bool), profitCurrencyAccountFID (int),
        /// profitCurrencyAccountCode (string), lossCurrencyAccountFID (int), and lossCurrencyAccountCode (string). Each
        /// row represents a valuation account with its balances, calculated balance, calculated difference, and
        /// associated currency accounts. May be null if no valid valuation accounts are found.</param>
        /// <param name="dtValuationInvoices">When this method returns, contains a DataTable with columns: invoiceID (guid), InvoiceNumber (string),
        /// invoiceDate (datetime), supplierCustomerLOGIN (string), supplierCustomerName (string), balance (decimal),
        /// balanceFC (decimal), difference (decimal), calBalance (decimal), currencyAccountFID (int), and
        /// currencyAccountCode (string). Each row represents an open item from multiple source tables with balances,
        /// calculated balance, calculated difference, and associated currency accounts. May be null if no invoices are
        /// available.</param>
        /// <returns>A TzCommandError value indicating the result of the operation. Returns TzCommandError.No_Error if the
        /// valuation data is retrieved successfully; otherwise, a specific error code.</returns>
        internal static TzCommandError GetValuation(TzNetClient TZ_CI, DateTime valuationDate, bool useDailyRates,
                                                    ref DataTable dtValuationAccount, ref DataTable dtValuationInvoices) {
            //Open Items of all suppliers and customers
            //Select accounts with open items 
            TzCommandError error = TzCommandError.No_Error;

            // A single manager serves every query in this method; each query resets the table and
            // filters it needs.
            TzDBManager dbm = new TzDBManager(TZ_CI, false);

            // Currency of client
            DataTable dtCurrencyClient = null;

            dbm.Table = TzTable.Client;
            dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.DefCurrencyFID;
            // Reads the client's default currency. Accounts in that currency need no valuation and
            // are excluded below.
            dbm.Criteria.Add(TzIsDefaultFilter.IsDefault, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            error = dbm.dbSelect(out dtCurrencyClient);
            if (error != 0) {
                return error;
            }

            // Assumes the client row exists; an empty result would fail here.
            int currencyClientFID = (int)dtCurrencyClient.Rows[0]["defCurrencyFID"];

            // Valuation accounts
            dbm.Table = TzTable.Account;
            // Selects the client's payment-flagged accounts whose currency differs from the
            // default currency and whose type is Debitor or Creditor. The type check is grouped in
            // parentheses so the OR does not escape the AND chain.
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.AccTypeFID | TzAccountFilter.CurrencyFID | TzAccountFilter.LOGIN |
                          TzAccountFilter.Name | TzAccountFilter.StartingBalance
                          | TzAccountFilter.ID;

            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.LossCurrencyAccountFID | TzAccountFrnFilter.ProfitCurrencyAccountFID
                          | TzAccountFrnFilter.LossCurrencyAccountCode | TzAccountFrnFilter.ProfitCurrencyAccountCode
                          | TzAccountFrnFilter.IsPaymentAccount | TzAccountFrnFilter.IsSupplier | TzAccountFrnFilter.IsExcluded
                          | TzAccountFrnFilter.CurrencyUnit | TzAccountFrnFilter.CurrencyRate | TzAccountFrnFilter.Balance
                          | TzAccountFrnFilter.BalanceFC |
                          TzAccountFrnFilter.StartingBalanceFC
                          | TzAccountFrnFilter.AccTypeFID;
            // The joined balance columns are computed for the previous fiscal year ID. When that
            // year differs from the current one, the account loop adds the current-period totals
            // on top.
            dbm.SetParam(TzFieldParam.FiscalYearFID, TZ_CI.PreviousFiscalYearID);
            dbm.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Criteria.Add(TzAccountFilter.IsPaymentAccount, TzSQLOperator.Equal, true, true);
            dbm.Criteria.Add(TzAccountFilter.CurrencyFID, TzSQLOperator.NotEqual, currencyClientFID, true);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.And);
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzAccountFilter.AccTypeFID, TzSQLOperator.Equal, (int)TzAccountTypeEnum.Debitor, true);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbm.Criteria.Add(TzAccountFilter.AccTypeFID, TzSQLOperator.Equal, (int)TzAccountTypeEnum.Creditor, true);
            dbm.Criteria.EndGroup();

            error = dbm.dbSelect(out dtValuationAccount);
            if (error != 0) {
                return error;
            }

            // Get "gebuchte" balance from last fiscal year
            // and from period 1-bilacedate
            // Falls previous Year Null und min fiscalYearDateFrom
            DateTime dateFrom = DateTime.Now;
            DateTime dateTo = DateTime.Now;
            // Fills the start and end dates used below for the balance summary and the rate search
            // window.
            error = GetDates(TZ_CI, ref dateFrom, ref dateTo);
            if (error != 0) {
                return error;
            }

            // The ID list feeds an SQL filter. "-1" stands in for an empty list so the query still
            // has a value to match and returns no rows.
            String accountIDs = TableRowsToList(dtValuationAccount, "accountID");
            if (accountIDs.Trim() == String.Empty) {
                accountIDs = "-1";
            }

            DataTable dtAccountsSummary = null;

            // Sums booked amounts and foreign amounts per account from the start date up to one
            // day past the valuation date.
            error = SqlQueries.Account.SelectAccountsBalanceByDate(TZ_CI, ref dtAccountsSummary,
                                                                   dateFrom, valuationDate.AddDays(1), true, true,
                                                                   accountIDs, -1);
            if (error != 0) {
                return error;
            }

            //get conversion rates
            DataTable dtCurrency = null;

            // Loads rates for the accounts' currencies whose start date is no later than the
            // valuation date and lies inside the window from GetDates. The daily-rate branch picks
            // the newest of these per currency.
            dbm.Table = TzTable.CurrencyRate;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCurrencyRateFilter.Rate
                          | TzCurrencyRateFilter.CurrencyFID
                          | TzCurrencyRateFilter.DateFrom;

            dbm.Criteria.Add(TzCurrencyRateFilter.DateFrom, TzSQLOperator.LessEqual, valuationDate, true);
            dbm.Criteria.Add(TzCurrencyRateFilter.DateFrom, TzSQLOperator.GreaterEqual, dateFrom, true);
            dbm.Criteria.Add(TzCurrencyRateFilter.DateFrom, TzSQLOperator.LessEqual, dateTo, true);
            dbm.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.In,
                             TableColumnToArray(dtValuationAccount, TzAccountFilter.CurrencyFID), true);
            error = dbm.dbSelect(out dtCurrency);
            if (error != 0) {
                return error;
            }

            //add summary and changed colums to account table
            dtValuationAccount.TableName = "ValuationAccount";

            // These output columns are filled in the loop below; rows keep their selected balance
            // columns alongside them.
            dtValuationAccount.Columns.Add("calBalance", typeof(decimal));
            dtValuationAccount.Columns.Add("difference", typeof(decimal));
            dtValuationAccount.Columns.Add("currencyAccountFID", typeof(decimal));
            dtValuationAccount.Columns.Add("currencyAccountCode", typeof(string));

            // Collects the IDs of accounts whose open invoices must be valued individually; it
            // later decides whether the invoice query runs at all.
            IList accountFIDsProfitLoss20 = new System.Collections.ArrayList();

            //adapte balance
            for (int i = 0; i < dtValuationAccount.Rows.Count; i++) {
                DataRow account = dtValuationAccount.Rows[i];

                if (useDailyRates) {
                    //change to rate of valuation date
                    DataRow[] currency = dtCurrency.Select("currencyFID = " + (int)account["currencyFID"],
                                                           "dateFrom DESC");

                    if (currency.Length > 0)
                        account["currencyRate"] = currency[0]["rate"];
                }

                // Each account is expected to have one summary row; summary[0] is read without a
                // length check.
                DataRow[] summary =
                    dtAccountsSummary.Select("accountID = " + (int)account["accountID"]);

                // Across fiscal years, the prior year's balance plus the current-period sum gives
                // the balance. For example, 1000 plus 200 gives 1200. Within one year, the
                // starting balance replaces the prior-year balance.
                if (TZ_CI.FiscalYearID != TZ_CI.PreviousFiscalYearID) {
                    if ((TzAccountTypeEnum)account["accTypeFID"] == TzAccountTypeEnum.Debitor ||
                        (TzAccountTypeEnum)account["accTypeFID"] == TzAccountTypeEnum.Creditor) {
                        account["balance"] = (decimal)account["balance"] + (decimal)summary[0]["balance"];
                        account["balanceFC"] = (decimal)account["balanceFC"] + (decimal)summary[0]["balanceFC"];
                    }
                    else {
                        account["balance"] = (decimal)summary[0]["balance"];
                        account["balanceFC"] = (decimal)summary[0]["balanceFC"];
                    }
                }
                else {
                    account["balance"] = (decimal)account["startingBalance"] + (decimal)summary[0]["balance"];
                    account["balanceFC"] = (decimal)account["startingBalanceFC"] + (decimal)summary[0]["balanceFC"];
                }
                // Note that the balance is taken from the subsidiary account !
                account["calBalance"] = TzFormat.CalcAmount((decimal)account["balanceFC"],
                                                            (decimal)account["currencyRate"],
                                                            (decimal)account["currencyUnit"],
                                                            TZ_CI.isKCSwissRounded);

                // The sign makes a gain positive on both sides. A Debitor booked at 1000 and now
                // worth 1050 gets +50. A Creditor with the same figures gets -50, because it now
                // owes more.
                decimal difference = (TzAccountTypeEnum)account["accTypeFID"] == TzAccountTypeEnum.Debitor
                                     || (TzAccountTypeEnum)account["accTypeFID"] == TzAccountTypeEnum.Expense
                                         ? (decimal)account["calBalance"] - (decimal)account["balance"]
                                         : (decimal)account["balance"] - (decimal)account["calBalance"];

                account["difference"] = difference;

                // A difference of exactly zero counts as profit, so every row gets an offset
                // account.
                if (difference >= 0) {
                    account["currencyAccountFID"] = account["profitCurrencyAccountFID"];
                    account["currencyAccountCode"] = account["profitCurrencyAccountCode"];
                }
                else {
                    account["currencyAccountFID"] = account["lossCurrencyAccountFID"];
                    account["currencyAccountCode"] = account["lossCurrencyAccountCode"];
                }

                // If it's in a "payment account", it will become an open item, don't remove it.
                // Otherwise, remove it from the list if it's balanced.
                if ((bool)account["isPaymentAccount"]) {
                    accountFIDsProfitLoss20.Add((int)account["accountID"]);
                }
                else if (Math.Round((decimal)account["balance"] - (decimal)account["calBalance"], 2) == 0) {
                    dtValuationAccount.Rows.RemoveAt(i);
                    // RemoveAt shifts the following rows up one place. Stepping the index back
                    // ensures the row that moved into this slot is still checked.
                    i--;
                }
            } // end account loop

            // The same column set serves both the real query and the empty fallback, so the column
            // renames below find their columns in either case.
            TzFilter flt = TzFilter.EmptyFilter
                           | TzInvoiceFilter.ID | TzInvoiceFilter.InvoiceDate |
                           TzInvoiceFilter.InvoiceNumber | TzInvoiceFilter.Reference | TzInvoiceFilter.EndMonth;
            TzFilter frnFlt = TzFilter.EmptyFilter | TzInvoiceFrnFilter.InvoiceDebit |
                              TzInvoiceFrnFilter.InvoiceCredit | TzInvoiceFrnFilter.AccountFID
                              | TzInvoiceFrnFilter.AccountLogin | TzInvoiceFrnFilter.AccountName
                              | TzInvoiceFrnFilter.ValuationBalance;

            if (accountFIDsProfitLoss20.Count == 0) {
                // With no collected accounts, an empty table with the invoice columns replaces the
                // query, so the following steps run on zero rows.
                dtValuationInvoices = new TzDataTable(TzTable.Invoice).Export(flt | frnFlt);
            }
            else {
                dbm.Table = TzTable.Invoice;
                dbm.SelFlt = flt;
                dbm.FrnFlt = frnFlt;
                // Selects invoices booked up to the valuation date on the collected accounts, not
                // flagged out of balance, and with a nonzero debit or credit.
                dbm.Criteria.Add(TzInvoiceFilter.BookingDate, TzSQLOperator.LessEqual, valuationDate, true);
                dbm.Criteria.Add(TzInvoiceFrnFilter.AccountFID, TzSQLOperator.In, accountFIDsProfitLoss20, true);

                dbm.Criteria.Add(TzInvoiceFilter.IsOutOfBalance, TzSQLOperator.Equal, false, true);
                dbm.Criteria.BeginGroup();
                dbm.Criteria.Add(TzInvoiceFrnFilter.InvoiceDebit, TzSQLOperator.NotEqual, 0, true);
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                dbm.Criteria.Add(TzInvoiceFrnFilter.InvoiceCredit, TzSQLOperator.NotEqual, 0, true);
                dbm.Criteria.EndGroup();

                dbm.Order.Add(TzInvoiceFilter.InvoiceDate);
                // Passes the valuation date as the FiscalYearDateFrom parameter used when the
                // invoice columns, including the valuation balance, are computed.
                dbm.SetParam(TzFieldParam.FiscalYearDateFrom, valuationDate);

                error = dbm.dbSelect(out dtValuationInvoices);
                if (error != 0) {
                    return error;
                }
            }

            dtValuationInvoices.TableName = "ValuationInvoices";

            //add conversion date and changed column to dtValuationInvoices
            dtValuationInvoices.Columns["valuationBalance"].ColumnName = "balance";
            dtValuationInvoices.Columns["valuationBalanceFC"].ColumnName = "balanceFC";

            dtValuationInvoices.Columns.Add("difference", typeof(decimal));
            dtValuationInvoices.Columns.Add("calBalance", typeof(decimal));
            dtValuationInvoices.Columns.Add("currencyAccountFID", typeof(int));
            dtValuationInvoices.Columns.Add("currencyAccountCode", typeof(string));

            //adapte balance of selected invoice
            for (int i = 0; i < dtValuationInvoices.Rows.Count; i++) {
                DataRow invoice = dtValuationInvoices.Rows[i];
                // The invoice's account is always a collected payment account, which the first
                // loop never removes, so element 0 exists. It carries the rate chosen there,
                // including a daily rate.
                DataRow[] currency = dtValuationAccount.Select("accountID = " + (int)invoice["accountFID"]);

                invoice["calBalance"] = TzFormat.CalcAmount((decimal)invoice["balanceFC"],
                                                            (decimal)currency[0]["currencyRate"],
                                                            (decimal)currency[0]["currencyUnit"],
                                                            TZ_CI.isKCSwissRounded);

                // Drops invoices whose converted foreign balance matches the booked balance to two
                // decimals. Stepping the index back keeps the row that moves up from being
                // skipped.
                if (Math.Round((decimal)invoice["balance"] - (decimal)invoice["calBalance"], 2) == 0) {
                    dtValuationInvoices.Rows.RemoveAt(i);
                    i--;
                }
            }

            // Runs after filtering, so cost-center shares are computed only for invoices that
            // remain in the result.
            error = FillCCDetails(dbm, dtValuationInvoices);
            if (error != 0) {
                return error;
            }

            //Valutasaldo
            for (int i = 0; i < dtValuationAccount.Rows.Count; i++) {
                DataRow account = dtValuationAccount.Rows[i];
                if ((bool)account["isPaymentAccount"]) {
                    DataRow[] invoices = dtValuationInvoices.Select("accountFID = " + (int)account["accountID"]);
                    foreach (DataRow invoice in invoices) {
                        // Uses the same sign rule as the account loop, but with the invoice's own
                        // balances and the owning account's type.
                        decimal difference = (TzAccountTypeEnum)account["accTypeFID"] == TzAccountTypeEnum.Debitor
                                             || (TzAccountTypeEnum)account["accTypeFID"] == TzAccountTypeEnum.Expense
                                                 ? (decimal)invoice["calBalance"] - (decimal)invoice["balance"]
                                                 : (decimal)invoice["balance"] - (decimal)invoice["calBalance"];

                        invoice["difference"] = difference;

                        if (difference >= 0) {
                            invoice["currencyAccountFID"] = account["profitCurrencyAccountFID"];
                            invoice["currencyAccountCode"] = account["profitCurrencyAccountCode"];
                        }
                        else {
                            invoice["currencyAccountFID"] = account["lossCurrencyAccountFID"];
                            invoice["currencyAccountCode"] = account["lossCurrencyAccountCode"];
                        }
                    }

                    // If this payment account has no invoices,
                    // remove it from the list.
                    if (invoices.Length == 0) {
                        dtValuationAccount.Rows.RemoveAt(i);
                        i--;
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Attaches a serialized list of cost-center shares to every invoice row. An invoice with
        /// no matching postings gets an empty string.
        /// </summary>
        private static TzCommandError FillCCDetails(TzDBManager dbm, DataTable dtValuationInvoices) {
            // The invoice IDs restrict the postings query and are also handed to dbSelectSplit.
            var ids = TableColumnToArray(dtValuationInvoices, TzInvoiceFilter.ID);
            dbm.Table = TzTable.Posting;
            dbm.SelFlt = dbm.SelFlt.Empty |
                         TzPostingFilter.InvoiceFID |
                         TzPostingFilter.CostCenterFID |
                         TzPostingFilter.Amount;
            dbm.FrnFlt = dbm.FrnFlt.Empty |
                         TzPostingFrnFilter.CostCenterCode;
            // Reads expense-account postings of these invoices that have cost-center method 8 and
            // a nonzero amount.
            dbm.Criteria.Add(TzPostingFilter.RefFID, TzSQLOperator.In, ids, true);
            dbm.Criteria.Add(TzPostingFrnFilter.AccountAccTypeFID, TzSQLOperator.Equal, (int)TzAccountTypeEnum.Expense,
                             true);
            dbm.Criteria.Add(TzPostingFilter.CostCenterMethod, TzSQLOperator.Equal, 8, true);
            dbm.Criteria.Add(TzPostingFilter.Amount, TzSQLOperator.NotEqual, 0, true);

            var error = dbm.dbSelectSplit(out TzDataTable dtPostings, ids);
            if (error != 0) {
                return error;
            }

            // Groups the postings by invoice ID so each invoice row below needs only one lookup.
            var postingsByInvoice = new Dictionary<Guid, List<TzDataRow>>();
            foreach (TzDataRow dr in dtPostings.Rows) {
                if (!postingsByInvoice.TryGetValue(dr[TzPostingFilter.InvoiceFID].GuidValue, out var list)) {
                    // The first posting of an invoice creates its list; later postings of the same
                    // invoice are appended to that list.
                    list = [];
                    postingsByInvoice[dr[TzPostingFilter.InvoiceFID].GuidValue] = list;
                }

                list.Add(dr);
            }

            // The column is added to the table passed in, so the caller's invoice table gains it
            // directly.
            dtValuationInvoices.Columns.Add("costCenterRates", typeof(string));


            foreach (DataRow invoice in dtValuationInvoices.Rows) {
                if (!postingsByInvoice.TryGetValue((Guid)invoice["invoiceID"], out var postings)) {
                    invoice["costCenterRates"] = string.Empty;
                    continue;
                }

                var ccList = new List<CostCenterRate>();
                // Shares are relative to the invoice's own posting total. For postings of 300 and
                // 100 the sum is 400 and the rates are 0.75 and 0.25.
                var sum = postings.Sum(dr => dr[TzPostingFilter.Amount].DecimalValue);

                foreach (var posting in postings) {
                    decimal rate = posting[TzPostingFilter.Amount].DecimalValue / sum;
                    var ccRate = new CostCenterRate {
                        CostCenterFID = posting[TzPostingFilter.CostCenterFID].IntValue,
                        Rate = rate,
                        Code = posting[TzPostingFrnFilter.CostCenterCode].StringTrimValue
                    };
                    ccList.Add(ccRate);
                }

                // Each invoice gets its cost-center list stored as one string value.
                invoice["costCenterRates"] = ObbenixObjectSerializer.Instance.Serialize(ccList);
            }

            return TzCommandError.No_Error;
        }

        /// <summary>
        /// Returns the current fiscal year's number ranges, the default text for the JokerFIBUVAT
        /// type, and a serialized list of document-number gaps.
        /// </summary>
        internal static TzCommandError GetValuationData(TzNetClient TZ_CI) {
            TzCommandError error = TzCommandError.No_Error;

            var dbm = new TzDBManager(TZ_CI, false);
            TzDataTable dtNumRanges = null;

            dbm.Table = TzTable.NumRange;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzNumRangeFrnFilter.RecordFID;
            dbm.Criteria.Add(TzNumRangeFilter.FiscalyearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            // Sorted by start date so ranges come back in date order.
            dbm.Order.Add(TzNumRangeFilter.FromDate); // TZ-3572

            error = dbm.dbSelect(out dtNumRanges);
            if (error != 0) {
                return error;
            }

            TZ_CI.AddOutTable(dtNumRanges);

            // use joker number range
            DataTable dtText = null;
            // Loads the default text of the joker type, which is returned as its own output table.
            error = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.JokerFIBUVAT, ref dtText, -1);
            if (error != 0) {
                return error;
            }

            TZ_CI.AddOutTable(dtText);

            //Retrieve free document nums for each transaction with Belegkreis and Document 

            dbm.Table = TzTable.Transaction;
            dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.DocNum;
            // The gap scan below needs ascending document numbers, which this sort order provides.
            dbm.Order.Add(TzTransactionFilter.DocNum, SortOrder.Ascending);
            dbm.Criteria.Add(TzTransactionFilter.FiscalyearFID, TzSQLOperator.Equal,
            TZ_CI.FiscalYearID, true);
            // Only non-VAT transactions of the current fiscal year count as used numbers.
            dbm.Criteria.Add(TzTransactionFilter.IsVatTransaction, TzSQLOperator.Equal, false, true);

            DataTable dtDocNums = null;

            error = dbm.dbSelect(out dtDocNums);
            if (error != 0) {
                return error;
            }

            // calc array with values

            int lastNum = 1;

            // lastNum is the lowest number not yet known to be used. Each jump in the sorted
            // sequence adds one free range.
            List<Range> range = new List<Range>();
            foreach (DataRow row in dtDocNums.Rows) {
                int thisNum = (int)row["docNum"];

                // A run of consecutive numbers just advances the lowest free candidate.
                if (thisNum == lastNum) {
                    lastNum++;
                    continue;
                }

                // For used numbers 1, 2 and 5, lastNum reaches 3 before 5 arrives. The range 3 to
                // 4 is added and lastNum becomes 6.
                range.Add(new Range { Minimum = lastNum, Maximum = thisNum - 1 });
                lastNum = thisNum + 1;
            }

            // Unless the scan reached the top of the int range, everything after the last used
            // number is free. With 1, 2 and 5 used, the tail is 6 up to int.MaxValue.
            if (lastNum != int.MaxValue)
                range.Add(new Range { Minimum = lastNum, Maximum = int.MaxValue });

            var so = new ObbenixObjectSerializer();
            // The ranges travel as one serialized string in a single-row FreeNums table.
            string sValue = so.Serialize(range);

            DataTable dtFreeNums = new DataTable("FreeNums");
            dtFreeNums.Columns.Add("value", typeof(string));
            dtFreeNums.Rows.Add(sValue);

            TZ_CI.AddOutTable(dtFreeNums);


            return error;
        }

        /// <summary>
        /// Recalculates the account balances of the client of the current request.
        /// </summary>
        /// <param name="TZ_CI">The network client instance containing the client information required for the recalculation.</param>
        /// <returns>A TzCommandError value indicating the result of the operation. Returns TzCommandError.No_Error if the
        /// recalculation succeeds; otherwise, an appropriate error code.</returns>
        internal static TzCommandError RecalculateCOABalances(TzNetClient TZ_CI) {
            TzCommandError error = TzCommandError.No_Error;

            // Temporäre Vergleichsausgabe (nur beim Debugging anzeigen)

            if (TzTypesSettings.isDebugMode) {
                // Only in debug mode, a comparison runs first; its error stops the method before
                // any balance is updated.
                var recalculator = new TzBalanceRecalculator(TZ_CI);
                error = recalculator.Compare(TZ_CI.ClientID);
                if (error != 0) {
                    return error;
                }
            }

            var recalculator2 = new TzBalanceRecalculator(TZ_CI);

            // The changed flag from the update is the only result returned to the caller.
            error = recalculator2.UpdateClientBalance(TZ_CI.ClientID, out bool changed);
            if (error != 0) {
                return error;
            }

            // Ausgabe

            DataTable dtResult = new DataTable("Result");

            // The result is one row with one column holding the changed flag.
            dtResult.Columns.Add("changed", typeof(bool));
            dtResult.Rows.Add(dtResult.NewRow());
            dtResult.Rows[0]["changed"] = changed;
            TZ_CI.AddOutTable(dtResult);

            return TzCommandError.No_Error;
        }

        /// <summary>
        /// Retrieves all postings that share a reference object with a faulty invoice valuation posting
        /// of the specified client and returns them as the output dataset.
        /// </summary>
        internal static TzCommandError bllGetWrongValuationPostings(TzNetClient TZ_CI) {
            TzCommandError error = TzCommandError.No_Error;

            var dbm = new TzDBManager(TZ_CI, false);

            // The client's default currency is read first so postings on accounts in that currency
            // can be excluded.
            TzDataTable dtClient = null;
            dbm.Table = TzTable.Client;
            dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.DefCurrencyFID;
            dbm.Criteria.Add(TzIsDefaultFilter.IsDefault, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            error = dbm.dbSelect(out dtClient);
            if (error != 0) {
                return error;
            }

            DataTable dtPostings = null;
            dbm.Table = TzTable.Posting;
            dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.RefFID;

            //1) Postings need be only of type invoice
            dbm.Criteria.Add(TzPostingFilter.RefType, TzSQLOperator.Equal, (int)TzPostingType.Invoice, true);
            dbm.Criteria.Add(TzPostingFilter.Amount, TzSQLOperator.Equal, TzPostingFilter.AmountFC, true);
            dbm.Criteria.Add(TzPostingFilter.Amount, TzSQLOperator.NotEqual, 0, true);
            // 3) Filter out irrelevent postings of other clients:

            dbm.Criteria.Add(TzPostingFrnFilter.AccountCurrencyFID, TzSQLOperator.NotEqual,
                             dtClient.Rows[0][TzIsDefaultFilter.DefCurrencyFID].IntValue,
                             true);
            dbm.Criteria.Add(TzPostingFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

            // Distinct selection returns each reference ID once, even when one invoice has several
            // matching postings.
            error = dbm.dbSelectDistinct(out dtPostings);
            if (error != 0) {
                return error;
            }

            // Collect the Postings of the invoices linked
            IList refObjectFIDs = TableColumnToArray(dtPostings, TzPostingFilter.RefFID);

            // Guid.Empty fills an otherwise empty ID list so the IN filter still has a value and
            // the second query returns no rows.
            if (refObjectFIDs.Count == 0) {
                refObjectFIDs.Add(Guid.Empty);
            }

            // Second pass: all postings sharing those reference IDs, including the unaffected
            // ones, with full columns and account, cost-center and VAT details.
            dbm.Table = TzTable.Posting;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty
                         | TzPostingFrnFilter.FiscalYearFID | TzPostingFrnFilter.ClientLogin
                         | TzPostingFrnFilter.ClientName | TzPostingFrnFilter.AccountAccType | TzPostingFrnFilter.AccountLogin
                         | TzPostingFrnFilter.AccountName | TzPostingFrnFilter.CurrencyAccountFID
                         | TzPostingFrnFilter.CurrencyAccountCode | TzPostingFrnFilter.QuantityCode
                         | TzPostingFrnFilter.FactorCode | TzPostingFrnFilter.CostCenterCode
                         | TzPostingFrnFilter.CostCenterMethod | TzPostingFrnFilter.AccountCurrencyCode
                         | TzPostingFrnFilter.VatCode;
            dbm.Criteria.Add(TzPostingFilter.RefFID, TzSQLOperator.In, refObjectFIDs, true);
            // Orders the output by fiscal year, then client, then document number.
            dbm.Order.Add(TzPostingFrnFilter.FiscalYearCode);
            dbm.Order.Add(TzPostingFrnFilter.ClientLogin);
            dbm.Order.Add(TzPostingFilter.DocNum);
            error = dbm.dbSelect(out dtPostings);
            if (error != 0) {
                return error;
            }

            TZ_CI.AddOutTable(dtPostings);
            return error;
        }
    }
}
