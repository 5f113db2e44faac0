/*
 * Three server commands that read their input from the client context's input data set and answer
 * through its output tables. Building an accrual copies a stored transaction and its postings in
 * memory, re-dates and renumbers the copy, and moves the currency amounts onto its first posting
 * line. The text lookup lists distinct posting texts that start with a given prefix. The account
 * statement reads one account's postings for a date range and can add the postings of the same
 * transactions. Each method runs its selects in order on one TzDBManager and returns the first
 * error code other than cNone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using IxtaVik;

namespace JalraRex
{
    internal partial class OnAT : SQLTransaction
    {

        /// <summary>
        /// Builds the accrual as a new transaction row and its posting rows, exports both into
        /// ds_out, then hands the postings to GetTransactionTables and returns what
        /// AnalizeDefNumRange returns.
        /// </summary>
        internal static TzCommandError bllSingleAccrual(TzNetClient TZ_CI)
        {
            TzCommandError dec = TzCommandError.cNone;
            DataSet ds_in = TZ_CI.ds_in;
            DataSet ds_out = TZ_CI.ds_out;

            DataTable dt_accrual = ds_in.Tables["Accrual"];
            // Only the first row of the "Accrual" table is read, and direct casts throw if a
            // column holds DBNull or a different type.
            Guid sourceTransaction = (Guid)dt_accrual.Rows[0]["invoiceID"];
            DateTime accrualDate = (DateTime)dt_accrual.Rows[0]["date"];
            bool isUserDate = (bool)dt_accrual.Rows[0]["isUserDate"];

            TzDBManager DBM = new TzDBManager(TZ_CI, false);
            TzDataTable dt;

            DBM.Table = TzTable.Transaction;
            DBM.SelFlt = DBM.SelFlt.All;
            DBM.FrnFlt = DBM.FrnFlt.All;
            DBM.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.IS_EQUAL, sourceTransaction);
            DBM.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.IS_EQUAL, TZ_CI.ClientID);
            // The ClientID criterion limits the search to the caller's own client.
            dec = DBM.dbSelect(out dt);
            if (dec != TzCommandError.cNone)
                return dec;

            // A source ID that matches no transaction of this client is reported as a parameter
            // error.
            if (dt.Rows.Count == 0)
                return TzCommandError.cParameter;

            TzDataRow row = dt.Rows[0];

            // The new Guid turns the loaded row into a new transaction, and every copied posting
            // is pointed at it further down.
            row.Guid = Guid.NewGuid();

            // The number and date are read before the date is overwritten: the number is the
            // fallback for numbering and the date decides both the month-end and the booking flip.
            int sourceTransactionNumber = row[TzTransactionFilter.Number].IntValue;
            DateTime sourceTransactionDate = row[TzTransactionFilter.Date].DateValue;

            if (isUserDate)
                row[TzTransactionFilter.Date].Value = accrualDate;
            else
            {
                // Without a user date the accrual falls on the last day of the source month: a
                // source on day 15 of month M gives day 1 of M, then day 1 of M+1, then one day
                // back to the last day of M, and December rolls into January and back the same
                // way.
                DateTime firstDate = new DateTime(sourceTransactionDate.Year, sourceTransactionDate.Month, 1);
                firstDate = firstDate.AddMonths(1);
                accrualDate = firstDate.AddDays(-1);
                row[TzTransactionFilter.Date].Value = accrualDate;
            }

            DBM.Table = TzTable.FiscalYear;
            DBM.SelFlt = DBM.SelFlt.Empty | TzFiscalYearFilter.ID;
            DBM.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.IS_EQUAL, TZ_CI.ClientID);
            // Finds the client's fiscal year whose start and end dates enclose the accrual date.
            DBM.Criteria.Add(TzFiscalYearFilter.EndDate, TzSQLOperator.IS_GREATER_OR_EQUAL, accrualDate);
            DBM.Criteria.Add(TzFiscalYearFilter.StartDate, TzSQLOperator.IS_LOWER_OR_EQUAL, accrualDate);
            TzDataTable dt_fiscalYear = null;
            dec = DBM.dbSelect(out dt_fiscalYear);
            if (dec != TzCommandError.cNone)
                return dec;

            int fiscalTransactionID = -1;
            // If no fiscal year encloses the date, the session's fiscal year ID is used instead.
            if (dt_fiscalYear.Rows.Count == 0)
                fiscalTransactionID = TZ_CI.FiscalYearID;
            else
                fiscalTransactionID = dt_fiscalYear.Rows[0].ID;

            DBM.Table = TzTable.FiscalYear;
            // Reads the FiscalYear column of the chosen year, which must match exactly one row.
            DBM.SelFlt = DBM.SelFlt.Empty | TzFiscalYearFilter.FiscalYear;
            DBM.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.IS_EQUAL, fiscalTransactionID);
            dt_fiscalYear = null;
            dec = DBM.dbSelect(out dt_fiscalYear);
            if (dec != TzCommandError.cNone)
                return dec;

            if (dt_fiscalYear.Rows.Count != 1)
                return TzCommandError.cParameter;

            int currentFiscalYearID = dt_fiscalYear.Rows[0][TzFiscalYearFilter.FiscalYear].IntValue;

            DBM.Table = TzTable.UserFiscalYear;
            DBM.SelFlt = DBM.SelFlt.Empty | TzUserFiscalYearFilter.CurrentlyUsed;
            DBM.Criteria.Add(TzUserFiscalYearFilter.UserFID, TzSQLOperator.IS_EQUAL, TZ_CI.UserID);
            DBM.Criteria.Add(TzUserFiscalYearFilter.YearFID, TzSQLOperator.IS_EQUAL, fiscalTransactionID);
            TzDataTable dtuses = null;
            dec = DBM.dbSelect(out dtuses);
            if (dec != TzCommandError.cNone)
                return dec;
            // A user setting for that year overrides the value read above.
            if (dtuses.Rows.Count > 0)
                currentFiscalYearID = dtuses.Rows[0][TzUserFiscalYearFilter.CurrentlyUsed].IntValue;

            DBM.Table = TzTable.NumRange;
            DBM.SelFlt = DBM.SelFlt.Empty | TzNumRangeFilter.QuoteNumNext;
            // The next number is taken from the number range that matches both year values.
            DBM.Criteria.Add(TzNumRangeFilter.CurrFYearFID, TzSQLOperator.IS_EQUAL, currentFiscalYearID);
            DBM.Criteria.Add(TzNumRangeFilter.FYearFID, TzSQLOperator.IS_EQUAL, fiscalTransactionID);

            TzDataTable dt_matNumRange = null;
            dec = DBM.dbSelect(out dt_matNumRange);
            if (dec != TzCommandError.cNone)
                return dec;

            int dt_matNumRangeNumber = -1;
            // With no matching range, currentFiscalYearID becomes -1 and the number stays -1, so
            // the next statement numbers the copy as the source number plus one, e.g. 1041 becomes
            // 1042.
            if (dt_matNumRange.Rows.Count == 0)
                currentFiscalYearID = -1;
            else
                dt_matNumRangeNumber = dt_matNumRange.Rows[0][TzNumRangeFilter.QuoteNumNext].IntValue;

            row[TzTransactionFilter.Number].Value = ((dt_matNumRangeNumber == -1) ? (sourceTransactionNumber + 1) : dt_matNumRangeNumber);
            row[TzTransactionFilter.TaxDutyCode].Value = 2;
            row[TzTransactionFrnFilter.TransType].Value = 2;

            row[TzTransactionFilter.FiscalYearFID].Value = fiscalTransactionID;
            // This foreign-key field may receive -1 when no number range was found.
            row[TzTransactionFrnFilter.FiscalYearFID].Value = currentFiscalYearID;

            TzDataTable dtPostings_out = null;

            DBM.Table = TzTable.Posting;
            DBM.SelFlt = DBM.SelFlt.Empty |
                            TzPostingFilter.ID |
                            TzPostingFilter.AccountFID |
                            TzPostingFilter.HistoFID |
                            TzPostingFilter.TaxDutyCode |
                            TzPostingFilter.TaxCodeFID |
                            TzPostingFilter.AmountDebit |
                            TzPostingFilter.AmountCredit |
                            TzPostingFilter.AmountReportingCurrency |
                            TzPostingFilter.DiscountRate |
                            TzPostingFilter.AmountDebitCurrency |
                            TzPostingFilter.AmountCreditCurrency |
                            TzPostingFilter.Text |
                            TzPostingFilter.Quantity |
                            TzPostingFilter.TransactionFID |
                            TzPostingFilter.UnitPrice |
                            TzPostingFilter.AmountDebitReportingCurrency |
                            TzPostingFilter.AmountCreditReportingCurrency |
                            TzPostingFilter.AmountChargeCurrency |
                            TzPostingFilter.ChargeFID |
                            TzPostingFilter.ValueIsBooking |
                            TzPostingFilter.LineNumber;

            DBM.FrnFlt = DBM.FrnFlt.Empty |
                        TzPostingFrnFilter.AccountNumber |
                        TzPostingFrnFilter.HistCreateUserFID |
                        TzPostingFrnFilter.CurrencyFID |
                        TzPostingFrnFilter.AdvertisingMaterial |
                        TzPostingFrnFilter.WarehouseCode |
                        TzPostingFrnFilter.AccountMappingID |
                        TzPostingFrnFilter.AccountMappingCode |
                        TzPostingFrnFilter.AccountMappingText |
                        TzPostingFrnFilter.AccountMappingText2 |
                        TzPostingFrnFilter.CountryTax |
                        TzPostingFrnFilter.ValueTax;

            DBM.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.IS_EQUAL, sourceTransaction);
            DBM.Order.Add(TzPostingFilter.LineNumber);
            dec = DBM.dbSelect(out dtPostings_out);
            if (dec != TzCommandError.cNone)
                return dec;

            // A transaction without postings cannot be accrued and returns cPostingCountInvalid.
            if (dtPostings_out.Rows.Count == 0)
                return TzCommandError.cPostingCountInvalid;

            DBM.Table = TzTable.IsDefault;
            DBM.SelFlt = DBM.SelFlt.Empty | TzIsDefaultFilter.DefDebitAccountFID | TzIsDefaultFilter.DefCreditAccountFID;
            DBM.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.IS_EQUAL, TZ_CI.ClientID);

            TzDataTable dtDefAccounts_out = null;
            dec = DBM.dbSelect(out dtDefAccounts_out);
            if (dec != TzCommandError.cNone)
                return dec;

            TzDataRow rw = null;

            decimal amountDebit = 0.0M;
            decimal amountCredit = 0.0M;

            foreach (TzDataRow tempRW in dtPostings_out.Rows)
            {
                // When the accrual date is on or after the source date, the booking flag of every
                // posting is inverted. With a user date earlier than the source date the flags are
                // kept.
                if (accrualDate >= sourceTransactionDate)
                    tempRW[TzPostingFilter.ValueIsBooking].Value = !tempRW[TzPostingFilter.ValueIsBooking].BooleanValue;

                if (tempRW[TzPostingFilter.LineNumber].IntValue == 1)
                {
                    rw = tempRW;
                    TzDataRow defAccountRow = new TzDataRow(TzTable.Account);
                    int defAccount = -1;

                    if (tempRW[TzPostingFilter.ValueIsBooking].BooleanValue)
                        defAccount = dtDefAccounts_out.Rows[0][TzIsDefaultFilter.DefDebitAccountFID].IntValue;
                    else
                        defAccount = dtDefAccounts_out.Rows[0][TzIsDefaultFilter.DefCreditAccountFID].IntValue;

                    // If the default is -1 or no such account exists for the client, the blank
                    // Account row created above supplies the account fields.
                    if (defAccount != -1)
                    {
                        DBM.Table = TzTable.Account;
                        DBM.SelFlt = DBM.SelFlt.All;
                        DBM.FrnFlt = DBM.FrnFlt.Empty |
                                     TzAccountFrnFilter.BalanceSheetAccount |
                                     TzAccountFrnFilter.CurrencyFID |
                                     TzAccountFrnFilter.DefaultTaxCountryFID |
                                     TzAccountFrnFilter.DefaultTaxValueFID;

                        DBM.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.IS_EQUAL, defAccount);
                        DBM.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.IS_EQUAL, TZ_CI.ClientID);
                        TzDataTable dt_temp = null;
                        dec = DBM.dbSelect(out dt_temp);
                        if (dec != TzCommandError.cNone)
                            return dec;

                        if (dt_temp.Rows.Count != 0)
                            defAccountRow = dt_temp.Rows[0];
                    }

                    tempRW[TzPostingFilter.AccountFID].Value = defAccountRow.ID;
                    tempRW[TzPostingFrnFilter.AccountNumber].Value = defAccountRow[TzAccountFilter.AccountNumber].StringValue;
                    tempRW[TzPostingFrnFilter.AccountBalanceSheetAccount].Value = defAccountRow[TzAccountFrnFilter.BalanceSheetAccount].Value;
                    tempRW[TzPostingFrnFilter.CurrencyFID].Value = defAccountRow[TzAccountFrnFilter.CurrencyFID].IntValue;
                    tempRW[TzPostingFrnFilter.CountryTax].Value = defAccountRow[TzAccountFrnFilter.DefaultTaxCountryFID].IntValue;
                    tempRW[TzPostingFrnFilter.ValueTax].Value = defAccountRow[TzAccountFrnFilter.DefaultTaxValueFID].IntValue;
                }

                // Every copied posting gets a new identity, is pointed at the new transaction and
                // is detached from history.
                tempRW.Guid = Guid.NewGuid();
                tempRW[TzPostingFilter.TransactionFID].Value = row.Guid;
                tempRW[TzPostingFilter.HistoFID].Value = Guid.Empty;

                // Tax duty code 8 is kept and every other code becomes 1.
                if (tempRW[TzPostingFilter.TaxDutyCode].IntValue == 8)
                    tempRW[TzPostingFilter.TaxDutyCode].Value = 8;
                else
                    tempRW[TzPostingFilter.TaxDutyCode].Value = 1;

                int changeOccurred = ((rw[TzPostingFilter.ValueIsBooking].BooleanValue == tempRW[TzPostingFilter.ValueIsBooking].BooleanValue) ? 1 : -1);

                // Only positive amounts count. Example: with the reference flag set, a matching
                // posting with debit currency 100 adds 100 to amountDebit, and an opposite posting
                // with credit currency 30 takes 30 from amountCredit.
                if (tempRW[TzPostingFilter.AmountDebitCurrency].DecimalValue > 0.0M)
                    amountDebit = amountDebit + changeOccurred * tempRW[TzPostingFilter.AmountDebitCurrency].DecimalValue;
                if (tempRW[TzPostingFilter.AmountCreditCurrency].DecimalValue > 0.0M)
                    amountCredit = amountCredit + changeOccurred * tempRW[TzPostingFilter.AmountCreditCurrency].DecimalValue;

                // The amounts were already summed, so the currency columns are zeroed and the
                // reporting and charge amounts are set to -1.
                tempRW[TzPostingFilter.AmountDebitCurrency].Value = 0;
                tempRW[TzPostingFilter.AmountCreditCurrency].Value = 0;

                tempRW[TzPostingFilter.AmountDebitReportingCurrency].Value = -1;
                tempRW[TzPostingFilter.AmountCreditReportingCurrency].Value = -1;
                tempRW[TzPostingFilter.AmountChargeCurrency].Value = -1;

                tempRW[TzPostingFilter.UnitPrice].Value = 0;
                tempRW[TzPostingFilter.DiscountRate].Value = 0;

                tempRW[TzPostingFrnFilter.HistCreateUserFID].Value = string.Empty;
                tempRW[TzPostingFrnFilter.HistLastUserFID].Value = string.Empty;
            }

            // The sums go onto the reference line's AmountDebit and AmountCredit, not its currency
            // columns: AmountDebit 0 plus a sum of 100 gives 100.
            rw[TzPostingFilter.AmountDebit].Value = rw[TzPostingFilter.AmountDebit].DecimalValue + amountDebit;
            rw[TzPostingFilter.AmountCredit].Value = rw[TzPostingFilter.AmountCredit].DecimalValue + amountCredit;

            // The transaction table is added before the posting table, and the exported posting
            // table is the one passed on.
            ds_out.Tables.Add(dt.Export());

            DataTable outTable = dtPostings_out.Export();
            ds_out.Tables.Add(outTable);

            dec = GetTransactionTables(TZ_CI, outTable, TzTransactionType.ttSalesInvoice, -1);
            if (dec != TzCommandError.cNone)
                return dec;

            return AnalizeDefNumRange(TZ_CI);
        }

        /// <summary>
        /// Validates one Posting input row that carries the text and transaction type, then selects
        /// up to 100 distinct posting texts of this client and type that begin with that text, most
        /// recently created first.
        /// </summary>
        internal static TzCommandError SelectSimilarText(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Posting, 1, TzFilter.EmptyFilter | TzPostingFilter.Text | TzPostingFrnFilter.TransType);
            if (err != TzCommandError.cNone)
                return err;

            // Both values come from the first input row, and the direct int cast throws if the
            // column holds something else.
            int transactionTypeFID = (int)TZ_CI.InTables["Posting"].Rows[0]["transactionTypeFID"];
            string text = TZ_CI.InTables["Posting"].Rows[0]["text"].ToString();

            TzDBManager DBM = new TzDBManager(TZ_CI, false);

            DBM.Table = TzTable.Posting;
            DBM.SelFlt = DBM.SelFlt | TzPostingFilter.Text;
            DBM.Criteria.Add(TzPostingFrnFilter.ClientFID, TzSQLOperator.IS_EQUAL, TZ_CI.ClientID);
            DBM.Criteria.Add(TzPostingFrnFilter.TransType, TzSQLOperator.IS_EQUAL, transactionTypeFID);
            // The input text is used as a LIKE prefix, so an empty text gives the pattern "%",
            // which matches every non-null text.
            DBM.Criteria.Add(TzPostingFilter.Text, TzSQLOperator.IS_LIKE, string.Format("{0}%", text));
            DBM.Order.Add(TzPostingFrnFilter.HistCreateTime, SortOrder.DESCENDING);

            DataTable dt = null;
            DBM.TopValue = 100;
            err = DBM.dbSelectDistinct(out dt);
            if (err != TzCommandError.cNone)
                return err;

            return TzCommandError.cNone;
        }

        /// <summary>
        /// Returns the statement of one account as an output table, and optionally a
        /// "ContraPostings" table with every posting of the transactions that appear in the
        /// statement.
        /// </summary>
        internal static TzCommandError GetAccountStatement(TzNetClient TZ_CI)
        {
            TzCommandError dec = TzCommandError.cNone;

            DataSet ds_in = TZ_CI.ds_in;
            DataSet ds_out = TZ_CI.ds_out;

            // accountID is mandatory, and the other Search fields are read only when the optional
            // check accepts them.
            dec = CheckOnInputValues(ds_in, "Search", 1, new object[]{
                "accountID", "System.Int32"});
            if (dec != TzCommandError.cNone)
                return dec;

            DataTable dt_in = ds_in.Tables["Search"];

            int topValue = 0;
            // Defaults: no topValue limit set here (0), only confirmed postings, and no contra
            // postings.
            bool onlyConfirmed = true;
            bool selectContra = false;

            if (CheckOnOptionalInputValues(ds_in, "Search", 1, new object[] {
                "topValue", "System.Int32"}) == TzCommandError.cNone)
            {
                topValue = System.Convert.ToInt32(dt_in.Rows[0]["topValue"]);
            }

            if (CheckOnOptionalInputValues(ds_in, "Search", 1, new object[] {
                "onlyConfirmed", "System.Boolean"}) == TzCommandError.cNone)
            {
                onlyConfirmed = Convert.ToBoolean(dt_in.Rows[0]["onlyConfirmed"]);
            }

            if (CheckOnOptionalInputValues(ds_in, "Search", 1, new object[] {
                "selectContraPostings", "System.Boolean"}) == TzCommandError.cNone)
            {
                selectContra = Convert.ToBoolean(dt_in.Rows[0]["selectContraPostings"]);
            }

            TzDBManager DBM = new TzDBManager(TZ_CI, false);
            DateTime dateFrom = DateTime.Now;
            DateTime dateUntil = DateTime.Now;

            // Both dates must be present and valid to be used. They are cut to their date part,
            // otherwise GetDates fills both from the session.
            if (CheckOnOptionalInputValues(ds_in, "Search", 1, new object[] {
                "dateFrom", "System.DateTime",
                "dateUntil", "System.DateTime"}) == TzCommandError.cNone)
            {
                dateFrom = Convert.ToDateTime(dt_in.Rows[0]["dateFrom"]).Date;
                dateUntil = Convert.ToDateTime(dt_in.Rows[0]["dateUntil"]).Date;
            }
            else
            {
                dec = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
                if (dec != TzCommandError.cNone)
                    return dec;
            }

            int accountID = (int)dt_in.Rows[0]["accountID"];

            bool isCompanyAccount = false;
            // Account -1 skips the lookup, so isCompanyAccount stays false.
            if (accountID != -1)
            {
                DBM.Table = TzTable.Account;
                DBM.SelFlt = DBM.SelFlt.Empty | TzAccountFilter.IsCompanyAccount;
                DBM.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.IS_EQUAL, accountID);
                TzDataTable dt_account_out = null;
                dec = DBM.dbSelect(out dt_account_out);
                if (dec != TzCommandError.cNone)
                    return dec;
                if (dt_account_out != null && dt_account_out.Rows.Count == 1)
                    isCompanyAccount = dt_account_out.Rows[0][TzAccountFilter.IsCompanyAccount].BooleanValue;
            }
            if (isCompanyAccount)
            {
                // Select access on the ACCOUNT area is required before any posting is read.
                if (!TZ_CI.Access(TzAccessArea.ACCOUNT, TzAccessMethod.cSelect))
                    return TzCommandError.cInsufficientAccessPrivilege;
            }
            else if (!TZ_CI.Access(TzAccessArea.ACCOUNT, TzAccessMethod.cSelect))
                return TzCommandError.cInsufficientAccessPrivilege;

            DataTable dt_out = null;
            ArrayList accountList = new ArrayList();
            // GetStatement takes a list of accounts, so the single ID is wrapped in one.
            accountList.Add(accountID);
            dec = GetStatement(TZ_CI, topValue, accountList, -1, dateFrom, dateUntil, null,
                false, true, onlyConfirmed, new List<int>(), ref dt_out, true);
            if (dec != TzCommandError.cNone)
                return dec;

            // The statement is added to the output before the optional contra postings.
            TZ_CI.AddOutTable(dt_out);

            if (selectContra)
            {
                // Each transaction in the statement is listed once, no matter how many of its
                // postings appear.
                Guid[] filterValues = dt_out.AsEnumerable().Select(dr => (Guid)dr["transactionFID"]).Distinct().ToArray();

                // PrepareDBM sets up the DBM before the IN criterion on those transaction IDs is
                // added.
                PrepareDBM(ref DBM, 0);

                DBM.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.IN, filterValues);
                TzDataTable dt_contra_out;
                dec = DBM.dbSelectSplit(out dt_contra_out, filterValues, false);
                if (dec != TzCommandError.cNone)
                    return dec;

                var contraTable = dt_contra_out.Export();
                // The exported table is renamed so the client can tell it apart from the statement
                // table.
                contraTable.TableName = "ContraPostings";
                TZ_CI.AddOutTable(contraTable);
            }
            return TzCommandError.cNone;
        }
    }
}
