/*
 * Handles payment records. It marks payment runs as sent, applies confirmation flags and document
 * dates to open transactions, re-saves transactions together with their postings, payments,
 * payment runs and invoices, deletes payments, and prepares incoming payment data. Modify and
 * ConfirmInvoices both load unclosed transactions, change fields in memory and pass them to
 * SaveModifiedTransactions, which loads the related rows by the same IDs, can rewrite posting
 * texts through FixPostingText, and imports everything as one set. PreparePayment validates the
 * input, merges detail rows through GenerateInvoiceList and splits bank payments.
 * SelectInvoicesForJoker serves both FixPostingText and GenerateInvoiceList, and it fails if a
 * requested invoice is missing or already has a payment.
 */
using IxtaVik;
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data;
using System.Linq;

namespace JalraRex
{
    internal partial class OnPayment : SQLTransaction
	{
        internal static TzCommandError SetIsSent(TzNetClient TZ_CI) 
		{
			// The PaymentRun table must carry a Guid paymentID and a DateTime sentDate column.
			TzCommandError result = CheckOnInputValues(TZ_CI.ds_in, "PaymentRun",-1,new object[]{"paymentID" , "System.Guid" , "sentDate" , "System.DateTime"});
			if(result != TzCommandError.OK)
			{ return result; }
            DataTable dtPaymentRun = TZ_CI.ds_in.Tables["PaymentRun"];
            // An empty table returns OK and touches nothing in the database.
            if (dtPaymentRun.Rows.Count == 0) { return TzCommandError.OK; }
            // Only the first row's sentDate is used, and it is written to every listed payment
            // run. If row 0 has day D and row 1 has day E, both runs get D.
            DateTime modificationDate = (DateTime)dtPaymentRun.Rows[0]["sentDate"];
            IList listPaymentID = TableColumnToArray(dtPaymentRun, "paymentID");

            TzDBManager dbManager = new TzDBManager(TZ_CI);
            TzDataTable dtPayment = null;

            // Check Access
            
            dbManager.Table =TzTable.Payment;
            // Only the access-area column is selected, because it is the only value the check
            // below reads.
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzPaymentFilter.AccessArea;
            dbManager.Criteria.Add(TzPaymentFilter.ID, TzSQLOperator.IN, listPaymentID);
            result =dbManager.dbSelect(out dtPayment);
			if(result != TzCommandError.OK)
			{ return result; }
            // The access check runs on each returned payment before anything is updated. One
            // denied row fails the whole call, so no run is marked sent.
            foreach (TzDataRow dr in dtPayment.Rows) 
			{
                TzPersonRole pr = (TzPersonRole)dr[TzPaymentFilter.AccessArea].IntValue;
                // Customer payments need the sales right and vendor payments need the purchase
                // right. Any other role passes this switch without a check.
                switch (pr) 
                {
                    case TzPersonRole.Customer:
                        if (!TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.Accept))
                        { return TzCommandError.Err_AccessDenyed; }
                        break;
                    case TzPersonRole.Vendor:
                        if (!TZ_CI.Access(TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessMethod.Accept))
                        { return TzCommandError.Err_AccessDenyed; }
                        break;
                }
            }		
            
            // Now Update Repays
            dbManager.Table =TzTable.PaymentRun;
			// The update filter limits the write to IsSent and SentDate. The values set on DataRow
			// supply those two columns for every matching run.
			dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzPaymentRunFilter.IsSent | TzPaymentRunFilter.SentDate;
			dbManager.DataRow[TzPaymentRunFilter.IsSent].Value = true;
			dbManager.DataRow[TzPaymentRunFilter.SentDate].Value = modificationDate;
            dbManager.Criteria.Add(TzPaymentRunFilter.ID, TzSQLOperator.IN, listPaymentID);
            return dbManager.dbUpdate();
		}
        /// <summary>
        /// Upravi payment Run o info ziskane z uctovacich dokladu
        /// </summary>
        internal static TzCommandError Modify(TzNetClient TZ_CI, DataSet ds_in, DataSet ds_out)
		{
            // paymentRunID and isConfirmed are required columns. docDate is optional and is
            // checked per row below.
            TzCommandError result = CheckOnInputValues(ds_in, "PaymentRun",
                -1, new object[]{"paymentRunID", "System.Guid", 
                    "isConfirmed", "System.Boolean" });
            if (result != TzCommandError.OK) return result;

            DataTable dtPaymentRun = ds_in.Tables["PaymentRun"];

            TzDBManager dbManager = new TzDBManager(TZ_CI);
            DataTable dtTransaction = null;

            dbManager.Table = TzTable.Transaction;
            dbManager.SelFlt = dbManager.SelFlt.All;
            // Payment run IDs are used directly as transaction IDs. Because only unclosed
            // transactions are returned, IDs of closed transactions are skipped without an error.
            dbManager.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.IN, TableColumnToArray(dtPaymentRun, TzPaymentRunFilter.ID));
            dbManager.Criteria.Add(TzTransactionFilter.IsClosed, TzSQLOperator.EQUAL, false);
            
            result = dbManager.dbSelect(out dtTransaction);            
			if(result != TzCommandError.OK)
			{ return result; }
            foreach (DataRow drTransaction in dtTransaction.Rows) {
                // Every returned transaction was selected by one of these IDs, so this lookup
                // finds a row and [0] is present.
                DataRow drPaymentRun = dtPaymentRun.Select(
                    string.Format("paymentRunID = '{0}'", drTransaction["transactionID"].ToString()))[0];

                // A null isConfirmed in the input keeps the stored value instead of clearing it.
                if (!drPaymentRun.IsNull("IsConfirmed")) {
                    drTransaction["isConfirmed"] = drPaymentRun["isConfirmed"];
                }
                if (dtPaymentRun.Columns.Contains("docDate") && !drPaymentRun.IsNull("docDate")) {
                    drTransaction["docDate"] = drPaymentRun["docDate"];
                }                
            }
			// The default fixPostingsText is true, so posting texts are rebuilt and the party
			// table is sent to the client.
			return SaveModifiedTransactions(TZ_CI, dtTransaction);
		}
		internal static TzCommandError ConfirmInvoices(TzNetClient TZ_CI, TzDataTable dtInvoices) 
		{
            // Only unconfirmed invoices are kept, and each invoice row's Guid is used as a
            // transaction ID. For example, three invoices with one already confirmed give two IDs.
            List<Guid> paymentsList = dtInvoices.Rows.Cast<TzDataRow>()
                .Where(p => !p[TzInvoiceFrnFilter.IsConfirmed].BooleanValue)
                .Select(dr => dr.Guid).ToList();
            TzCommandError result = TzCommandError.OK;

            // With nothing to confirm, the method returns OK and makes no database call.
            if (paymentsList.Count > 0)
            {
                TzDBManager dbManager = new TzDBManager(TZ_CI);
                DataTable dtTransaction = null;
                dbManager.Table = TzTable.Transaction;
                dbManager.SelFlt = dbManager.SelFlt.All;
                dbManager.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.IN, paymentsList);
                dbManager.Criteria.Add(TzTransactionFilter.IsClosed, TzSQLOperator.EQUAL, false);
                result = dbManager.dbSelect(out dtTransaction);
                if (result != TzCommandError.OK)
                { return result; }

                foreach (DataRow dr in dtTransaction.Rows)
                {
                    // Every open transaction found is flagged as confirmed. Closed ones were
                    // filtered out by the select and stay unchanged.
                    dr["isConfirmed"] = true;
                }

                return SaveModifiedTransactions(TZ_CI, dtTransaction);
            }
            return TzCommandError.OK;
		}

        /// <summary>
        /// Reloads a single transaction by ID, with no check on whether it is closed. It saves with
        /// fixPostingsText false, so no texts are rewritten, no invoice info is updated and no out
        /// table is added.
        /// </summary>
        public static TzCommandError SaveModifiedTransactions(TzNetClient TZ_CI, Guid transactionId)
        {
            TzDBManager dbManager = new TzDBManager(TZ_CI) { Table = TzTable.Transaction };
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.EQUAL, transactionId);
        
            DataTable dtTransaction;
            TzCommandError result = dbManager.dbSelect(out dtTransaction);
            if (result != TzCommandError.OK)
            { return result; }
            return SaveModifiedTransactions(TZ_CI, dtTransaction, false);
            
        }
        internal static TzCommandError SaveModifiedTransactions(TzNetClient TZ_CI,
            DataTable dtTransaction, bool fixPostingsText=true)
		{
            // The cast requires a non-null transactionID on every row. A DBNull value would throw
            // InvalidCastException.
            List<Guid> transactionIdList = dtTransaction.AsEnumerable()
                .Select(dr => (Guid)dr["transactionID"]).ToList();

            TzDBManager dbManager = new TzDBManager(TZ_CI);
            TzCommandError result = TzCommandError.OK;
            DataTable dtPosting = null;
            // Postings are found by their transaction reference. Payments, payment runs and
            // invoices below are selected by their own ID against the same list, so those rows
            // share the transaction's ID.
            dbManager.Table = TzTable.Posting;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.IN, transactionIdList);
            result = dbManager.dbSelect(out dtPosting);
            if (result != TzCommandError.OK)
            { return result; }
            DataTable dtPayment = null;
		    
            dbManager.Table =TzTable.Payment;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzPaymentFilter.ID, TzSQLOperator.IN, transactionIdList);
            result =dbManager.dbSelect(out dtPayment);
            if(result != TzCommandError.OK) { return result; }

            DataTable dtPaymentRun = null;


            dbManager.Table = TzTable.PaymentRun;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzPaymentRunFilter.ID, TzSQLOperator.IN, transactionIdList);
            result = dbManager.dbSelect(out dtPaymentRun);
            if (result != TzCommandError.OK) { return result; }

            DataTable dtInvoice = null;
            dbManager.Table = TzTable.Invoice;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.IN, transactionIdList);
            result = dbManager.dbSelect(out dtInvoice);
            if (result != TzCommandError.OK) { return result; }

            // Collects, across all transactions, the invoices whose posting texts FixPostingText
            // rewrote. They are refreshed only after the import succeeds.
            List<Guid> invoiceWithModifiedPostingChange = new List<Guid>();

            if (fixPostingsText)
            {
                DataTable dtDefaultPaymentTexts = null;
                // Default payment texts are loaded once, and the single text manager built from
                // them is shared by every transaction in the loop.
                result = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.PaymentJokers, ref dtDefaultPaymentTexts, -1);
                if (result != TzCommandError.OK) { return result; }

                PaymentDefaultTextManager defaultTextManager =
                    new PaymentDefaultTextManager(typeof(TzPaymentRunJokers), dtDefaultPaymentTexts);
                foreach (DataRow dr in dtTransaction.Rows)
                {
                    // Only payment-run transactions get new posting texts. Other transaction types
                    // are saved with their postings unchanged.
                    if ((int)dr["transactionTypeFID"] == (int)TzTransactionType.PaymentRun)
                    {
                        result = FixPostingText(TZ_CI, dr, dtPosting, invoiceWithModifiedPostingChange,
                            defaultTextManager);
                        if (result != TzCommandError.OK) { return result; }
                    }
                }
            }
            // The five tables are handed to the import as one DataSet, so changed postings,
            // payments, runs and invoices are written together with their transactions.
            DataSet ds = new DataSet();
		    ds.Tables.Add(dtTransaction);
		    ds.Tables.Add(dtInvoice);
		    ds.Tables.Add(dtPosting);
		    ds.Tables.Add(dtPayment);
            ds.Tables.Add(dtPaymentRun);
		    
            TzDataManager im = new TzDataManager(TZ_CI, true);
			result =  im.Import(TzImportKind.ModifyOriginalTable,TzFilter.EmptyFilter|TzTable.Transaction,ds, false);
			if(result != TzCommandError.OK) { return result; }
            if (fixPostingsText)
            {
                // Runs after the import, so the invoice info is updated from postings that have
                // already been saved.
                result = UpdateInvoicesInfo(TZ_CI, invoiceWithModifiedPostingChange, false);
                if (result != TzCommandError.OK) { return result; }
                TzTransactionManager tm = (TzTransactionManager)im.GetManager(TzTable.Transaction);

                for (int i = 0; i < transactionIdList.Count; i++)
                {
                    // Each ID in the list is replaced, in place, by the Guid the transaction
                    // manager stored under it. The party select below therefore queries by the IDs
                    // the import recorded.
                    transactionIdList[i] = (Guid)tm.hashTransactions[transactionIdList[i]];
                }

                dbManager.Table = TzTable.Transaction;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzTransactionFilter.ID | TzTransactionFilter.PartyFID;
                dbManager.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.IN, transactionIdList);

                TzDataTable dtTransactionParty = null;
                result = dbManager.dbSelect(out dtTransactionParty);
                if (result != TzCommandError.OK) { return result; }
                // The result is exported as a PaymentRun table, with transactionID renamed to
                // paymentRunID. The client receives each run's party in the same column shape that
                // Modify reads.
                DataTable dtPaymentClientKonf = dtTransactionParty.Export(TzFilter.EmptyFilter | TzTransactionFilter.ID | TzTransactionFilter.PartyFID);
                dtPaymentClientKonf.TableName = "PaymentRun";
                dtPaymentClientKonf.Columns["transactionID"].ColumnName = "paymentRunID";
                TZ_CI.AddOutTable(dtPaymentClientKonf);

            }
            return TzCommandError.OK;
        }

        private static TzCommandError FixPostingText(TzNetClient TZ_CI, DataRow drTransaction,
         DataTable dtPosting, List<Guid> alInvoices, PaymentDefaultTextManager defaultTextManager)
        {
            List<Guid> invoicePaymentForOnlyOneInvoiceText = new List<Guid>();


            // Postings are sorted by postingIndex. The i == 0 branch below depends on this order
            // to find the first posting.
            DataRow[] arrPostingRows = dtPosting.Select(
                string.Format("transactionFID = '{0}'", drTransaction["transactionID"]), "postingIndex");
            foreach (DataRow drPosting in arrPostingRows)
            {
                // Guid.Empty marks a posting with no invoice. The cast requires invoiceFID to be
                // non-null.
                Guid invoiceID = (Guid)drPosting["invoiceFID"];
                if (invoiceID != Guid.Empty)
                {

                    // alInvoices is shared with the caller and collects invoices across all
                    // transactions. The local list holds only this transaction's distinct
                    // invoices. For postings A, A, none, B, the local list is A, B.
                    if (!alInvoices.Contains(invoiceID))
                    {
                        alInvoices.Add(invoiceID);
                    }
                    if (!invoicePaymentForOnlyOneInvoiceText.Contains(invoiceID))
                    {
                        invoicePaymentForOnlyOneInvoiceText.Add(invoiceID);
                    }
                }
            }
            DataTable dtInvoiceInfo = null; ;
            // Only the invoices of this transaction are requested. Each must be returned and
            // unpaid, or the whole save stops.
            TzCommandError result = SelectInvoicesForJoker(TZ_CI, (Guid)drTransaction["transactionID"], invoicePaymentForOnlyOneInvoiceText,
 (DateTime)drTransaction["docDate"], out dtInvoiceInfo);
            if (result != TzCommandError.OK) { return result; }
            // These columns are added so the text manager can fill its placeholders from each
            // invoice row.
            dtInvoiceInfo.Columns.Add("postingNumber", typeof(int));
            dtInvoiceInfo.Columns.Add("invoiceText", typeof(string));
            dtInvoiceInfo.Columns.Add("paymentDate", typeof(DateTime));
            foreach (DataRow drInvoice in dtInvoiceInfo.Rows)
            {
                drInvoice["invoiceText"] = drInvoice["text"];
                // postingNumber is the count of distinct invoices in this transaction, 2 in the A,
                // A, none, B example, and it is the same on every row.
                drInvoice["postingNumber"] = invoicePaymentForOnlyOneInvoiceText.Count;
                // Every invoice row gets the transaction's docDate as its payment date.
                drInvoice["paymentDate"] = (DateTime)drTransaction["docDate"];
            }

            for (int i = 0; i < arrPostingRows.Length; i++)
            {
                DataRow drPosting = arrPostingRows[i];

                Guid invoiceID = (Guid)drPosting["invoiceFID"];
                // The text type follows the posting type, so postings of different kinds for the
                // same invoice can get different texts.
                TzPaymentPostingTextTypes postingTextTypeCode =
                    defaultTextManager.GetTextTypeByPostingType((TzPostingType)drPosting["postingTypeFID"]);
                if (invoiceID != Guid.Empty)
                {
                    // The lookup by invoiceID finds a row, because SelectInvoicesForJoker has
                    // already failed if any requested invoice was missing.
                    drPosting["text"] = defaultTextManager.GetString(postingTextTypeCode,
                        dtInvoiceInfo.Select(string.Format("invoiceID = '{0}'", invoiceID))[0]);

                }
                else
                {
                    // The first posting without an invoice gets the general payment text built
                    // from all invoices. Later postings without an invoice use their posting
                    // type's text over the whole table.
                    if (i == 0)
                    {
                        drPosting["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.PaymentText,
                            dtInvoiceInfo);
                    }
                    else
                    {
                        drPosting["text"] = defaultTextManager.GetString(postingTextTypeCode,
                            dtInvoiceInfo);
                    }

                }
            }
            // result is OK at this point, because every earlier failure has already returned.
            return result;
        }
    

		internal static TzCommandError DeletePaymentByID(TzNetClient TZ_CI, Guid guidPaymentID, Boolean deletePhisicaly = false) 
		{

		    TzCommandError result = TzCommandError.OK;
		    // Without deletePhisicaly the method returns OK and deletes nothing.
		    if (deletePhisicaly)
		    {
		        TzDBManager dbManager = new TzDBManager(TZ_CI, TzTable.Payment);
		        // Wenn wir die ganze Payment loschen 
		    dbManager.Criteria.Add(TzPaymentFilter.ID, TzSQLOperator.EQUAL, guidPaymentID);
							result = dbManager.dbDelete();

		    // If deleting the Payment row fails, the PaymentRun row is left in place.
		    if (result != TzCommandError.OK) return result;

		        // The payment run is deleted by the same ID as the payment.
		        dbManager.Table = TzTable.PaymentRun;
                dbManager.Criteria.Add(TzPaymentRunFilter.ID, TzSQLOperator.EQUAL, guidPaymentID);
		        result = dbManager.dbDelete(); 
		        return result;
		    }
            return result;
		}

        /// <summary>
        /// Zkontroluje vstupni hodnoty: min 1 cizopokladni a logicke soudruznosti dat reprezenutjicich pohyb na ucte
        /// </summary>
        /// <returns></returns>
        private static TzCommandError PreparePayment(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI,
            out int retBankAccountFID, out DateTime dateValueDate, out bool instantPayment, out decimal totalAmount)
        {
            TzCommandError result;
            int i;
            // The out values are set before any return, so error paths hand back -1, the current
            // time, false and 0.
            retBankAccountFID = -1;
            dateValueDate = DateTime.Now;
            instantPayment = false;
            totalAmount = 0;

            result = CheckInputValues(ds_in, "Payment", 1, new TzParameter[] 
			{ 
					 new TzParameter("paymentID", typeof(Guid)), new TzParameter("accountFID", typeof(int)),
                     new TzParameter("personRoleFID", typeof(int)),
                    new TzParameter("partyFID", typeof(int)),
                    new TzParameter("paymentTransactionTypeFID", typeof (int))
			}
            );

            if (result != TzCommandError.OK) { return result; }
            // PaymentDetail rows need an invoice reference, a text of up to 255 characters and
            // five decimal amounts.
            result = CheckInputValues(ds_in, "PaymentDetail", -1, 
             new TzParameter[] 
			{ 
				 new TzParameter("invoiceFID", typeof(Guid)), 
                 new TzParameter("text", typeof(string), 255), 
                 new TzParameter("paymentRate", typeof(decimal)),
                 new TzParameter("toPayKC", typeof(decimal)), 
                 new TzParameter("toPay", typeof(decimal)),
                 new TzParameter("writeOff", typeof(decimal)),
                 new TzParameter("discount", typeof(decimal))
                
			}
        );
            if (result != TzCommandError.OK) return result;
            DataTable dtPaymentDetail = ds_in.Tables["PaymentDetail"];
            // At least one detail row is required.
            if (dtPaymentDetail.Rows.Count == 0)
            { return ErrorHelper.InvalidInputRowsCount(dtPaymentDetail, 1, true); };

           TzPaymentTransactionType paymentTransactionTypeFt = 
                (TzPaymentTransactionType)(int)ds_in.Tables["Payment"].Rows[0]["paymentTransactionTypeFID"];
            // A null paymentID becomes Guid.Empty, and the transaction's own ID is then used as a
            // fallback below.
            Guid paymentID = ds_in.Tables["Payment"].Rows[0].IsNull("paymentID")?Guid.Empty:(Guid)ds_in.Tables["Payment"].Rows[0]["paymentID"];
         
            TzPersonRole personRole=(TzPersonRole)(int)ds_in.Tables["Payment"].Rows[0]["personRoleFID"];

            // The detail table is removed here because a DataSet cannot hold two tables with the
            // same name. A rebuilt PaymentDetail table is added back later.
            ds_in.Tables.Remove(dtPaymentDetail);

            // Only the date part is kept, so two times on the same day compare as equal.
            DateTime paymentDate = ((DateTime)ds_in.Tables["Transaction"].Rows[0]["docDate"]).Date;

            if (paymentID == Guid.Empty)
            {
                paymentID = ds_in.Tables["Transaction"].Rows[0].IsNull("transactionId") ? 
                    Guid.Empty : (Guid)ds_in.Tables["Transaction"].Rows[0]["transactionId"];
            }

            // The empty NotGenerate table is a marker. After the first merge, a later call with
            // the same DataSet skips GenerateInvoiceList and uses the detail rows as they are.
            if (!ds_in.Tables.Contains("NotGenerate"))
            {
                result = GenerateInvoiceList(TZ_CI, paymentID, paymentDate, ref dtPaymentDetail);

                if (result != TzCommandError.OK) { return result; }
                ds_in.Tables.Add("NotGenerate");
            } 
            

            TzDBManager tzDatabaseManager = new TzDBManager(TZ_CI);
            DataTable dtPaymentDetail2 = null;
            switch (paymentTransactionTypeFt) 
            {
                case TzPaymentTransactionType.CashAccount:
                    // For cash payments, a partyFID of -1 means no party was given, which is an
                    // error. The merged detail rows are used unchanged.
                    if ((int)ds_in.Tables["Payment"].Rows[0]["partyFID"] == -1)
                    { return TzCommandError.Err_VendorNotSpecified; }
                    dtPaymentDetail2 = dtPaymentDetail;
                    break;
                case TzPaymentTransactionType.BankAccount:
                case TzPaymentTransactionType.BankAccounWithBanktFile:
                    // Bank payments need bankAccountFID in PaymentRun. The value date defaults to
                    // the transaction's docDate.
                    int bankAccountFID = -1;
                    result = CheckOnInputValues(ds_in, "PaymentRun", 1,
                        new object[]{"bankAccountFID" , "System.Int32" }
                    );
                    if (result != TzCommandError.OK) { return result; }
                    dateValueDate = (DateTime)ds_in.Tables["Transaction"].Rows[0]["docDate"];
                    // Bank-file payments also require a valueDate and an isInstant flag, and they
                    // take the value date from the input.
                    if (paymentTransactionTypeFt == TzPaymentTransactionType.BankAccounWithBanktFile)
                    {
                        result = CheckOnInputValues(ds_in, "PaymentRun", 1,
                            new object[] { "valueDate", "System.DateTime", "isInstant", "System.Boolean" }
                        );
                        if (result != TzCommandError.OK) { return result; }
                        dateValueDate = (DateTime)ds_in.Tables["PaymentRun"].Rows[0]["valueDate"];
                        instantPayment = (bool)ds_in.Tables["PaymentRun"].Rows[0]["isInstant"];
                    }
                    bankAccountFID = (int)ds_in.Tables["PaymentRun"].Rows[0]["bankAccountFID"];



                    // Clone copies only the schema. SeparateInvoiceList fills this copy.
                    dtPaymentDetail2 = dtPaymentDetail.Clone();

					if (dtPaymentDetail.Rows.Count == 0)
					{ return TzCommandError.Err_NoPayment;}
					
                   
                    // Rows still left in dtPaymentDetail after this call are saved below as a
                    // separate payment. dtPaymentDetail2 becomes the current one.
                    SeparateInvoiceList(bankAccountFID, ref dtPaymentDetail2, ref dtPaymentDetail, out i, out paymentDate, out totalAmount);
                    
                // For a plain bank payment, the value date is the paymentDate returned by
                // SeparateInvoiceList.
                if (paymentTransactionTypeFt == TzPaymentTransactionType.BankAccount)
				{ dateValueDate = paymentDate;}
					
                            // An instant payment cannot leave rows behind, so any rest is an
                            // error. Otherwise the rest is saved first, under invoiceFID naming,
                            // as its own payment.
                            if (dtPaymentDetail.Rows.Count > 0)
                            {
                                if (instantPayment)
                                {
                                    return TzCommandError.Err_InstantPaymentAndRest;
                                }
                               
                                dtPaymentDetail.TableName = "PaymentDetail";
                                if (dtPaymentDetail.Columns.Contains("invoiceID"))
                                {
                                    dtPaymentDetail.Columns["invoiceID"].ColumnName = "invoiceFID";
                                }
                                ds_in.Tables.Add(dtPaymentDetail);
                                result = SavePayment(ds_in, ds_out, TZ_CI);
                                if (result != TzCommandError.OK)
                                {
                                    return result;
                                }

                                // The transaction row is reset to an empty ID and docNum + 1 so
                                // the current part is saved as a new document. For example, docNum
                                // 41 becomes 42.
                                DataTable dtTransaction = ds_in.Tables["Transaction"];
                                dtTransaction.Rows[0]["transactionID"] = Guid.Empty;
                                int docNumber = (int)dtTransaction.Rows[0]["docNum"] + 1;
                                dtTransaction.Rows[0]["docNum"] = docNumber;
                        }
                        // The column is added with false when it is missing, because the
                        // RecognizeAccount call below casts this value to bool.
                        if (!ds_in.Tables["Transaction"].Columns.Contains("isConfirmed"))
                        {
                            ds_in.Tables["Transaction"].Columns.Add("isConfirmed", typeof(bool));
                            ds_in.Tables["Transaction"].Rows[0]["isConfirmed"] = false;
                        }

                        // The bank account is read from the first kept row, so dtPaymentDetail2
                        // must hold at least one row here.
                        retBankAccountFID = (int)dtPaymentDetail2.Rows[0]["bankaccountFID"]; //Bank Account
                        DataTable dtPayment = ds_in.Tables["Payment"];
						result = RecognizeAccount(TZ_CI, ref dtPayment, ref dtPaymentDetail2,
                            (bool)ds_in.Tables["Transaction"].Rows[0]["isConfirmed"], retBankAccountFID, personRole);

						if (result != TzCommandError.OK)
						{ return result; }
						break;

				default:
					// Any payment type other than cash and the two bank types is rejected.
					return TzCommandError.Err_InvalidParameter;
				}
				

			
		
			dtPaymentDetail2.TableName = "PaymentDetail";
            
            if (dtPaymentDetail2.Columns.Contains("invoiceFID"))
            {
                // The kept table uses invoiceID naming, the opposite of the rest table saved above
                // with invoiceFID.
                dtPaymentDetail2.Columns["invoiceFID"].ColumnName = "invoiceID";
            }
            ds_in.Tables.Add(dtPaymentDetail2);
			

			return TzCommandError.OK;
		}
        private static TzCommandError GenerateInvoiceList(TzNetClient TZ_CI,Guid paymentID, DateTime paymentDate,ref DataTable dtDetail)
        {
            TzCommandError result = TzCommandError.Invalid_Arg_Value;
            Hashtable htMatchingTable = new Hashtable();
            DataTable dtCFM;

            bool paymentDateExist=true;

            // If the input has no paymentDate column, it is added and every row gets the payment
            // date.
            if (!dtDetail.Columns.Contains("paymentDate"))
            {
                dtDetail.Columns.Add("paymentDate",typeof(DateTime));
               paymentDateExist=false;
            }

            List<Guid> invoices = new List<Guid>();
                
            // Rows are grouped by invoice, and within an invoice by the date part of paymentDate.
            // Rows on the same day are summed into the first row. For invoice A with toPay 100 and
            // 50 on day D, one row with 150 remains, and a third row on D+1 stays separate.
            foreach (DataRow dr in dtDetail.Rows)
            {
                if(!paymentDateExist)
                {
                    dr["paymentDate"]=paymentDate;
                }
               // The first row for an invoice starts its list. Later rows are either summed into a
               // matching entry or appended to it.
               if (!invoices.Contains((Guid)dr["invoiceFID"]))
                { 
                    List<DataRow> invoiceDetailRows = new List<DataRow>();
                    invoiceDetailRows.Add(dr);
                    invoices.Add((Guid)dr["invoiceFID"]);
                    htMatchingTable.Add((Guid)dr["invoiceFID"], invoiceDetailRows);
                    continue;
                }

                List<DataRow> invoiceDetailRows2 = htMatchingTable[(Guid)dr["invoiceFID"]] as List<DataRow>;
                bool isSameDetailRow = false;
                foreach (DataRow drRow2 in invoiceDetailRows2)
                {
                    if (((DateTime)dr["paymentDate"]).Date == ((DateTime)drRow2["paymentDate"]).Date)
                    {
                        // Only the four amounts are summed. The first row's text, paymentRate and
                        // other columns stay unchanged.
                        drRow2["discount"] = (decimal)drRow2["discount"] + (decimal)dr["discount"];
                        drRow2["writeOff"] = (decimal)drRow2["writeOff"] + (decimal)dr["writeOff"];
                        drRow2["toPay"] =(decimal)drRow2["toPay"]+ (decimal)dr["toPay"];
                        drRow2["toPayKC"]=(decimal)drRow2["toPayKC"]+(decimal)dr["toPayKC"];
                        isSameDetailRow = true;
                        break;
                    }
                }
                if (!isSameDetailRow)
                {
                    invoiceDetailRows2.Add(dr);
                }
            }
            dtCFM = null;
            // All distinct invoices are loaded. This call fails if any is missing or already has a
            // payment.
            result = SelectInvoicesForJoker(TZ_CI, paymentID, invoices, paymentDate,out dtCFM);
            if (result != TzCommandError.OK) { return result; }
            dtCFM.Columns.Add("toPayKC", typeof(decimal));
            dtCFM.Columns.Add("toPay", typeof(decimal));
            dtCFM.Columns.Add("discount", typeof(decimal));
            dtCFM.Columns.Add("writeOff", typeof(decimal));
            dtCFM.Columns.Add("paymentRate", typeof(decimal));
            dtCFM.Columns.Add("postingNumber", typeof(int));
            dtCFM.Columns.Add("discountAccountFID", typeof(int));
            dtCFM.Columns.Add("writeOffAccountFID", typeof(int));
            dtCFM.Columns.Add("invoiceText", typeof(string));
            dtCFM.Columns.Add("paymentDate", typeof(DateTime));
            

            
                // The clone is taken after the new columns are added, so the output holds the
                // invoice columns plus the detail columns.
                dtDetail = dtCFM.Clone();
            // postingNumber below is this count of distinct invoices, the same on every output
            // row.
            int invoicesCount = dtCFM.Rows.Count;
            foreach (DataRow drCFM in dtCFM.Rows)
            {
                // Each returned invoice was requested from this table's keys, so its list exists.
                // Every kept detail row produces one output row.
                foreach (DataRow drInvoice in htMatchingTable[(Guid)drCFM["invoiceID"]] as List<DataRow>)
                {
                    // A null or zero payment rate falls back to the invoice's exchange rate.
                    if (Convert.IsDBNull(drInvoice["paymentRate"]) || (decimal)drInvoice["paymentRate"] == 0)
                    {
                        drInvoice["paymentRate"] = drCFM["exchangeRate"];
                    }
                    // Account columns are copied only when both are present. Otherwise both are
                    // set to -1.
                    if(drInvoice.Table.Columns.Contains("discountAccountFID") && drInvoice.Table.Columns.Contains("writeOffAccountFID"))
                    {
                        drCFM["discountAccountFID"]=drInvoice["discountAccountFID"];
                        drCFM["writeOffAccountFID"]=drInvoice["writeOffAccountFID"];
                    }
                    else
                    {
                        drCFM["discountAccountFID"]=-1;
                        drCFM["writeOffAccountFID"]=-1;
                    }

                    // This is copied before text is overwritten with the detail row's text.
                    drCFM["invoiceText"] = drCFM["text"];
                    drCFM["discount"] = drInvoice["discount"];
                    drCFM["writeOff"] = drInvoice["writeOff"];
                    drCFM["toPay"] = drInvoice["toPay"];
                    drCFM["toPayKC"] = drInvoice["toPayKC"];
					drCFM["text"] = drInvoice["text"];                    
                    drCFM["paymentRate"] = drInvoice["paymentRate"];
                    drCFM["paymentDate"] = drInvoice["paymentDate"];
                    if (drInvoice.Table.Columns.Contains("bankAccountFID"))
                    {
                        drCFM["bankAccountFID"] = drInvoice["bankAccountFID"];
                    }

                    drCFM["postingNumber"] = invoicesCount;

                    // ImportRow copies the current values, so reusing drCFM for each detail row
                    // still yields separate output rows.
                    dtDetail.ImportRow(drCFM);
                }
            }
            DataTable dtDetailSorted = dtDetail.Clone();
            // The empty filter selects every row, sorted with the latest payment date first, and
            // the input table is replaced by this sorted copy.
            foreach (DataRow dr in dtDetail.Select("", "paymentDate DESC")) {
                dtDetailSorted.ImportRow(dr);
                    
                    }
            dtDetail = dtDetailSorted;
			return result;
        
        }
        



        /// <summary>
        /// Vrati fakturu, ktery jsou ke spareni
        /// </summary>
        /// <returns></returns>
        private static TzCommandError SelectInvoicesForJoker(TzNetClient TZ_CI, Guid paymentId,List<Guid> alInvoices,
            DateTime paymentDate, out DataTable dtInvoices)
        {
            TzCommandError result = TzCommandError.OK;
            TzDBManager dbManager = new TzDBManager(TZ_CI, TzTable.Invoice);
            dtInvoices = null;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty|TzInvoiceFrnFilter.PartyFIDChain|
                TzInvoiceFrnFilter.FinancialSection | TzInvoiceFrnFilter.Currency |
                TzInvoiceFrnFilter.CurrencyCode | TzInvoiceFrnFilter.ToPay | TzInvoiceFrnFilter.ToPayKC |
                TzInvoiceFrnFilter.Discount | TzInvoiceFrnFilter.DiscountKC | TzInvoiceFrnFilter.WriteOff |
                TzInvoiceFrnFilter.WriteOffKC | TzInvoiceFrnFilter.ExchangeRate | TzInvoiceFrnFilter.BankAccountID |
                TzInvoiceFrnFilter.DiscountAccountFID;
            dbManager.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.IN, alInvoices);
            // The payment date, payment ID and fiscal year are passed as parameters for the
            // foreign columns. Only the date part of paymentDate is used.
            dbManager.SetParam(TzFieldParam.PaymentDate, paymentDate.Date);
			dbManager.SetParam(TzFieldParam.PaymentID, paymentId);
            dbManager.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
            
            result = dbManager.dbSelect(out dtInvoices);
            if (result != TzCommandError.OK) { return result; }
            // Every requested invoice must come back. The first one missing fails with
            // InvalidInvoiceBookedFID.
            foreach (Guid invoiceId in alInvoices)
            {
                if (dtInvoices.Select(String.Format("invoiceID = '{0}'", invoiceId)).Length == 0)
                {
                    return TzCommandError.InvalidInvoiceBookedFID;
                }
            }
            // Any invoice flagged with an existing payment stops the call with PaymentExists.
            foreach (DataRow drInvoice in dtInvoices.Rows) 
            {
                TzDataRow tzdr = new TzDataRow(drInvoice);
                if (tzdr[TzInvoiceFilter.PaymentExists].BooleanValue)
                { return TzCommandError.PaymentExists; }
            }
            return TzCommandError.OK;

        }

	}
}
