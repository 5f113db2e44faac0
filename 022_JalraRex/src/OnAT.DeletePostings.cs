/*
 * Reverses or removes the postings of one transaction and keeps the derived totals in step.
 * DeletePostingsByTransactionGuid loads the transaction's postings and finds the fiscal year for
 * the document date. Confirmed postings have their account balances, result balances and posting
 * counts updated unless the delete is physical. For postings drawn from another document, the
 * invoice balances of that document are reduced. Every path then queues outbox notifications. The
 * GetAccountTable overloads all narrow to one select on the account catalogue; GetCurrencyRate
 * builds a sorted rate history per currency; CheckAccountBalance blanks balances the caller may
 * not see.
 */
using System;
using System.Data;
using System.Linq;

using JalraRex.SqlQueries;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Опрерации с таблицей OnAT. <br/>
    /// Операции с банковска сметка
    /// </summary>
    internal partial class OnAT : SQLTransaction
    {
        /// <summary>
        /// Премахва записите от таблица Posting по зададен TransactionFID
        /// </summary>
        internal static TzCommandError DeletePostingsByTransactionGuid(
            TzNetClient TZ_CI, Guid clientGuid, int intClientID, Guid guidTransactionID, DateTime dateDocDate, bool boolIsConfirmed, int fiscalYearFID, TzTransactionType transactionType, bool deletePhisically
        )
        {
            TzCommandError error = TzCommandError.GeneralError;
            DataTable dt_Postings = null;

            // One TzDBManager is reused for every query and update below: each step resets Table,
            // filters and criteria before its own select, update or delete.
            TzDBManager DB = new TzDBManager(TZ_CI);
            DB.Table = TzTable.Posting;
            DB.SelFlt = DB.SelFlt.All;
            DB.FrnFlt = DB.FrnFlt.Empty;
            // Both filters must match, so postings of the same transaction GUID under another
            // client are never touched.
            DB.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);
            DB.Criteria.Add(TzPostingFrnFilter.ClientFID, TzSQLOperator.Equal, intClientID, true);
            // Any non-None error from a step is returned at once, and all later steps are skipped.
            error = DB.dbSelect(out dt_Postings);
            if (error != TzCommandError.None) return error;

            // Picks the fiscal years of this client that end on or after the document date. They
            // are sorted by start date, so the first row is the earliest such year, normally the
            // one that contains the document date.
            DB.Table = TzTable.FiscalYear;
            DB.SelFlt = DB.SelFlt.Empty | TzFiscalYearFilter.FiscalYearID;
            DB.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, intClientID, true);
            DB.Criteria.Add(TzFiscalYearFilter.EndDate, TzSQLOperator.GreaterOrEqual, dateDocDate, true);
            DB.Order.Add(TzFiscalYearFilter.StartDate, SortOrder.Ascending);

            System.Data.DataTable dt_CurrFiscalYear = null;
            error = DB.dbSelect(out dt_CurrFiscalYear);
            if (error != TzCommandError.None) return error;
            // Rows[0] assumes at least one fiscal year ends on or after dateDocDate.
            int currFiscalYearFID = Convert.ToInt32(dt_CurrFiscalYear.Rows[0]["fiscalYearID"]);
            // The whole result set is kept as one string from TableRowsToList. Ordinary accounts
            // use it for their balance updates, while out-of-balance accounts get only
            // currFiscalYearFID.
            string str_currFiscalYearFID = TableRowsToList(dt_CurrFiscalYear, "fiscalYearID");

            DataTable dtAccount = null;
            // Balance tables change only for confirmed postings and only on a logical delete;
            // unconfirmed or physically deleted postings skip this block.
            if (boolIsConfirmed && !deletePhisically)
            {

                Boolean boolIsDebit = false;
                Decimal decAmount = Decimal.Zero;
                Decimal decFCAmount = Decimal.Zero;
                String currFiscalYearCurrBalanceFIDs = string.Empty;

                // първо актуализира таблиците с баланси
                foreach (DataRow row in dt_Postings.Rows)
                {
                    // Postings of draft-invoice type carry no balance effect here and are passed
                    // over.
                    if ((Int32) row["postingTypeFID"] == (Int32) TzTransactionTypeEnum.DraftInvoice) continue;
                    // за основната сметка, от дефолтното счетоводно правило
                    Int32 intAccountFID = (Int32) row["accountFID"];
                    Int32 intVATFID = (Int32) row["vatFID"];
                    decAmount = (Decimal) row["amount"];
                    decFCAmount = (Decimal)row["fcAmount"];
                    boolIsDebit = (Boolean) row["isDebit"];

                    // The account type decides two things: which fiscal-year set the balance is
                    // written to, and whether ResultBalance is touched as well.
                    DB.Table = TzTable.Account;
                    DB.SelFlt = DB.SelFlt.Empty | TzAccountFilter.AccTypeFID;
                    DB.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.Equal, intAccountFID, true);
                    error = DB.dbSelect(out dtAccount);
                    if (error != TzCommandError.None) return error;
                    // An account ID that resolves to zero or to several rows ends the method with
                    // GeneralError.
                    if (dtAccount == null || dtAccount.Rows.Count != 1) return TzCommandError.GeneralError;
                    // 23.10.2017
                    // обработване на балансовите сметки от тип 
                    //     TzAccountTypeEnum.OutOfBalanceIncome = 3, TzAccountTypeEnum.OutOfBalanceExpense = 4, ако бъде намерена такава в проводките
                    TzAccountTypeEnum enumAccountType = (TzAccountTypeEnum)(Int32)dtAccount.Rows[0]["accTypeFID"];
                    // Out-of-balance income and expense accounts are updated only in the single
                    // current fiscal year. Every other type is updated with the full string from
                    // TableRowsToList.
                    if (enumAccountType == TzAccountTypeEnum.OutOfBalanceIncome || enumAccountType == TzAccountTypeEnum.OutOfBalanceExpense)
                        currFiscalYearCurrBalanceFIDs = currFiscalYearFID.ToString();
                    else
                        currFiscalYearCurrBalanceFIDs = str_currFiscalYearFID;

                    // актуализира Balance
                    error = Balance.dbUpdateBalance(
                        TZ_CI, currFiscalYearCurrBalanceFIDs, intAccountFID,
                        decAmount, decFCAmount, boolIsDebit, false
                    );
                    // For Income and Expense accounts, the posting amount goes to the first amount
                    // argument of dbUpdateResultBalance when it is a debit, and to the second when
                    // it is a credit. For example, a debit of 50 gives (50, 0) and a credit of 50
                    // gives (0, 50).
                    if (error != TzCommandError.None) return error;

                    // актуализира ResultBalance
                    if (enumAccountType == TzAccountTypeEnum.Income || enumAccountType == TzAccountTypeEnum.Expense)
                    {
                        // Счетоводен извод за отчитане на приходите и разходите за периода 
                        // OBLIGATION /ЗАДЪЛЖЕНИЯ/
                        ResultBalance.dbUpdateResultBalance(DB,
                            boolIsDebit ? decAmount : Decimal.Zero,
                            !boolIsDebit ? decAmount : Decimal.Zero, 
                            currFiscalYearFID, false,false);
                    }

                    // актуализира NumberOfPostings
                    error = Balance.dbUpdateNumberOfPostings(TZ_CI, currFiscalYearCurrBalanceFIDs, intAccountFID, boolIsDebit, false);
                    if (error != TzCommandError.None) return error;


                    // The VAT account is handled like the main account, but with vatAmount and
                    // vatFcAmount. It is skipped when no VAT rate or VAT account is set (NO_INFO),
                    // or when it is the main account itself, so the same account is never counted
                    // twice.
                    Int32 intVATAccountFID = (Int32)row["vatAccountFID"];
                    if (intVATFID != TzConstants.NO_INFO && intVATAccountFID != TzConstants.NO_INFO && intAccountFID != intVATAccountFID)
                    {
                        Decimal decVATAmount = (Decimal)row["vatAmount"];
                        Decimal decVATFCAmount = (Decimal)row["vatFcAmount"];

                        DB.Table = TzTable.Account;
                        DB.SelFlt = DB.SelFlt.Empty | TzAccountFilter.AccTypeFID;
                        DB.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.Equal, intVATAccountFID, true);
                        error = DB.dbSelect(out dtAccount);
                        if (error != TzCommandError.None) return error;
                        if (dtAccount == null || dtAccount.Rows.Count != 1) return TzCommandError.GeneralError;
                        // 23.10.2017
                        enumAccountType = (TzAccountTypeEnum)(Int32)dtAccount.Rows[0]["accTypeFID"];
                        if (enumAccountType == TzAccountTypeEnum.OutOfBalanceIncome || enumAccountType == TzAccountTypeEnum.OutOfBalanceExpense)
                            currFiscalYearCurrBalanceFIDs = currFiscalYearFID.ToString();
                        else
                            currFiscalYearCurrBalanceFIDs = str_currFiscalYearFID;

                        // актуализира Balance
                        error = Balance.dbUpdateBalance(
                            TZ_CI, currFiscalYearCurrBalanceFIDs, intVATAccountFID,
                            decVATAmount, decVATFCAmount, boolIsDebit, false
                        );
                        if (error != TzCommandError.None) return error;
                        // актуализира ResultBalance
                        if (enumAccountType == TzAccountTypeEnum.Income || enumAccountType == TzAccountTypeEnum.Expense)
                        {
                            // Счетоводен извод за отчитане на приходите и разходите за периода 
                            // OBLIGATION /ЗАДЪЛЖЕНИЯ/
                            ResultBalance.dbUpdateResultBalance(DB,
                                boolIsDebit ? decVATAmount : Decimal.Zero,
                                !boolIsDebit ? decVATAmount : Decimal.Zero,
                                currFiscalYearFID, false, false);
                        }

                        // актуализира NumberOfPostings
                        error = Balance.dbUpdateNumberOfPostings(TZ_CI, currFiscalYearCurrBalanceFIDs, intVATAccountFID, boolIsDebit, false);
                        if (error != TzCommandError.None) return error;
                    }
                    // Acquisition VAT follows the same three updates, with the opposite side of
                    // the posting. Balance, posting count and result balance all get !boolIsDebit,
                    // so a debit posting moves this account as a credit and the result-balance
                    // amount swaps arguments.
                    Int32 intVATAcquisitionAccountFID = (Int32)row["vatAcquisitionAccountFID"];
                    if (intVATFID != TzConstants.NO_INFO && intVATAcquisitionAccountFID != TzConstants.NO_INFO && intAccountFID != intVATAcquisitionAccountFID)
                    {
                        Decimal decVATAmount = (Decimal)row["vatAmount"];
                        Decimal decVATFCAmount = (Decimal)row["vatFcAmount"];

                        // инвертира дебита
                        DB.Table = TzTable.Account;
                        DB.SelFlt = DB.SelFlt.Empty | TzAccountFilter.AccTypeFID;
                        DB.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.Equal, intVATAcquisitionAccountFID, true);
                        error = DB.dbSelect(out dtAccount);
                        if (error != TzCommandError.None) return error;
                        if (dtAccount == null || dtAccount.Rows.Count != 1) return TzCommandError.GeneralError;
                        // 23.10.2017
                        enumAccountType = (TzAccountTypeEnum)(Int32)dtAccount.Rows[0]["accTypeFID"];
                        if (enumAccountType == TzAccountTypeEnum.OutOfBalanceIncome || enumAccountType == TzAccountTypeEnum.OutOfBalanceExpense)
                            currFiscalYearCurrBalanceFIDs = currFiscalYearFID.ToString();
                        else
                            currFiscalYearCurrBalanceFIDs = str_currFiscalYearFID;

                        // актуализира Balance
                        error = Balance.dbUpdateBalance(
                            TZ_CI, currFiscalYearCurrBalanceFIDs, intVATAcquisitionAccountFID,
                            decVATAmount, decVATFCAmount, !boolIsDebit, false
                        );
                        if (error != TzCommandError.None) return error;
                        // актуализира ResultBalance
                        if (enumAccountType == TzAccountTypeEnum.Income || enumAccountType == TzAccountTypeEnum.Expense)
                        {
                            // Счетоводен извод за отчитане на приходите и разходите за периода 
                            // OBLIGATION /ЗАДЪЛЖЕНИЯ/
                            ResultBalance.dbUpdateResultBalance(DB,
                                !boolIsDebit ? decVATAmount : Decimal.Zero,
                                boolIsDebit ? decVATAmount : Decimal.Zero,
                                currFiscalYearFID, false, false);
                        }
                        // актуализира NumberOfPostings
                        error = Balance.dbUpdateNumberOfPostings(TZ_CI, currFiscalYearCurrBalanceFIDs, intVATAcquisitionAccountFID, !boolIsDebit, false);
                        if (error != TzCommandError.None) return error;
                    }

                }
            }

            // current message invoice balances + guid from report_transaction_unpaid
            if (transactionType != TzTransactionType.DraftInvoice && !deletePhisically)
            {
                // This block runs for every transaction type except DraftInvoice, and only on a
                // logical delete. It reduces the open balance of the document each posting
                // settled.
                foreach (DataRow row in dt_Postings.Rows)
                {
                    TzDataRow TZ_row = new TzDataRow(row);
                    // Only postings that reference another document count. Postings that reference
                    // nothing or their own transaction are skipped, as are provision invoice,
                    // outgoing delivery receipt, imprest sheet and draft invoice types.
                    if (TZ_row[TzPostingFilter.FromTransactionFID].GuidValue == Guid.Empty) continue;
                    if (TZ_row[TzPostingFilter.TransactionFID].GuidValue == TZ_row[TzPostingFilter.FromTransactionFID].GuidValue) continue;
                    if (TZ_row[TzPostingFilter.PostingTypeFID].IntValue == (Int32)TzTransactionTypeEnum.ProvisionInvoice) continue;
                    if (TZ_row[TzPostingFilter.PostingTypeFID].IntValue == (Int32)TzTransactionTypeEnum.OutgoingDeliveryReceipt) continue;
                    if (TZ_row[TzPostingFilter.PostingTypeFID].IntValue == (Int32)TzTransactionTypeEnum.ImprestSheet) continue;
                    if (TZ_row[TzPostingFilter.PostingTypeFID].IntValue == (Int32)TzTransactionTypeEnum.DraftInvoice) continue;

                    TzDataTable dt_InvoiceBalance = null;
                    // The invoice balance is looked up by the source document and the
                    // fiscalYearFID parameter, not the fiscal year derived from dateDocDate. If no
                    // row is found, nothing changes for this posting.
                    DB.Table = TzTable.InvoiceBalance;
                    DB.SelFlt = DB.SelFlt.All;
                    DB.Criteria.Add(TzInvoiceBalanceFilter.DocumentFID, TzSQLOperator.Equal, TZ_row[TzPostingFilter.FromTransactionFID].GuidValue, true);
                    DB.Criteria.Add(TzInvoiceBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, fiscalYearFID, true);
                    error = DB.dbSelect(out dt_InvoiceBalance);
                    if (error != TzCommandError.None) return error;

                    if (dt_InvoiceBalance.Rows.Count > 0)
                    {
                        DB.Table = TzTable.InvoiceBalance;
                        DB.DataRow = dt_InvoiceBalance.Rows[0];

                        // Four pairs of totals exist: reversal-payment-request confirmed (RP/FRP),
                        // reversal unconfirmed (URP/FURP), regular confirmed (InvoiceBalance/FIB)
                        // and regular unconfirmed (UBC/FUBC). Only the pair that matches the
                        // posting's reversal flag and boolIsConfirmed is reduced, by Amount and
                        // CurrencyAmount.
                        if (TZ_row[TzPostingFilter.ReversalPaymentRequest].BooleanValue)
                        {
                            if (boolIsConfirmed)
                            {
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceRP].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceRP].DecimalValue - TZ_row[TzPostingFilter.Amount].DecimalValue;
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFRP].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFRP].DecimalValue -
                                    TZ_row[TzPostingFilter.CurrencyAmount].DecimalValue;
                            }
                            else
                            {
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceURP].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceURP].DecimalValue - 
                                    TZ_row[TzPostingFilter.Amount].DecimalValue;
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFURP].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFURP].DecimalValue - 
                                    TZ_row[TzPostingFilter.CurrencyAmount].DecimalValue;
                            }
                        }
                        else
                        {
                            if (boolIsConfirmed)
                            {
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalance].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalance].DecimalValue -
                                    TZ_row[TzPostingFilter.Amount].DecimalValue;
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFIB].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFIB].DecimalValue -
                                    TZ_row[TzPostingFilter.CurrencyAmount].DecimalValue;
                            }
                            else
                            {
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceUBC].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceUBC].DecimalValue -
                                    TZ_row[TzPostingFilter.Amount].DecimalValue;
                                DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFUBC].Value =
                                    DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFUBC].DecimalValue -
                                    TZ_row[TzPostingFilter.CurrencyAmount].DecimalValue;
                            }
                        }

                        // If all eight totals reach zero, the invoice balance row is deleted. For
                        // example, a confirmed regular posting of 100 against an InvoiceBalance of
                        // 100 whose other totals are already zero leaves nothing open and removes
                        // the row.
                        if
                            (DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalance].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFIB].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceUBC].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFUBC].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceRP].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFRP].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceURP].DecimalValue == Decimal.Zero &&
                             DB.DataRow[TzInvoiceBalanceFilter.InvoiceBalanceFURP].DecimalValue == Decimal.Zero
                        )
                        {

                            // The delete targets only this invoice balance row, by its own GUID.
                            DB.Criteria.Add(TzInvoiceBalanceFilter.InvoiceBalanceFID, TzSQLOperator.Equal, dt_InvoiceBalance.Rows[0].Guid, true);
                            error = DB.dbDelete();
                            if (error != TzCommandError.None) return error;
                        }
                        else
                        {
                            // Принтира код на последен платен документ
                            TzDataTable dt_lastFromPosting = null;
                            // Otherwise the row stays, and LastPaymentFID is recomputed. TopValue
                            // 1 with the descending transaction-date order takes the latest
                            // remaining posting that settles the same document in the same fiscal
                            // year.
                            DB.Table = TzTable.Posting;
                            DB.TopValue = 1;
                            DB.SelFlt = DB.SelFlt.Empty | TzPostingFilter.TransactionFID;

                            DB.Criteria.Add(
                                TzPostingFilter.PostingTypeFID, 
                                TzSQLOperator.NotEqual, 
                                (Int32) TzTransactionTypeEnum.ProvisionInvoice, true
                            );
                            DB.Criteria.Add(
                                TzPostingFilter.PostingTypeFID, 
                                TzSQLOperator.NotEqual, 
                                (Int32) TzTransactionTypeEnum.ImprestSheet, true
                            );
                            DB.Criteria.Add(
                                TzPostingFilter.PostingTypeFID,
                                TzSQLOperator.NotEqual, 
                                (Int32) TzTransactionTypeEnum.OutgoingDeliveryReceipt, true
                            );

                            // The document and fiscal year come from the invoice balance row, so
                            // the search matches exactly the set of postings this balance tracks.
                            DB.Criteria.Add(TzPostingFilter.FromTransactionFID, TzSQLOperator.Equal,
                                dt_InvoiceBalance.Rows[0][TzInvoiceBalanceFilter.DocumentFID].GuidValue, true);
                            DB.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.Equal,
                                dt_InvoiceBalance.Rows[0][TzInvoiceBalanceFilter.FiscalYearFID].IntValue, true);
                            DB.Criteria.Add(TzPostingFilter.FromTransactionFID, TzSQLOperator.NotEqual, TzPostingFilter.TransactionFID, true);
                            // The transaction being deleted is excluded, so its own postings
                            // cannot be picked as the last payment.
                            DB.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.NotEqual, TZ_row[TzPostingFilter.TransactionFID].Value, true);
                            DB.Order.Add(TzPostingFrnFilter.TransactionDate, SortOrder.Descending);
                            error = DB.dbSelect(out dt_lastFromPosting);
                            if (error != TzCommandError.None) return error;

                            DB.Table = TzTable.InvoiceBalance;
                            DB.DataRow = dt_InvoiceBalance.Rows[0];
                            // When no other settling posting is left, LastPaymentFID is set to
                            // Guid.Empty.
                            if (dt_lastFromPosting.Rows.Count > 0)
                            {
                                DB.DataRow[TzInvoiceBalanceFilter.LastPaymentFID].Value = dt_lastFromPosting.Rows[0][TzPostingFilter.TransactionFID].Value;
                            }
                            else
                            {
                                DB.DataRow[TzInvoiceBalanceFilter.LastPaymentFID].Value = Guid.Empty;
                            }
                            //Информацията за InvoiceBalanceFID, DocumentFID и FiscalYearFID не бива да се обновява
                            DB.UpdFlt = DB.UpdFlt.All ^ TzInvoiceBalanceFilter.InvoiceBalanceFID ^ TzInvoiceBalanceFilter.DocumentFID ^ TzInvoiceBalanceFilter.FiscalYearFID;

                            // The update writes every column except the key, document and
                            // fiscal-year columns excluded by UpdFlt, and only to this one row.
                            DB.Criteria.Add(TzInvoiceBalanceFilter.InvoiceBalanceFID, TzSQLOperator.Equal,
                                dt_InvoiceBalance.Rows[0].Guid, true);
                            error = DB.dbUpdate();
                            if (error != TzCommandError.None) return error;
                        }

                        // current message invoice balances + guid from report_transaction_unpaid
                        DB.Table = TzTable.Invoice;
                        // The source document is read again from the Invoice table, only for its
                        // HasReportTransactionUnpaid flag. Rows[0] assumes the document exists
                        // there.
                        DB.SelFlt = DB.SelFlt.Empty | TzInvoiceFilter.InvoiceFID;
                        DB.FrnFlt = DB.FrnFlt.Empty | TzInvoiceFrnFilter.HasReportTransactionUnpaid;
                        DB.Criteria.Add(TzInvoiceFilter.InvoiceFID, TzSQLOperator.Equal, TZ_row[TzPostingFilter.FromTransactionFID].GuidValue, true);
                        error = DB.dbSelect(out TzDataTable dt_Invoice);
                        if (error != TzCommandError.None) return error;

                        // When the flag is set and a ReportTransactionUnpaid row exists, a
                        // notification with that row's TransactionFID is queued to the outbox. It
                        // goes under the connected client (TZ_CI.ClientID), not intClientID.
                        if (dt_Invoice.Rows[0][TzInvoiceFrnFilter.HasReportTransactionUnpaid].BooleanValue)
                        {
                            DB.Table = TzTable.ReportTransactionUnpaid;
                            DB.SelFlt = DB.SelFlt.All;
                            DB.Criteria.Add(TzReportTransactionFilter.DocumentFID, TzSQLOperator.Equal, TZ_row[TzPostingFilter.FromTransactionFID].GuidValue, true);
                            error = DB.dbSelect(out TzDataTable dtt_ReportTransaction);
                            if (error != TzCommandError.None) return error;

                            if (dtt_ReportTransaction.Rows.Count > 0)
                            {
                                error = Outbox.OutboxAccessor.Add(TZ_CI, TZ_CI.ClientID, new global::JalraRex.Action.Transaction.DomainEvents.ReportTransactionUnpaidNotification(TZ_CI.ClientGUID, dtt_ReportTransaction.Rows[0][TzReportTransactionFilter.TransactionFID].GuidValue));
                                if (error != TzCommandError.None) return error;
                            }
                        }
                    }
                }
            }

            // A physical delete removes every Posting row of the transaction. Both blocks above
            // are skipped in this case, so balances and invoice balances are not adjusted here.
            if (deletePhisically)
            {
                DB.Table = TzTable.Posting;
                DB.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);
                error = DB.dbDelete();
                if (error != TzCommandError.None) return error;
            }
            // PostingsChangedNotification is queued on every path that gets this far. The method's
            // result is the outcome of this outbox call.
            error = Outbox.OutboxAccessor.Add(TZ_CI, intClientID, 
                new global::JalraRex.Action.Transaction.DomainEvents.PostingsChangedNotification(clientGuid));

            return error;

        }


        #region GetAccountTable

        // достъпи за извличане на набор от сметки
        internal static TzCommandError GetAccountTable(TzNetClient TZ_CI, TzAccountTypeEnum accType, ref System.Data.DataTable dtAccount)
        {
            // Narrows to a single account type. The other settings are no transaction type, all
            // accounts rather than only money accounts, inactive included and no linked table.
            return GetAccountTable(TZ_CI, TzTransactionType.None, 
                new TzAccountTypeEnum[] { accType }, false, true, null, ref dtAccount);
        }
        internal static TzCommandError GetAccountTable(TzNetClient TZ_CI, TzAccountTypeEnum[] accTypes, ref System.Data.DataTable dtAccount)
        {
            return GetAccountTable(TZ_CI, TzTransactionType.None,
                accTypes, false, true, null, ref dtAccount);
        }
        /// <summary>
        /// All account types of the given client. clientFID -1 falls back to the connected client
        /// further down.
        /// </summary>
        internal static TzCommandError GetAccountTable(TzNetClient TZ_CI, ref System.Data.DataTable dtAccount, int clientFID = -1)
        {
            return GetAccountTable(TZ_CI, TzTransactionType.None, 
                null, false, true, null, ref dtAccount, clientFID);
        }
        /// <summary>
        /// Restricts the result to the accounts referenced by dtLinkedTable, without a type or
        /// money filter.
        /// </summary>
        internal static TzCommandError GetAccountTable(
            TzNetClient TZ_CI, System.Data.DataTable dtLinkedTable, bool withInactive, 
            ref System.Data.DataTable dtAccount)
        {
            return GetAccountTable(TZ_CI, TzTransactionType.None,
                null, false, withInactive, dtLinkedTable, ref dtAccount);
        }

        // копие от TzCommand::GetAccountTable но с версия на TzDBManager
        // само за целите на оптимизация
        // не използвай тази за новодописване - използвай другия метод - той връща и row.state
        internal static TzCommandError GetAccountTable(TzNetClient TZ_CI, TzTransactionType type, 
            TzAccountTypeEnum[] accTypes, bool onlyMoney, bool withInactive,
            DataTable dt_LinkedTable, ref DataTable dtAccount,
            int clientFID = -1)
        {
            // Creates its own manager aimed at the Account table and passes it on, so callers that
            // already hold a TzDBManager can call the next overload directly.
            TzDBManager DB = new TzDBManager(TZ_CI);
            DB.Table = TzTable.Account;

            return GetAccountTable(TZ_CI, DB, type, accTypes, onlyMoney, withInactive, dt_LinkedTable, ref dtAccount, clientFID);
        }

        /// <summary>
        /// The accounts of the client (clientFID, else the connected one) with their balances,
        /// ordered by code: only those of the given types, only money accounts when onlyMoney, and
        /// with a linked table only the accounts its rows refer to (its columns ending in
        /// "accountFID": accountFID, contraAccountFID, vatAccountFID, ...). The account catalogue
        /// holds no inactive marker and no link to a transaction type, so withInactive and type
        /// narrow nothing.
        /// </summary>
        internal static TzCommandError GetAccountTable(TzNetClient TZ_CI, TzDBManager DB, TzTransactionType type,
            TzAccountTypeEnum[] accTypes, bool onlyMoney, bool withInactive,
            DataTable dt_LinkedTable, ref DataTable dtAccount, int clientFID)
        {
            // The selected columns are every Account column plus code, name, Balance and BalanceFC
            // from the related tables.
            DB.SelFlt = DB.SelFlt.All;
            DB.FrnFlt = DB.FrnFlt.Empty | TzAccountFrnFilter.code | TzAccountFrnFilter.name | TzAccountFrnFilter.Balance | TzAccountFrnFilter.BalanceFC;
            // -1 is the marker for using the connected client's ID.
            DB.Criteria.Add(TzAccountFrnFilter.ClientID, TzSQLOperator.Equal, clientFID == -1 ? TZ_CI.ClientID : clientFID, true);
            // A null or empty array adds no type filter, so every type is returned. The enum
            // values go to the IN list as ints.
            if (accTypes != null && accTypes.Length > 0)
                DB.Criteria.Add(TzAccountFilter.AccTypeFID, TzSQLOperator.In, accTypes.Select(t => (int)t).ToArray(), true);
            if (onlyMoney)
                DB.Criteria.Add(TzAccountFilter.isMoneyAcc, TzSQLOperator.Equal, true, true);
            if (dt_LinkedTable != null)
            {
                // Each column whose name ends in "accountFID" (case-insensitive) contributes its
                // values. Deleted rows are skipped, since ADO.NET throws on reading their current
                // values, and so are DBNull cells and IDs of zero or below. For example, rows
                // {accountFID 12, vatAccountFID 0} and {accountFID 12, contraAccountFID 7} give
                // [12, 7].
                int[] linked = dt_LinkedTable.Columns.Cast<DataColumn>()
                    .Where(c => c.ColumnName.EndsWith("accountFID", StringComparison.OrdinalIgnoreCase))
                    .SelectMany(c => dt_LinkedTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !Convert.IsDBNull(r[c])).Select(r => Convert.ToInt32(r[c])))
                    .Where(id => id > 0).Distinct().ToArray();
                // No account linked: -1 names no account, so none is selected.
                DB.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.In, linked.Length > 0 ? linked : new[] { -1 }, true);
            }
            // The result is ordered by account code, using the default direction of Order.Add.
            DB.Order.Add(TzAccountFrnFilter.code);
            return DB.dbSelect(out dtAccount);
        }
        #endregion

        internal static TzCommandError GetCurrency(TzNetClient TZ_CI, out DataTable dtCurrency)
        {
            // Selects every currency column for the connected client, ordered by code; unlike
            // GetCurrencyRate, system currencies are not excluded.
            TzDBManager DB = new TzDBManager(TZ_CI) { Table = TzTable.Currency };
            DB.SelFlt = DB.SelFlt.All;
            DB.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            DB.Order.Add(TzCurrencyFilter.Code);

            return DB.dbSelect(out dtCurrency);
        }

        internal static TzCommandError GetCurrencyRate(
            TzNetClient TZ_CI, out TzDataTable dtCurrencyRates,
            Boolean dateAscOrder = true, params String[] currencyCodes)
        {
            // Set before the first query, so the out parameter is null on every early return.
            dtCurrencyRates = null;

            TzDBManager DB = new TzDBManager(TZ_CI);

            // Loads the client's non-system currencies, limited to currencyCodes when any are
            // given, with their ID, code and base Rate.
            DB.Table = TzTable.Currency;
            DB.SelFlt = DB.SelFlt.Empty | TzCurrencyFilter.CurrencyID | TzCurrencyFilter.Code | TzCurrencyFilter.Rate;
            DB.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            DB.Criteria.Add(TzCurrencyFrnFilter.System, TzSQLOperator.Equal, false, true);
            if (currencyCodes != null && currencyCodes.Length > 0)
                DB.Criteria.Add(TzCurrencyFilter.Code, TzSQLOperator.In, currencyCodes, true);
            DB.Order.Add(TzCurrencyFilter.Code);

            TzDataTable dt_Currency;
            TzCommandError error = DB.dbSelect(out dt_Currency);
            // Any error code above zero ends the method; the same check follows each select below.
            if ((Int32)error > 0) return error;


            // minDate is the start date of the first fiscal year in start-date order. Rows[0]
            // assumes the client has at least one fiscal year.
            DB.Table = TzTable.FiscalYear;
            DB.SelFlt = DB.SelFlt.Empty | TzFiscalYearFilter.StartDate;
            DB.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            DB.Order.Add(TzFiscalYearFilter.StartDate);
            TzDataTable dt_CurrFiscalYear;
            error = DB.dbSelect(out dt_CurrFiscalYear);
            if ((Int32)error > 0) return error;
            DateTime minDate = dt_CurrFiscalYear.Rows[0][TzFiscalYearFilter.StartDate].DateValue;

            // в случай, че несъществува някакъв запис за CurrencyRate - /нулев годишен запис в годината/
            // - добавя такива с DateTime.MinValue - за последваща бърза обработка - не включва CurrFiscalYearFID
            TzDataTable dt_tempCurrencyRate = new TzDataTable(TzTable.CurrencyRate);
            // Each currency gets a seed row dated DateTime.MinValue with its base Rate, so a rate
            // exists before any dated entry.
            foreach (TzDataRow row in dt_Currency.Rows)
            {
                TzDataRow new_row = dt_tempCurrencyRate.NewRow();
                new_row[TzCurrencyRateFilter.CurrencyFID].Value = row.ID;
                new_row[TzCurrencyRateFrnFilter.CurrencyCode].Value = row[TzCurrencyFilter.Code].Value;
                new_row[TzCurrencyRateFilter.DateFrom].Value = DateTime.MinValue;
                new_row[TzCurrencyRateFilter.Rate].Value = row[TzCurrencyFilter.Rate].Value;
                dt_tempCurrencyRate.Rows.Add(new_row);
            }

            DB.Table = TzTable.CurrencyRate;
            DB.SelFlt = DB.SelFlt.Empty | TzCurrencyRateFilter.CurrencyFID | TzCurrencyRateFilter.DateFrom | TzCurrencyRateFilter.Rate;
            DB.FrnFlt = DB.FrnFlt.Empty | TzCurrencyRateFrnFilter.CurrencyCode;
            DB.Criteria.Add(TzCurrencyRateFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

            // Dated rates from before minDate are not loaded; the seed rows cover that span.
            DB.Criteria.Add(TzCurrencyRateFilter.DateFrom, TzSQLOperator.GreaterOrEqual, minDate, true);
            if (currencyCodes != null && currencyCodes.Length > 0)
                DB.Criteria.Add(TzCurrencyRateFrnFilter.CurrencyCode, TzSQLOperator.In, currencyCodes, true);

            DB.Order.Add(TzCurrencyRateFrnFilter.CurrencyCode);
            DB.Order.Add(TzCurrencyRateFilter.DateFrom, SortOrder.Ascending);

            TzDataTable dt_CurrencyRate;
            error = DB.dbSelect(out dt_CurrencyRate);
            if ((Int32)error > 0) return error;

            // Dated rows are appended after the seeds, so all of them are in one table before
            // sorting. For example, a currency with base Rate 2 and two dated rates ends up with
            // three rows.
            foreach (TzDataRow row in dt_CurrencyRate.Rows) dt_tempCurrencyRate.Rows.Add(new TzDataRow(row, false));

            // Export keeps only the currency ID, code, rate and start date columns.
            DataTable changesTable = dt_tempCurrencyRate.Export(
                 TzFilter.EmptyFilter | TzCurrencyRateFilter.CurrencyFID | TzCurrencyRateFrnFilter.CurrencyCode| 
                 TzCurrencyRateFilter.Rate | TzCurrencyRateFilter.DateFrom);
            // The sort is by currency code, then by start date in the order given by dateAscOrder.
            // With descending order, each currency's MinValue seed comes last in its group.
            changesTable.DefaultView.Sort = "currencyCode ASC, dateFrom " + (dateAscOrder ? "ASC" : "DESC");

            // Clone copies only the schema, and ImportRow over the sorted view copies the rows in
            // sorted order. That makes the sort physical, not just a view setting.
            DataTable dtCurrencyRates0 = changesTable.Clone();
            foreach (DataRowView row in changesTable.DefaultView) dtCurrencyRates0.ImportRow(row.Row);

            dtCurrencyRates = new TzDataTable(dtCurrencyRates0);

            return TzCommandError.None;
        }
        internal static void CheckAccountBalance(TzNetClient TZ_CI, DataTable dtAccount)
        {
            // With no extra column names, only the standard balance fields are cleared.
            CheckAccountBalance(TZ_CI, dtAccount, new string[0]);
        }
        internal static void CheckAccountBalance(TzNetClient TZ_CI, DataTable dtAccount, String[] columnToCheck)
        {
            // Each row is checked on its own. Hiding applies only where the account has
            // BalanceHide set and the connected client lacks local BALANCE_AUTHORIZATION access.
            foreach (DataRow row in dtAccount.Rows)
            {
                TzDataRow TZ_row = new TzDataRow(row);
                // For a hidden balance, debit, credit, current and end balance are set to 0. The
                // names in columnToCheck are cleared too, but only those that exist in dtAccount,
                // so unknown names are ignored.
                if (TZ_row[TzAccountFrnFilter.BalanceHide].BooleanValue && !TZ_CI.Access(TzAccessArea.BALANCE_AUTHORIZATION, TzAccessMethod.Local))
                {
                    TZ_row[TzAccountFrnFilter.BalanceHide].Value = true;
                    TZ_row[TzAccountFrnFilter.BalanceDebit].Value = 0;
                    TZ_row[TzAccountFrnFilter.BalanceCredit].Value = 0;
                    TZ_row[TzAccountFilter.CurrentBalance].Value = 0;
                    TZ_row[TzAccountFilter.EndBalance].Value = 0;
                    foreach (String columnName in columnToCheck)
                    {
                        if (dtAccount.Columns.Contains(columnName))
                            row[columnName] = 0;
                    }
                }
                else
                {
                    // Rows the client may see get BalanceHide set to false, even when the account
                    // itself has the flag.
                    TZ_row[TzAccountFrnFilter.BalanceHide].Value = false;
                }
                // ExportToDataRow runs once per row after either branch, so every row of dtAccount
                // is passed back through it.
                TZ_row.ExportToDataRow(row);
            }
        }

    }

}
