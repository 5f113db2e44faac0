/*
 * Loads and saves accounting transactions and their postings for the current client and fiscal
 * year, each method reading request tables from the client object and returning a TzCommandError.
 * Read methods build TzDBManager queries, run dbSelect and stop at the first error, appending
 * output tables only after every query has succeeded. Several methods reuse one TzDBManager for
 * successive tables by switching its Table, selection and foreign-field flags. The mass-change
 * methods first resolve the transactions behind a posting view with their accounts and VAT data,
 * and later run each edited transaction through TransactionRowProcessing and import it with
 * related invoice and payment rows.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;
using IxtaVik.Types.DocuWare;


namespace JalraRex
{
    internal partial class OnAT : SQLTransaction
    {

        /// <summary>
        /// Returns transactions of the current fiscal year and their postings as two output tables.
        /// When the request carries a Transaction table, both queries are limited to the
        /// transactionID values in it; without one, every non-deleted transaction of the year is
        /// returned.
        /// </summary>
        internal static TzCommandError bllLoadTransactions(TzNetClient TZ_CI)
        {
            // transactions stays null when no input table exists, which is the signal to skip the
            // ID filter; an input table with no rows gives an empty list that is still applied as
            // a filter.
            List<Guid>? transactions = null;
            if (TZ_CI.ds_in.Tables.Contains("Transaction")) 
            {
                transactions = new List<Guid>();
                foreach (DataRow row in TZ_CI.ds_in.Tables["Transaction"].Rows)
                {
                    // Each row must hold a Guid in transactionID; the cast throws for DBNull or
                    // any other type.
                    transactions.Add((Guid)row["transactionID"]);
                }
            }
            //Transaction
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Transaction;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzTransactionFrnFilter.FiscalYearNumber;
            dbm.Order.Add(TzTransactionFilter.Date);
            dbm.Criteria.Add(TzTransactionFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            dbm.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, false, true);
            if (transactions != null) 
            {
                dbm.Criteria.Add(TzTransactionFilter.TransactionID, TzSQLOperator.InList, transactions, true);
            }
            dbm.Order.Add(TzTransactionFilter.TransactionNumber);
            DataTable? TrDT = null;
            TzCommandError err = dbm.dbSelect(out TrDT);
            if (err != TzCommandError._NO_ERROR) return err;
            //Posting
            dbm.Table = TzTable.Posting;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.AccountNumber | TzPostingFrnFilter.ContraAccountNumber | TzPostingFrnFilter.AccountName | TzPostingFrnFilter.ContraAccountName | TzPostingFrnFilter.FiscalYearNumber | TzPostingFrnFilter.TransactionNumber | TzPostingFrnFilter.VATName | TzPostingFrnFilter.VatNameDef | TzPostingFrnFilter.VatNameVat | TzPostingFrnFilter.PostingText | TzPostingFrnFilter.CurrencyID;
            dbm.Order.Add(TzPostingFrnFilter.PostingDate);
            dbm.Criteria.Add(TzPostingFrnFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            dbm.Criteria.Add(TzPostingFrnFilter.IsDeleted, TzSQLOperator.Equal, false, true);
            if (transactions != null)
            {
                // Postings are tied to transactions through TransactionID, so the same ID list
                // narrows them to the requested transactions.
                dbm.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.InList, transactions, true);
            }
            dbm.Order.Add(TzPostingFrnFilter.PostingOrder);
            dbm.Order.Add(TzPostingFilter.ProcessingState);
            DataTable? TrItemsDT = null;
            err = dbm.dbSelect(out TrItemsDT);
            if (err != TzCommandError._NO_ERROR) return err;
            // Output tables are added only after both selects succeed, so a failed posting query
            // returns no partial result.
            TZ_CI.AddOutTable(TrDT);
            TZ_CI.AddOutTable(TrItemsDT);
            return err;
            

        }
        /// <summary>
        /// Resolves which transactions lie behind the posting view the client is showing, then
        /// returns those transactions, all their postings, the account table and the VAT table.
        /// </summary>
        internal static TzCommandError bllGetTransactionsForMassChange(TzNetClient TZ_CI) 
        {
            DataSet? ClientDS_IN = TZ_CI.ds_in;
            DataSet? ClientDS_OUT = TZ_CI.ds_out;
            TzDBDataViewManager? dataViewManager = null;
            TzCommandError err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PostingTransactionView, ref dataViewManager);
            if (err != TzCommandError._NO_ERROR) return err;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Posting);
            // FillDBManager copies the view's settings into dbm; the SelFlt reset below then
            // narrows the selected columns to the transaction ID.
            err = dataViewManager!.FillDBManager(dbm, true);
            if (err != TzCommandError._NO_ERROR) return err;
            dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.TransactionID;
            dbm.FrnFlt = dbm.FrnFlt.Empty;
            dbm.Criteria.Add(TzPostingFrnFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            DataTable dataTable = null;
            // The third argument is true when the user has selected rows in the view.
            err = dataViewManager.FillDBTable(dbm, ref dataTable, dataViewManager.DataView.SelectedItems.Rows.Count > 0);
            if (err != TzCommandError._NO_ERROR) return err;

            DataTable? txDataTable = null;
            List<Guid> txIDs = new List<Guid>();
            if (dataViewManager.DataView.SelectedItems.Rows.Count > 0)
            {
                txDataTable = dataTable.Clone();
                foreach (DataRow row in dataViewManager.DataView.SelectedItems.Rows)
                { 
                    // itemNum is used as a zero-based row index into dataTable, so it must match
                    // the row positions FillDBTable produced; without a selection every row of the
                    // view counts.
                    txDataTable.ImportRow(dataTable.Rows[(int)row["itemNum"]]);
                }
            }
            else 
            {
                txDataTable = dataTable;
            }
            // Collects distinct transaction IDs in first-seen order; rows with IDs A, B, A yield
            // [A, B], so one query per table covers transactions that have several postings.
            foreach (DataRow row in txDataTable.Rows)
            {
                Guid id = (Guid)row["transactionFID"];
                if(!txIDs.Contains(id))
                    txIDs.Add(id);
            }
            //Transaction
            dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Transaction;
            dbm.SelFlt = dbm.SelFlt.All;
            // No fiscal-year or deleted filter is added here, as the IDs come from the view query,
            // which was limited to the fiscal year.
            dbm.Criteria.Add(TzTransactionFilter.TransactionID, TzSQLOperator.InList, txIDs, true);
            dbm.Order.Add(TzTransactionFilter.Date);
            dbm.Order.Add(TzTransactionFilter.TransactionNumber);

            DataTable? transactions = null;
            err = dbm.dbSelect(out transactions);
            if (err != TzCommandError._NO_ERROR) return err;
            //Posting
            dbm.Table = TzTable.Posting;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.AccountNumber | TzPostingFrnFilter.ContraAccountNumber | TzPostingFrnFilter.AccountName | TzPostingFrnFilter.ContraAccountName | TzPostingFrnFilter.FiscalYearNumber;
            // All postings of each transaction are loaded, not only those shown in the view, so
            // the client receives complete transactions.
            dbm.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.InList, txIDs, true);
            dbm.Order.Add(TzPostingFrnFilter.PostingDate);
            dbm.Order.Add(TzPostingFrnFilter.PostingOrder);
            dbm.Order.Add(TzPostingFilter.ProcessingState);
            DataTable? postings = null;
            err = dbm.dbSelect(out postings);
            if (err != TzCommandError._NO_ERROR) return err;
            //Accounts
            DataTable? accounts = null;
            err = GetAccountTable(TZ_CI, ref accounts);
            if (err != TzCommandError._NO_ERROR) return err;
            //VAT
            DataTable? vats = null;
            // The VAT table is derived from the loaded postings, so it must be fetched after them.
            err = GetVATTable(TZ_CI, postings, ref vats);
            if (err != TzCommandError._NO_ERROR) return err;
            TZ_CI.AddOutTable(transactions);
            TZ_CI.AddOutTable(postings);
            TZ_CI.AddOutTable(accounts);
            TZ_CI.AddOutTable(vats);
            return err;
        }
        /// <summary>
        /// Returns the posting view rows for the current client, choosing between a fiscal-year and
        /// a whole-client filter from the view's date criteria.
        /// </summary>
        internal static TzCommandError bllGetTransactions(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError._UNDEFINED_ERROR;
            DataSet? ClientDS_IN = TZ_CI.ds_in;
            DataSet? ClientDS_OUT = TZ_CI.ds_out;
            TzDBDataViewManager dataViewManager = null;
            err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PostingTransactionView, ref dataViewManager);
            if (err != TzCommandError._NO_ERROR) return err;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Posting);
            // For a static view, unless the client asks to show all last transactions, only
            // postings made by the current user are returned.
            if (dataViewManager!.IsStatic && TZ_CI.ShowAllLastTransaction == false)
            {
                dbm.Criteria.Add(TzPostingFrnFilter.PostingUserID, TzSQLOperator.Equal, TZ_CI.UserID, true);
            }
            DataTable dataTable = null;
            err = dataViewManager.FillDBManager(dbm, true);
            if (err != TzCommandError._NO_ERROR) return err;
            // Only PostingDate criteria with a DateTime value are considered; other criteria do
            // not affect the scope decision.
            var criterias = dbm.Criteria.Cast<TzCriteriaItem>().Where(x => x.enumValue.Equals(TzPostingFrnFilter.PostingDate) && x.objValue is DateTime);
            bool hasDateEqual = criterias.Any(x => x.op.Equals(TzSQLOperator.Equal));
            bool hasDateGreater = criterias.Any(x => x.op.Equals(TzSQLOperator.Greater) || x.op.Equals(TzSQLOperator.GreaterThan));
            bool hasDateLess = criterias.Any(x => x.op.Equals(TzSQLOperator.Less) || x.op.Equals(TzSQLOperator.LessThan));

            // The fiscal-year restriction applies unless the dates already bound the range: an
            // exact date, or both a lower and an upper bound. For example, PostingDate >= 1 March
            // alone adds FiscalYearID, while >= 1 March together with <= 31 May searches all
            // fiscal years of the client by MandantID, so a closed period may cross a year
            // boundary.
            if (!hasDateEqual && (!hasDateGreater || !hasDateLess)) //Zeitraum
            {
                dbm.Criteria.Add(TzPostingFrnFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            }
            else
            {
                dbm.Criteria.Add(TzPostingFrnFilter.MandantID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            }
            err = dataViewManager.FillDBTable(dbm, ref dataTable);
            if (err != TzCommandError._NO_ERROR) return err;

            TZ_CI.AddOutTable(dataTable);
            return err;
        }
        /// <summary>
        /// Loads one transaction described by the input Transaction table, which must carry a
        /// transaction ID or a transaction type; GetTransaction produces the output and
        /// AnalizeDefNumRange runs only if that succeeded.
        /// </summary>
        internal static TzCommandError bllGetTransaction(TzNetClient TZ_CI) 
        {
            TzCommandError err = TzCommandError._NO_ERROR;
            DataSet? ClientDS_IN = TZ_CI.ds_in;
            DataSet? ClientDS_OUT = TZ_CI.ds_out;
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Transaction, ErrMsgCondition.AT_LEAST_ONE_ELEM_IS_MANDATORY, TzFilter.EmptyFilter | TzTransactionFilter.TransactionID | TzTransactionFilter.TransactionType);
            if (err != TzCommandError._NO_ERROR) return err;
            // Only the first input row is used; any further rows are ignored.
            TzDataRow row_in = new TzDataRow(TZ_CI.GetDataTableIn(TzTable.Transaction).Rows[0]);
            err = GetTransaction(TZ_CI, row_in);
            if (err != TzCommandError._NO_ERROR) return err;
            return AnalizeDefNumRange(TZ_CI);
        }
        /// <summary>
        /// Looks up a transaction by its number within the current fiscal year and loads it through
        /// GetTransaction.
        /// </summary>
        internal static TzCommandError bllFindTransaction(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError._UNDEFINED_ERROR;
            DataSet? ClientDS_IN = TZ_CI.ds_in;
            DataSet? ClientDS_OUT = TZ_CI.ds_out;
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Transaction, ErrMsgCondition.AT_LEAST_ONE_ELEM_IS_MANDATORY, TzFilter.EmptyFilter | TzTransactionFilter.TransactionNumber);
            if (err != TzCommandError._NO_ERROR) return err;
            TzDataRow row_in = new TzDataRow(TZ_CI.GetDataTableIn(TzTable.Transaction).Rows[0]);
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Transaction;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Order.Add(TzTransactionFilter.Date);
            dbm.Criteria.Add(TzTransactionFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            dbm.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, false, true);
            dbm.Criteria.Add(TzTransactionFilter.TransactionNumber, TzSQLOperator.Equal, row_in[TzTransactionFilter.TransactionNumber].IntValue, true);
            DataTable? transactions = null;
            err = dbm.dbSelect(out transactions);
            if (err != TzCommandError._NO_ERROR) return err;
            // The number must identify exactly one non-deleted transaction: none gives
            // _TRANSACTION_NOT_FOUND, two or more give _TOO_MANY_TRANSACTIONS_FOUND.
            if (transactions.Rows.Count == 0) return TzCommandError._TRANSACTION_NOT_FOUND;
            if (transactions.Rows.Count > 1) return TzCommandError._TOO_MANY_TRANSACTIONS_FOUND;
            // The found database row replaces the input row, so GetTransaction receives every
            // column of the transaction instead of the number alone. Unlike bllGetTransaction,
            // AnalizeDefNumRange is not called afterwards.
            row_in = new TzDataRow(transactions.Rows[0]);
            return GetTransaction(TZ_CI, row_in);
        }
        /// <summary>
        /// Saves edited transactions and postings from the request: each transaction row is
        /// processed, then the rows are imported together with the invoice, payment and payment run
        /// records of the affected transactions.
        /// </summary>
        internal static TzCommandError bllSaveMassChangedTransactions(TzNetClient TZ_CI) 
        {
            TzCommandError err = TzCommandError._UNDEFINED_ERROR;
            DataSet ClientDS_IN = TZ_CI.ds_in;
            DataSet ClientDS_OUT = TZ_CI.ds_out;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            TzDataTable transactionsTable = new TzDataTable(ClientDS_IN.Tables["Transaction"]);
            TzDataTable postingsTable = new TzDataTable(ClientDS_IN.Tables["Posting"]);
            List<System.Guid> invoiceTxIDs = new List<System.Guid>();
            List<System.Guid> paymentTxIDs = new List<System.Guid>();
            // IDs are sorted by the transaction type in the incoming row, before any processing:
            // AR transactions bring their invoices, Payment transactions their payments and
            // payment runs, and other types add no related records.
            foreach (TzDataRow txRow in transactionsTable.Rows) 
            {
                TzTransactionType txType = (TzTransactionType)txRow[TzTransactionFilter.TransactionType].IntValue;
                if (txType == TzTransactionType.AR)
                {
                    invoiceTxIDs.Add(txRow.Guid);
                }
                else if (txType == TzTransactionType.Payment)
                {
                    paymentTxIDs.Add(txRow.Guid);
                }
            }
            // One dictionary is shared by all calls of TransactionRowProcessing, so whatever it
            // collects for one row is visible when later rows are processed. Processing stops at
            // the first failing row, before anything is imported.
            Dictionary<int, TzTransactionNumberArray> accountTypeDict = new Dictionary<int, TzTransactionNumberArray>();
            foreach (TzDataRow txRow in transactionsTable.Rows) 
            {
                err = TransactionRowProcessing(TZ_CI, txRow, null, accountTypeDict);
                if (err != TzCommandError._NO_ERROR) return err;
            }
            using (DataSet addDataSet = new DataSet()) 
            {
                addDataSet.Tables.Add(transactionsTable.Export());
                addDataSet.Tables.Add(postingsTable.Export());
                // Related tables are added only when at least one transaction of that type exists,
                // which also avoids an InList query with an empty list.
                if (invoiceTxIDs.Count > 0)
                {
                    dbm.Table = TzTable.Invoice;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.FrnFlt = dbm.FrnFlt.Empty;
                    dbm.Criteria.Add(TzInvoiceFilter.TransactionID, TzSQLOperator.InList, invoiceTxIDs, true);
                    // Invoice rows are further limited to those whose AddressID equals the current
                    // ClientID and that are not deleted.
                    dbm.Criteria.Add(TzInvoiceFilter.AddressID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                    dbm.Criteria.Add(TzInvoiceFilter.IsDeleted, TzSQLOperator.Equal, false, true);
                    DataTable TableDT = null;
                    err = dbm.dbSelect(out TableDT);
                    if (err != TzCommandError._NO_ERROR) return err;
                    addDataSet.Tables.Add(TableDT);
                }
                if (paymentTxIDs.Count > 0)
                {
                    dbm.Table = TzTable.Payment;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.FrnFlt = dbm.FrnFlt.Empty;
                    dbm.Criteria.Add(TzPaymentFilter.TransactionID, TzSQLOperator.InList, paymentTxIDs, true);
                    dbm.Criteria.Add(TzPaymentFrnFilter.AddressID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                    dbm.Criteria.Add(TzPaymentFrnFilter.IsDeleted, TzSQLOperator.Equal, false, true);
                    DataTable TableDT = null;
                    err = dbm.dbSelect(out TableDT);
                    if (err != TzCommandError._NO_ERROR) return err;
                    addDataSet.Tables.Add(TableDT);

                    // Payment runs are selected through the same payment transaction IDs as
                    // payments.
                    dbm.Table = TzTable.PaymentRun;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.FrnFlt = dbm.FrnFlt.Empty;
                    dbm.Criteria.Add(TzPaymentRunFilter.TransactionID, TzSQLOperator.InList, paymentTxIDs, true);
                    dbm.Criteria.Add(TzPaymentRunFrnFilter.AddressID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                    dbm.Criteria.Add(TzPaymentRunFrnFilter.IsDeleted, TzSQLOperator.Equal, false, true);
                    TableDT = null;
                    err = dbm.dbSelect(out TableDT);
                    if (err != TzCommandError._NO_ERROR) return err;
                    addDataSet.Tables.Add(TableDT);
                }
                TzDataManager newDM = new TzDataManager(TZ_CI, true);
                // ImportMissing imports the collected data set rooted at the Transaction table;
                // the using block disposes the set afterwards.
                err = newDM.Import(TzImportKind.ImportMissing, TzFilter.EmptyFilter | TzTable.Transaction, addDataSet, false);
                if (err != TzCommandError._NO_ERROR) return err;
            }
            // The current view is cleared only after a successful import; on any error the method
            // returns earlier and the view is kept.
            TZ_CI.CurrentView = null;
            return err;
        }
    }
}
