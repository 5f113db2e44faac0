/*
 * Loads one transaction, or a batch of them, with its postings and fiscal-year status flags into
 * DataTables for the session's output, and builds an account ledger with running balances. For an
 * unsaved transaction (empty Guid) it builds a one-row transaction table dated inside the
 * session's fiscal year and an empty posting table. For a stored one it queries the transaction,
 * the fiscal year holding its document date, and the ordered postings. GetTransaction adds VAT
 * tables, access checks and link tables on top. GetAccountPostings walks an account's postings
 * newest first from its current balance and ends with an opening-balance row.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using ObbenixLIB;
using IxtaVik;
using System.Linq;
using System.Runtime.Serialization.Json;
using Obbenix.Scan;

namespace JalraRex
{
    partial class OnAT : SQLTransaction
    {
        /// <summary>
        /// Adds one carried-forward row per result posting. Liability and income accounts grow by
        /// credit minus debit, and all other types by debit minus credit. The running balances are passed by
        /// reference, so each row shows the total accumulated so far.
        /// </summary>
        private static void AddResultBalanceCF(DataTable dtRetPostings, string strBalanceCF, int intDefCurrencyFID, TzDataRow drAccount, TzAccountTypeEnum accType, string strAccountCode, string strAccountName, string strAccountName2, string strCurrencyCode, int intAccountID, int intAccCurrencyFID, ref decimal decBalance, ref decimal decBalanceFC, List<TzDataRow> balanceCFPostings)
        {
            // Rows are appended in list order, and each row sees the balance left by the rows
            // before it, so the order of balanceCFPostings decides how the totals progress.
            foreach (TzDataRow bcfp in balanceCFPostings)
            {
                var drRowCF = dtRetPostings.NewRow();

                // The sign rule matches the running balance in GetAccountPostings. A liability at
                // 100 with a posting of credit 40 and debit 10 moves to 130, while an asset with
                // the same posting moves to 70.
                if (accType == TzAccountTypeEnum.Liability || accType == TzAccountTypeEnum.Income)
                {
                    decBalance += bcfp[TzBalanceFilter.ResultCFCreditAmount].DecimalValue - bcfp[TzBalanceFilter.ResultCFDebitAmount].DecimalValue;
                    decBalanceFC += bcfp[TzBalanceFilter.ResultCFCreditAmount].DecimalValue - bcfp[TzBalanceFilter.ResultCFDebitAmount].DecimalValue;
                }
                else
                {
                    decBalance += bcfp[TzBalanceFilter.ResultCFDebitAmount].DecimalValue - bcfp[TzBalanceFilter.ResultCFCreditAmount].DecimalValue;
                    decBalanceFC += bcfp[TzBalanceFilter.ResultCFDebitAmount].DecimalValue - bcfp[TzBalanceFilter.ResultCFCreditAmount].DecimalValue;
                }

                // The row is dated from the posting's DateCF value and receives the balances
                // already updated for this posting.
                FillBalanceCFRow(bcfp[TzBalanceFrnFilter.DateCF].DateValue, strBalanceCF, intDefCurrencyFID, drAccount, strAccountCode,
                        strAccountName, strAccountName2, strCurrencyCode, intAccountID, intAccCurrencyFID, decBalance, decBalanceFC, drRowCF);

                // The row is attached only after it is filled, so an exception while filling
                // leaves the table unchanged.
                dtRetPostings.Rows.Add(drRowCF);
            }
        }

        /// <summary>
        /// Writes one synthetic carried-forward row into drRowCF without adding it to a table, so
        /// the caller decides when to attach it. The row points at no real transaction because
        /// transactionFID is Guid.Empty. It is flagged as a CF posting and is dated dateFrom.
        /// </summary>
        private static void FillBalanceCFRow(DateTime dateFrom, string strBalanceCF, int intDefCurrencyFID, TzDataRow drAccount, string strAccountCode,
            string strAccountName, string strAccountName2, string strCurrencyCode, int intAccountID, int intAccCurrencyFID, decimal decBalance, decimal decBalanceFC, DataRow drRowCF)
        {
            drRowCF["transactionFID"] = Guid.Empty;
            drRowCF["balance"] = decBalance;
            drRowCF["balanceFC"] = decBalanceFC;
            drRowCF["currencyFID"] = intAccCurrencyFID;
            drRowCF["text"] = strBalanceCF;
            drRowCF["docDate"] = dateFrom;
            drRowCF["accountFID"] = intAccountID;
            drRowCF["accountCode"] = strAccountCode;
            drRowCF["accountName"] = strAccountName;
            drRowCF["accountName2"] = strAccountName2;
            drRowCF["currencyCode"] = strCurrencyCode;
            drRowCF["isInvisible"] = false;
            // isKCAccount is true when the account's currency is the client's default currency,
            // the same test used for ordinary posting rows in GetAccountPostings.
            drRowCF["isKCAccount"] = intDefCurrencyFID == intAccCurrencyFID;
            drRowCF["isCFPosting"] = true;

            // currUnit starts at one and is passed by reference to TzFormat.CalcRate, together
            // with the local and foreign balances and the account's currency unit. Only the
            // returned rate is stored.
            var currUnit = System.Decimal.One;
            var exchRate = TzFormat.CalcRate(decBalance, decBalanceFC, drAccount["currencyUnit"].DecimalValue, ref currUnit);

            drRowCF["exchangeRate"] = exchRate;
            // modifyDate gets DateTime.MinValue because no stored record backs this row.
            drRowCF["modifyDate"] = DateTime.MinValue;
        }
        /// <summary>
        /// Scans the fiscal-year rows in table order and returns the end date of the first year
        /// that ends after date. If no year ends later, date itself is returned. With rows sorted
        /// by ascending end date, this gives the nearest following year end: a date inside the
        /// second year yields that year's end date.
        /// </summary>
        private static DateTime GetNextResetDate(DateTime date, TzDataTable dtFiscalYear)
        {
            foreach (TzDataRow fyDr in dtFiscalYear.Rows)
            {
                if (date < fyDr[TzFiscalYearFilter.EndDate].DateValue)
                    return fyDr[TzFiscalYearFilter.EndDate].DateValue;
            }
            return date;
        }

        /// <summary>
        /// Fetches one transaction through the out overload and publishes the result into
        /// TZ_CI.ds_out. On error, nothing is added.
        /// </summary>
        internal static TzCommandError GetTransactionData(TzNetClient TZ_CI, TzDataRow transaction, DateTime? docDate = null)
        {
            TzCommandError errCode = GetTransactionData(TZ_CI, transaction, out var dtTransaction, out var dtPosting, docDate);

            if (errCode != TzCommandError.clNoError)
                return errCode;

            TZ_CI.ds_out.Tables.Add(dtTransaction);
            // If ds_out already holds a posting table, that table is kept and the new one is not
            // added. GetTransaction later reads whichever table is named Posting.
            if (!TZ_CI.ds_out.Tables.Contains("Posting"))
                TZ_CI.ds_out.Tables.Add(dtPosting);

            return errCode;
        }

        /// <summary>
        /// Collects several transactions into one pair of tables. It stops at the first error and
        /// returns it, and by then allTransaction and allPosting may already hold the earlier
        /// transactions. Both outputs stay null when no transaction yields postings.
        /// </summary>
        internal static TzCommandError GetTransactionData(TzNetClient TZ_CI, IList<TzDataRow> transactions, out DataTable allTransaction, out DataTable allPosting)
        {
            TzCommandError errCode = TzCommandError.clNoError;
            allTransaction = null;
            allPosting = null;

            foreach (var transaction in transactions)
            {
                errCode = GetTransactionData(TZ_CI, transaction, out var dtTransaction, out var dtPosting);
                if (errCode != TzCommandError.clNoError)
                    return errCode;

                // Until the accumulator exists, a transaction without posting rows is dropped
                // entirely, including its transaction row. An unsaved transaction gets an empty
                // posting table, so it never seeds the accumulator. The first transaction with
                // postings has its own tables adopted as the accumulators.
                if (allTransaction == null)
                {
                    // Skip empty postings
                    if (dtPosting != null && dtPosting.Rows.Count > 0)
                    {
                        allTransaction = dtTransaction;
                        allPosting = dtPosting;
                    }
                }
                else
                {
                    // Once the accumulator exists, every transaction's rows are copied in with
                    // ImportRow, including transactions whose posting table is empty.
                    foreach (DataRow r in dtTransaction.Rows)
                    {
                        allTransaction.ImportRow(r);
                    }

                    foreach (DataRow r in dtPosting.Rows)
                    {
                        allPosting.ImportRow(r);
                    }
                }
            }

            return errCode;
        }

        /// <summary>
        /// Builds a one-row transaction table and a posting table for a single transaction. It then
        /// appends three status columns: whether the applicable fiscal year is closed, whether the
        /// client allows booking in closed years, and whether the user may edit fiscal years. A
        /// supplied docDate replaces the document date used for the fiscal-year lookup.
        /// </summary>
        internal static TzCommandError GetTransactionData(TzNetClient TZ_CI, TzDataRow transaction, out DataTable dt_Transaction, out DataTable dt_Posting, DateTime? docDate = null)
        {
            TzCommandError errCode;
            TzTransactionType transactionType = (TzTransactionType)transaction[TzTransactionFilter.TransactionTypeFID].IntValue;
            TzTransactionEditorType trEditorType = (TzTransactionEditorType)transaction[TzTransactionFrnFilter.TransactionEditorTypeFID].IntValue;
            // One TzDBManager is reused for every query below. Each query sets Table and the
            // select filters again before adding its criteria.
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.FiscalYear);
            bool fApIsClosed = false;
            // Both permissions are read up front because they gate the closed-year check for
            // unsaved transactions and are also reported in the output row.
            bool isAllowBookClosedFY = TZ_CI.ClientRow[TzClientFilter.AllowBookClosedFY].BooleanValue;
            bool hasFYRights = TZ_CI.SAR.Access(TzAccessArea.FISCAL_YEAR, TzAccessMethod.amEdit);
            dt_Transaction = new DataTable("Transaction");
            dt_Posting = new DataTable("Posting");

            // An empty Guid marks a transaction that has not been stored yet. Nothing is loaded
            // from the database, and the fiscal year comes from the session rather than from the
            // document date.
            if (transaction.Guid == Guid.Empty)
            {
                dbm.Table = TzTable.FiscalYear;
                dbm.SelFlt = dbm.SelFlt.Empty
                    | TzFiscalYearFilter.IsClosed
                    | TzFiscalYearFilter.StartDate
                    | TzFiscalYearFilter.EndDate;
                dbm.Criteria.Add(TzFiscalYearFilter.Guid, TzSQLOperator.Equal, TZ_CI.FiscalYearID); // FiscalYearID = FiscalYear Guid

                TzDataTable dtFApClosed = null;
                // The session's fiscal year is expected to exist, because Rows[0] is read below
                // without a count check.
                errCode = dbm.dbSelect(out dtFApClosed);
                if (errCode != TzCommandError.clNoError)
                    return errCode;

                fApIsClosed = dtFApClosed.Rows[0][TzFiscalYearFilter.IsClosed].BooleanValue;
                // A closed year is rejected with clClosedFiscalYear unless the user holds
                // fiscal-year edit rights and the client also allows booking in closed years. Both
                // conditions are required.
                if (fApIsClosed)
                {
                    if (!hasFYRights || !isAllowBookClosedFY)
                        return TzCommandError.clClosedFiscalYear;
                }

                if (!docDate.HasValue)
                {
                    // Kolla så att DocDate inte ligger utanför fiscalyear för klienten
                    docDate = transaction[TzTransactionFilter.DocDate].DateValue;
                    // The document date is clamped to the year's bounds. A date before StartDate
                    // becomes StartDate, a date after EndDate becomes EndDate, and a date inside
                    // the year is kept. A caller-supplied docDate skips this clamping.
                    if (docDate < dtFApClosed.Rows[0][TzFiscalYearFilter.StartDate].DateValue)
                        docDate = dtFApClosed.Rows[0][TzFiscalYearFilter.StartDate].DateValue;
                    else if (docDate > dtFApClosed.Rows[0][TzFiscalYearFilter.EndDate].DateValue)
                        docDate = dtFApClosed.Rows[0][TzFiscalYearFilter.EndDate].DateValue;

                }

                // The schema is built by hand with only the fields a new transaction needs.
                // transactionID is Guid.Empty and docType is an empty string.
                dt_Transaction.Columns.Add("transactionID", typeof(Guid));
                dt_Transaction.Columns.Add("transactionTypeFID", typeof(int));
                dt_Transaction.Columns.Add("transactionEditorTypeFID", typeof(int));
                dt_Transaction.Columns.Add("docType", typeof(string));
                dt_Transaction.Columns.Add("docDate", typeof(DateTime));
                dt_Transaction.Columns.Add("reportFID", typeof(Guid));

                var drT = dt_Transaction.NewRow();
                drT["transactionID"] = Guid.Empty;
                drT["transactionTypeFID"] = transactionType;
                drT["transactionEditorTypeFID"] = trEditorType;
                drT["docType"] = "";
                drT["docDate"] = docDate;
                drT["reportFID"] = transaction[TzTransactionFrnFilter.ReportFID].GuidValue;

                dt_Transaction.Rows.Add(drT);
                // Clone copies only the schema of an exported Posting row, so the posting table
                // has the Posting columns and no rows.
                dt_Posting = (new TzDataRow(TzTable.Posting)).ExportToDataTable().Clone();
            }
            else
            {
                // A stored transaction is looked up by Guid and must belong to the session's
                // client. A transaction of another client yields no row.
                dbm.Table = TzTable.Transaction;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.FrnFlt = dbm.FrnFlt.All;
                dbm.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, transaction.Guid);
                dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

                errCode = dbm.dbSelect(out dt_Transaction);
                if (errCode != TzCommandError.clNoError)
                    return errCode;

                if (dt_Transaction.Rows.Count == 0)
                {
                    // A missing row is an error for every type except CashRegister, whose
                    // transaction is taken from the caller's row through ExportToDataRow. That
                    // path skips the fiscal-year and posting queries, so isClosedFY ends false and
                    // dt_Posting stays the empty table created above.
                    if (transactionType != TzTransactionType.CashRegister)
                        return TzCommandError.clUnknownTransaction;

                    transaction.ExportToDataRow(dt_Transaction);
                }
                else
                {
                    // Without a caller date, the stored document date is used, with DateTime.Today
                    // passed to GetSafeValue as the fallback.
                    if (!docDate.HasValue)
                        docDate = dt_Transaction.Rows[0].GetSafeValue(TzTransactionFilter.DocDate, DateTime.Today);

                    dbm.Table = TzTable.FiscalYear;
                    dbm.SelFlt = dbm.SelFlt.Empty
                        | TzFiscalYearFilter.IsClosed
                        | TzFiscalYearFilter.StartDate
                        | TzFiscalYearFilter.EndDate;
                    // Finds the client's fiscal year whose StartDate and EndDate enclose docDate,
                    // inclusive at both ends.
                    dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                    dbm.Criteria.Add(TzFiscalYearFilter.StartDate, TzSQLOperator.LesserEqual, docDate);
                    dbm.Criteria.Add(TzFiscalYearFilter.EndDate, TzSQLOperator.GreaterEqual, docDate);

                    TzDataTable dtFApClosed = null;
                    errCode = dbm.dbSelect(out dtFApClosed);
                    if (errCode != TzCommandError.clNoError)
                        return errCode;

                    // Only exactly one matching year sets the flag; with none or several,
                    // isClosedFY stays false. This path reports the closed state but does not
                    // return clClosedFiscalYear.
                    if (dtFApClosed.Rows.Count == 1)
                        fApIsClosed = dtFApClosed.Rows[0][TzFiscalYearFilter.IsClosed].BooleanValue;

                    // The editor type is copied from the caller's row into a new column. The table
                    // is renamed Transaction so the output name matches the unsaved case.
                    dt_Transaction.Columns.Add("transactionEditorTypeFID", typeof(int));
                    dt_Transaction.Rows[0]["transactionEditorTypeFID"] = trEditorType;
                    dt_Transaction.TableName = "Transaction";

                    // Posting
                    dbm.Table = TzTable.Posting;
                    dbm.SelFlt = dbm.SelFlt.All;
                    // Of the foreign fields, only the listed reference, message, expense-group and
                    // posting-type fields are joined in.
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.EIUcfoTaxPostingReferenceFID | TzPostingFrnFilter.EuLawPostingMessage2FID | TzPostingFrnFilter.EIUomPostingReferenceFID | TzPostingFrnFilter.ExpenseGroupCode | TzPostingFrnFilter.ExpenseGroupName
                        | TzPostingFrnFilter.ExpenseGroupCode2 | TzPostingFrnFilter.EuLawPostingMessage1FID | TzPostingFrnFilter.PostingType | TzPostingFrnFilter.PostingTypeCode
                        | TzPostingFrnFilter.PostingTypeName | TzPostingFrnFilter.PostingTypePostingDate | TzPostingFrnFilter.PostingTypeDate;
                    dbm.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.Equal, transaction.Guid);
                    // Postings come back in OrderNr order. A stored transaction without postings
                    // fails with clMissingPostings.
                    dbm.Order.Add(TzPostingFilter.OrderNr);

                    errCode = dbm.dbSelect(out dt_Posting);
                    if (errCode != TzCommandError.clNoError)
                        return errCode;

                    if (dt_Posting.Rows.Count == 0)
                        return TzCommandError.clMissingPostings;

                }
            }

            // The three status columns are added on every path that reaches this point and are
            // written into the first transaction row.
            dt_Transaction.Columns.Add("isClosedFY", typeof(bool));
            dt_Transaction.Rows[0]["isClosedFY"] = fApIsClosed;
            dt_Transaction.Columns.Add("allowBookClosedFY", typeof(bool));
            dt_Transaction.Rows[0]["allowBookClosedFY"] = isAllowBookClosedFY;
            dt_Transaction.Columns.Add("hasFYRights", typeof(bool));
            dt_Transaction.Rows[0]["hasFYRights"] = hasFYRights;

            return errCode;
        }

        /// <summary>
        /// Picks the VAT period in effect on docDate. Periods are sorted newest start first, so the
        /// first one starting on or before docDate is the latest such period. With periods starting
        /// in January, April and July, a document dated in May gets the April period.
        /// </summary>
        internal static TzCommandError GetVatPeriodByDate(TzNetClient TZ_CI, DateTime docDate, out int vatPeriodID)
        {
            vatPeriodID = -1;
            TzDBManager dbm = new TzDBManager(TZ_CI, false, null)
            {
                Table = TzTable.VatPeriod
            };
			dbm.SelFlt = dbm.SelFlt.Empty | TzVATPeriodFilter.Guid | TzVATPeriodFilter.StartDate;
			dbm.Criteria.Add(TzVATPeriodFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
			dbm.Order.Add(TzVATPeriodFilter.StartDate, SortOrder.Descending);

            var errCode = dbm.dbSelect(out TzDataTable dtVats);

            if (errCode != TzCommandError.clNoError)
                return errCode;

            // If docDate precedes every period, LastOrDefault returns the earliest one. If the
            // client has no periods, the session's VatPeriodID is used. vatPeriodID stays -1 only
            // when the query fails.
            var period = dtVats.Rows.Where(v => v[TzVATPeriodFilter.StartDate].DateValue <= docDate).FirstOrDefault() ?? dtVats.Rows.LastOrDefault();

            vatPeriodID = period?.ID ?? TZ_CI.VatPeriodID;

            return errCode;
        }

        /// <summary>
        /// Loads a transaction into ds_out and then adds related tables: VAT data through
        /// GetTransactionTables, payment data for bank payments, and transaction links for
        /// external, bank-receipt and cash-register transactions. Any error stops the chain and is
        /// returned, and tables already added stay in ds_out.
        /// </summary>
        internal static TzCommandError GetTransaction(TzNetClient TZ_CI, TzDataRow transaction, int vatPeriodID = -1, DateTime? docDate = null)
        {
            TzCommandError errCode = GetTransactionData(TZ_CI, transaction, docDate);
            if (errCode != TzCommandError.clNoError)
                return errCode;

            // This is whichever Posting table ds_out holds, which is an earlier one if a previous
            // call had already added it.
            var dt_Posting = TZ_CI.ds_out.Tables["Posting"];
            TzTransactionType transactionType = (TzTransactionType)transaction[TzTransactionFilter.TransactionTypeFID].IntValue;
            TzTransactionEditorType trEditorType = (TzTransactionEditorType)transaction[TzTransactionFrnFilter.TransactionEditorTypeFID].IntValue;

            // vatPeriodID is passed through unchanged, so the default -1 reaches
            // GetTransactionTables when the caller gives none.
            errCode = GetTransactionTables(TZ_CI, dt_Posting, transactionType, vatPeriodID);
            if (errCode != TzCommandError.clNoError)
                return errCode;

            // Cash-register transactions skip the access checks and bank payments delegate to
            // OnPayment.Get. All other types need read access to the TRANSACTION area, whether or
            // not the editor is Voucher.
            if (transactionType != TzTransactionType.CashRegister)
            {
                if (transactionType == TzTransactionType.BankPayment)
                {
                    errCode = OnPayment.Get(TZ_CI, transaction);
                    if (errCode != TzCommandError.clNoError)
                        return errCode;
                }
                else
                {
                    // Kolla så att vi har access till Booking och tillhörande Booking typer
                    if (trEditorType == TzTransactionEditorType.Voucher)
                    {
                        if (!TZ_CI.Access(TzAccessArea.TRANSACTION, TzAccessMethod.amRead))
                            return TzCommandError.clNoAccessToTransactionType;
                    }
                    else if (!TZ_CI.Access(TzAccessArea.TRANSACTION, TzAccessMethod.amRead)) // Booking och andra transaktioner
                        return TzCommandError.clNoAccessToTransactionType;
                }
            }

            if (transactionType == TzTransactionType.External || transactionType == TzTransactionType.BankReceipt || transactionType == TzTransactionType.CashRegister)
            {
                DataTable dtTransactionLink = null;
                errCode = FindTransactionLinkTable(TZ_CI, transaction.Guid, ref dtTransactionLink);
                if (errCode != TzCommandError.clNoError)
                    return errCode;

                // The link table is added only when it has rows.
                if (dtTransactionLink.Rows.Count > 0)
                    TZ_CI.ds_out.Tables.Add(dtTransactionLink);
            }

            return errCode;
        }

        /// <summary>
        /// Returns the ledger of one account for the session's fiscal year. The output is an echo
        /// of the Search input, then the postings newest first with debit and credit split out,
        /// each row carrying the balance after that posting, and finally an opening-balance row.
        /// </summary>
        internal static TzCommandError GetAccountPostings(TzNetClient TZ_CI)
        {
            TzCommandError errCode = TzCommandError.clNoError;

            // The Search table must hold one row with an Int32 accountID. topValue is optional and
            // stays 0 when its check fails.
            errCode = CheckOnInputValues(TZ_CI.ds_in, "Search", 1, new object[] { "accountID", "System.Int32" });
            if (errCode != TzCommandError.clNoError)
                return errCode;

            var dtSearch = TZ_CI.ds_in.Tables["Search"];
            TZ_CI.AddOutTable(dtSearch.Copy());

            int accountID = Convert.ToInt32(dtSearch.Rows[0]["accountID"]);

            int topValue = 0;
            if (CheckOnOptionalInputValues(TZ_CI.ds_in, "Search", 1, new object[] { "topValue", "System.Int32" }) == TzCommandError.clNoError)
            {
                topValue = Convert.ToInt32(dtSearch.Rows[0]["topValue"]);
            }

            TzDBManager dbm = new TzDBManager(TZ_CI, false);
            // balanceCF is the localized text shown on the opening-balance row.
            string balanceCF = TZ_CI.LocalizeString(balanceCFstringID);
            TZ_CI.LocalizeString(postingsStringID);
            TzDataTable dtAccount = null;

            dbm.Table = TzTable.Account;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.Guid | TzAccountFilter.Code | TzAccountFilter.Name | TzAccountFilter.Balance | TzAccountFilter.BalanceFC | TzAccountFilter.AccountTypeFID;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.StartingBalance | TzAccountFrnFilter.StartingBalanceFC | TzAccountFrnFilter.CurrencyCode | TzAccountFrnFilter.CurrencyUnit | TzAccountFrnFilter.CurrencyFID | TzAccountFrnFilter.IsVATCode | TzAccountFrnFilter.CFAccount;
            dbm.Criteria.Add(TzAccountFilter.Guid, TzSQLOperator.Equal, accountID);
            dbm.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbm.SetParam(TzFieldParam.FiscalYearFID, TZ_CI.FiscalYearID);

            errCode = dbm.dbSelect(out dtAccount);
            if (errCode != TzCommandError.clNoError)
                return errCode;
            // An account not found for this client gives clUnknownAccount. A CF account also
            // requires read access to the ACCOUNT area.
            if (dtAccount.Rows.Count == 0)
                return TzCommandError.clUnknownAccount;
            // just in case
            if (dtAccount.Rows[0][TzAccountFrnFilter.CFAccount].BooleanValue && !TZ_CI.Access(TzAccessArea.ACCOUNT, TzAccessMethod.amRead))
                return TzCommandError.clNoAccessToTransactionType;

            DataTable dtDefLocalCurr = null;
            dbm.Table = TzTable.ClientCfgView;
            dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.DefCurrencyFID;
            dbm.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            errCode = dbm.dbSelect(out dtDefLocalCurr);
            if (errCode != TzCommandError.clNoError)
                return errCode;

            // The client's default currency is read from the first configuration row. Rows whose
            // account currency equals it are flagged isKCAccount.
            int defCurrencyFID = (int)dtDefLocalCurr.Rows[0]["defCurrencyFID"];

            DateTime dateFrom = DateTime.Now;
            DateTime dateEnd = DateTime.Now;
            // GetDates fills the period bounds, and dateFrom becomes the document date of the
            // opening-balance row.
            errCode = GetDates(TZ_CI, ref dateFrom, ref dateEnd);
            if (errCode != TzCommandError.clNoError)
                return errCode;

            DataTable dtT = null;
            // topValue is handed to PrepareDBM, which prepares dbm for the posting query that
            // follows.
            PrepareDBM(ref dbm, topValue);

            _ = TzFilter.EmptyFilter | dbm.SelFlt | dbm.FrnFlt;
            // The filter reads (debit OR credit OR VAT account equals accountID) AND fiscal year
            // is the session's, plus TransactionIncludedInVat true and TransactionIsBooking false.
            // A VAT-acquisition account is matched only through one of these three fields.
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzPostingFilter.DebitAccountFID, TzSQLOperator.Equal, accountID);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbm.Criteria.Add(TzPostingFilter.CreditAccountFID, TzSQLOperator.Equal, accountID);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbm.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.Equal, accountID);
            dbm.Criteria.EndGroup();
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.And);
            dbm.Criteria.Add(TzPostingFrnFilter.TransactionFiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
            // Sorts newest first by posting date, then by document number. The backward balance
            // walk below depends on this order.
            dbm.Order.Add(TzPostingFrnFilter.PostingDate, SortOrder.Descending);
            dbm.Order.Add(TzPostingFrnFilter.TransactionDocNr, SortOrder.Descending);
            dbm.Criteria.Add(TzPostingFrnFilter.TransactionIncludedInVat, TzSQLOperator.Equal, true);
            dbm.Criteria.Add(TzPostingFrnFilter.TransactionIsBooking, TzSQLOperator.Equal, false);

            errCode = dbm.dbSelect(out dtT);
            if (errCode != TzCommandError.clNoError)
                return errCode;

            // These columns are computed below. accountCode is added only if the query did not
            // already return one.
            dtT.Columns.Add("balance", typeof(Decimal));
            dtT.Columns.Add("balanceFC", typeof(Decimal));

            if (!dtT.Columns.Contains("accountCode"))
                dtT.Columns.Add("accountCode", typeof(string));

            dtT.Columns.Add("accountName", typeof(string));
            dtT.Columns.Add("isKCAccount", typeof(Boolean));
            dtT.Columns.Add("isCFPosting", typeof(Boolean));
            dtT.Columns.Add("debitAmount", typeof(decimal));
            dtT.Columns.Add("creditAmount", typeof(decimal));
            dtT.Columns.Add("debitFcAmount", typeof(decimal));
            dtT.Columns.Add("creditFcAmount", typeof(decimal));

            TzDataRow drAccount = dtAccount.Rows[0];
            TzAccountTypeEnum accType = (TzAccountTypeEnum)drAccount["accTypeFID"].IntValue;
            string accCode = drAccount["code"].StringValue;
            string accName = drAccount["name"].StringValue;
            string accCurrCode = drAccount["currencyCode"].StringValue;
            int accId = drAccount["accountID"].IntValue;
            int accCurrency = drAccount["currencyFID"].IntValue;

            // Hämta startsaldot
            decimal dec_Balance = 0;
            decimal dec_BalanceFC = 0;
            DataTable dtBalancePrev = null;
            TzDataRow drBalancePrev = null;
            // Only asset and liability accounts get an opening balance; every other type opens at
            // zero.
            if (accType == TzAccountTypeEnum.Asset || accType == TzAccountTypeEnum.Liability)
            {
                // When the session has a distinct previous fiscal year, the opening comes from
                // that year's period postings. Otherwise it is the account's stored starting
                // balance.
                if (TZ_CI.FiscalYearID != TZ_CI.PreviousFiscalYearID)
                {
                    dbm.Table = TzTable.PeriodPosting;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzBalanceFilter.StartingBalance | TzBalanceFilter.StartingBalanceFC | TzBalanceFilter.AmountDebit | TzBalanceFilter.AmountCredit;
                    dbm.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.Equal, accId);
                    dbm.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.PreviousFiscalYearID);

                    errCode = dbm.dbSelect(out dtBalancePrev);
                    if (errCode != TzCommandError.clNoError)
                        return errCode;
                    // An account with no period-posting row for the previous year opens at its
                    // stored starting balance.
                    if (dtBalancePrev.Rows.Count == 0)
                    {
                        dec_Balance = drAccount["startingBalance"].DecimalValue;
                        dec_BalanceFC = drAccount["startingBalanceFC"].DecimalValue;
                    }
                    else if (accType == TzAccountTypeEnum.Asset)
                    {
                        drBalancePrev = new TzDataRow(dtBalancePrev.Rows[0]);
                        // The opening balance is the account's starting balance plus the previous
                        // year's movements, with the sign set by the account side. For an asset with
                        // start 1000, debits 300 and credits 100, it opens at 1200.
                        dec_Balance = drAccount["startingBalance"].DecimalValue + drBalancePrev["amountDebit"].DecimalValue - drBalancePrev["amountCredit"].DecimalValue;
                        dec_BalanceFC = drAccount["startingBalanceFC"].DecimalValue + drBalancePrev["amountDebitFC"].DecimalValue - drBalancePrev["amountCreditFC"].DecimalValue;
                    }
                    else
                    {
                        drBalancePrev = new TzDataRow(dtBalancePrev.Rows[0]);
                        // For a liability, the previous year's movements count as credit minus
                        // debit, and the current year's result carried forward is added on top. A
                        // start of 500, previous credits of 200, debits of 50 and a result CF
                        // credit of 100 give an opening of 750.
                        dec_Balance = drAccount["startingBalance"].DecimalValue + drBalancePrev["amountCredit"].DecimalValue - drBalancePrev["amountDebit"].DecimalValue;
                        dec_BalanceFC = drAccount["startingBalanceFC"].DecimalValue + drBalancePrev["amountCreditFC"].DecimalValue - drBalancePrev["amountDebitFC"].DecimalValue;

                        dbm.Table = TzTable.PeriodPosting;
                        dbm.SelFlt = dbm.SelFlt.Empty | TzBalanceFilter.ResultCFCreditAmount | TzBalanceFilter.ResultCFDebitAmount;
                        dbm.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.Equal, accId);
                        dbm.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
                        errCode = dbm.dbSelect(out dtBalancePrev);
                        if (errCode != TzCommandError.clNoError)
                            return errCode;
                        // A current-year period-posting row is required here, because Rows[0] is
                        // read directly.
                        drBalancePrev = new TzDataRow(dtBalancePrev.Rows[0]);
                        dec_Balance = dec_Balance + drBalancePrev["resultCFCreditAmount"].DecimalValue - drBalancePrev["resultCFDebitAmount"].DecimalValue;
                        dec_BalanceFC = dec_BalanceFC + drBalancePrev["resultCFCreditAmount"].DecimalValue - drBalancePrev["resultCFDebitAmount"].DecimalValue;
                    }
                }
                else
                {
                    // Without a distinct previous year, both balances are the stored starting
                    // balances.
                    dec_Balance = drAccount["startingBalance"].DecimalValue;
                    dec_BalanceFC = drAccount["startingBalanceFC"].DecimalValue;
                }
            }

            // The opening-balance row is built now but added after the loop, so it ends up last,
            // below the oldest posting. It mirrors FillBalanceCFRow except that accountName2 is
            // not set.
            DataRow drR = dtT.NewRow();
            drR["transactionFID"] = Guid.Empty;
            drR["balance"] = dec_Balance;
            drR["balanceFC"] = dec_BalanceFC;
            drR["currencyFID"] = accCurrency;
            drR["text"] = balanceCF;
            drR["docDate"] = dateFrom;
            drR["accountFID"] = accId;
            drR["accountCode"] = accCode;
            drR["accountName"] = accName;
            drR["currencyCode"] = accCurrCode;
            drR["isInvisible"] = false;
            drR["isKCAccount"] = defCurrencyFID == accCurrency;
            drR["isCFPosting"] = true;
            var currUnit = System.Decimal.One;
            var exchRate = TzFormat.CalcRate(dec_Balance, dec_BalanceFC, drAccount["currencyUnit"].DecimalValue, ref currUnit);
            drR["exchangeRate"] = exchRate;
            drR["modifyDate"] = DateTime.MinValue;

            // The walk starts from the account's current balance and moves backward. Each row
            // shows the balance after its posting, and then that posting's effect is removed. For
            // an asset at 1000 whose newest posting is a 200 debit, that row shows 1000 and the
            // next older row shows 800.
            dec_Balance = drAccount["balance"].DecimalValue;
            dec_BalanceFC = drAccount["balanceFC"].DecimalValue;

            for (int i = 0; i < dtT.Rows.Count; i++)
            {
                var PostingRow = dtT.Rows[i];
                // The direct casts require these columns to be non-null in every row.
                int vatAccountFID = (int)PostingRow["vatAccountFID"];
                int vatAcquisitionAccountFID = (int)PostingRow["vatAcquisitionAccountFID"];
                Decimal amount = (Decimal)PostingRow["amount"];
                Decimal amountFC = (Decimal)PostingRow["fcAmount"];
                bool IsDebit = (bool)PostingRow["isDebit"];

                // When the account is the posting's VAT or VAT-acquisition account, the row uses
                // the VAT amounts instead of the posting amounts. For the acquisition account, the
                // debit/credit side is reversed.
                if (vatAccountFID == accountID || vatAcquisitionAccountFID == accountID)
                {
                    amount = (Decimal)PostingRow["vatAmount"];
                    amountFC = (Decimal)PostingRow["vatFcAmount"];

                    if (vatAcquisitionAccountFID != -1 && vatAcquisitionAccountFID == accountID) //Inköpsmoms - Invertera 
                        IsDebit = !IsDebit;
                }

                // Rows with no local or foreign amount are dropped. The i-- keeps the index on the
                // row that moved into this slot.
                if (amount == 0 && amountFC == 0)
                    dtT.Rows.RemoveAt(i--);
                else
                {
                    if (IsDebit)
                    {
                        PostingRow["creditAmount"] = 0;
                        PostingRow["creditFcAmount"] = 0;
                        PostingRow["debitAmount"] = amount;
                        PostingRow["debitFcAmount"] = amountFC;
                    }
                    else
                    {
                        PostingRow["creditAmount"] = amount;
                        PostingRow["creditFcAmount"] = amountFC;
                        PostingRow["debitAmount"] = 0;
                        PostingRow["debitFcAmount"] = 0;
                    }

                    PostingRow["isKCAccount"] = (defCurrencyFID == accCurrency);
                    PostingRow["isCFPosting"] = false;

                    PostingRow["accountCode"] = accCode;
                    PostingRow["accountName"] = accName;
                    PostingRow["currencyCode"] = accCurrCode;
                    PostingRow["currencyFID"] = accCurrency;

                    PostingRow["balance"] = dec_Balance;
                    PostingRow["balanceFC"] = dec_BalanceFC;

                    // SystemVAT postings show the running balance but do not change it for the
                    // older rows.
                    if ((int)PostingRow["postingTypeFID"] != (int)TzPostingType.SystemVAT)
                    {
                        // Liability and income accounts rise by credit minus debit, so undoing a
                        // posting subtracts that difference. Other types subtract debit minus
                        // credit.
                        if (accType == TzAccountTypeEnum.Liability || accType == TzAccountTypeEnum.Income)
                        {
                            dec_Balance = dec_Balance - ((Decimal)PostingRow["creditAmount"] - (Decimal)PostingRow["debitAmount"]);
                            dec_BalanceFC = dec_BalanceFC - ((Decimal)PostingRow["creditFcAmount"] - (Decimal)PostingRow["debitFcAmount"]);
                        }
                        else
                        {
                            dec_Balance = dec_Balance - ((Decimal)PostingRow["debitAmount"] - (Decimal)PostingRow["creditAmount"]);
                            dec_BalanceFC = dec_BalanceFC - ((Decimal)PostingRow["debitFcAmount"] - (Decimal)PostingRow["creditFcAmount"]);
                        }
                    }
                }
            }

            // Appended last, the opening row follows the oldest posting in the newest-first order.
            dtT.Rows.Add(drR);

            TZ_CI.AddOutTable(dtT);

            return TzCommandError.clNoError;
        }
    }
}
