using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObbenixCommonDefs;
using IxtaVik;

namespace JalraRex
{
    internal partial class OnAT : SQLTransaction
    {
        /// <summary>
        /// Deletes the given transactions, plus linked entry points when delBackPosting is set. The
        /// access right depends on isMoneyMode, and the method returns on the first error.
        /// </summary>
        internal static TzCommandError bllDeleteTransaction(TzNetClient TZ_CI)
        {
            TzCommandError Result = TzCommandError.Unknown;
            DataSet ds_in = TZ_CI.ds_in;

            Result = CheckInputValues(ds_in, "Transaction", -1,
                                        new TzParameter("transactionID", typeof(Guid)));
            if (Result != TzCommandError.Noerror)
                return Result;

            // Im Geldmodus gilt das Löschrecht für Transaktionen, sonst das für Belege.
            DataTable settingsTable = ds_in.Tables["Settings"];
            bool isMoneyMode = false;
            // If the optional flag is absent, isMoneyMode stays false and the document delete
            // right is required.
            if (CheckOnOptionalInputValues(ds_in, "Settings", 1, "isMoneyMode", "System.Boolean") == TzCommandError.Noerror)
                isMoneyMode = Convert.ToBoolean(settingsTable.Rows[0]["isMoneyMode"]);
            if (isMoneyMode)
            {
                if (!TZ_CI.Access(TzAccessArea.TRANSACTION,
                                    TzAccessMethod.AM_DELETE_ALL))
                    return TzCommandError.NoAccess;
            }
            else
            {
                if (!TZ_CI.Access(TzAccessArea.DMS_DOCUMENTS,
                                    TzAccessMethod.AM_DELETE_ALL))
                    return TzCommandError.NoAccess;
            }

            TzDBManager xDB = new TzDBManager(TZ_CI);

            // Die Menge der zu löschenden Transaktionen.
            DataTable transactionTable = ds_in.Tables["Transaction"];
            // Einstellungen.
            DataTable settingsTable2 = TZ_CI.ds_in.Tables["Settings"];
            // Soll der Löschvorgang auch Backposting-Transaktionen mit einbeziehen?
            bool deleteBackPosting = settingsTable2 != null && settingsTable2.Columns.Contains("delBackPosting") ? ((bool)settingsTable2.Rows[0]["delBackPosting"]) : false;

            // Sammle die eindeutigen Transaktions-IDs der Eingabe.
            List<Guid> transactions = new List<Guid>(transactionTable.Rows.Count);
            // Empty IDs and duplicates are skipped. If none remain, the method returns Noerror
            // without an output table or a cache clear.
            foreach (DataRow transactionRow in transactionTable.Rows)
            {
                // ermittle die TransaktionsID des aktuellen eintrags...
                Guid transactionID = (Guid)transactionRow["transactionID"];

                // Transaktion ist ungültig oder bereits in der Liste
                if (transactionID == Guid.Empty || transactions.Contains(transactionID))
                    continue;

                // ... und füge diesen der Liste hinzu
                transactions.Add(transactionID);
            }

            // es gab keine gültige transaktion in den eingehenden daten... alles ok
            if (transactions.Count == 0)
                return TzCommandError.Noerror;

   
            // jetzt hole ich mir mit der vorher bearbeiteten liste alle eintrittspunkte -->
            // ... verweise von transaktionen die auf meine bearbeiteten transaktionen verweisen
            DataTable extReferenceBook = null;

            xDB.Table = TzTable.TransactionLinkTable;
            // Looks up links whose TransactionFID is one of the input IDs. Their
            // LinkedTransactionFID values are the entry points.
            xDB.SelFlt = xDB.SelFlt.Empty | TzTransactionLinkFilter.LinkedTransactionFID;
            xDB.Criteria.Add(TzTransactionLinkFilter.TransactionFID, TzSQLOperator.In, transactions, true);           

            // führe die selectabfrage aus und übergebe die rückgabe in die variable extReferenceBook
            Result = xDB.dbSelect(out extReferenceBook);
            if (Result != TzCommandError.Noerror)
                return Result;

            // verweise sind nur erlaubt, wenn backposting-transaktionen mit gelöscht werden sollen;
            // dann werden die eintrittspunkte vorne in die liste eingefügt
            foreach (DataRow link in extReferenceBook.Rows)
            {
                Guid tFID = (Guid)link["linkedTransactionFID"];

                // Any link row at all aborts the request when delBackPosting is unset, even if its
                // linked ID is empty or already in the list. The check sits inside the loop, so a
                // request without links passes.
                if (!deleteBackPosting)
                    return TzCommandError.TransactionDeletionWithoutEntryPoint;

                // wenn ein eingehender wert nicht null-guid ist und der wert noch nicht in der liste, dann füge es hinzu
                if (tFID != Guid.Empty && !transactions.Contains(tFID))
                    transactions.Insert(0, tFID);
            }

            // Hole nun alle betroffenen Transaktionen.
            xDB.Table = TzTable.Transactions;
            xDB.SelFlt = xDB.SelFlt.Empty | TzTransactionFilter.TransactionType | TzTransactionFilter.VoucherNo | TzTransactionFilter.TransactionID | TzTransactionFilter.TransactionDate | TzTransactionFilter.EntitlementEndDate | TzTransactionFilter.IsDeleted;
            xDB.Criteria.Add(TzTransactionFilter.TransactionID, TzSQLOperator.In, transactions, true);

            // Deletion runs in descending voucher number order, so inserting entry points at the
            // front of the list does not decide the order.
            xDB.Order.Add(TzTransactionFilter.VoucherNo, SortOrder.Descending);

            TzDataTable table = null;

            // An empty result is reported as TransactionAlreadyDeleted. If every row found is
            // already flagged deleted, TransactionDeletionCompletionReference is returned. Once at
            // least one row is unflagged, flagged rows are processed too.
            Result = xDB.dbSelect(out table);
            if (Result != TzCommandError.Noerror)
                return Result;

            // alle transaktionen wurden gelöscht?
            if (table.Rows.Count == 0)
                return TzCommandError.TransactionAlreadyDeleted;

            // gibt es unter den betroffenen Transaktionen keine, die nicht als gelöscht markiert ist?
            if (table.Rows.Where(x => !x[TzTransactionFilter.IsDeleted].BooleanValue).ToList().Count == 0)
                return TzCommandError.TransactionDeletionCompletionReference;
            
            // nun beginnt die löschung.
            foreach (TzDataRow Trans in table.Rows)
            {
                Guid transactionID = Trans.Guid;

                TzTransactionType transactionType = (TzTransactionType)Trans[TzTransactionFilter.TransactionType].IntValue;

                switch (transactionType)
                {
                    case TzTransactionType.Invoice:

                        int count = 0;

                        xDB.Table = TzTable.Invoice;
                        xDB.SelFlt = xDB.SelFlt.All;

                        xDB.Criteria.Add(TzInvoiceFilter.TransactionFID, TzSQLOperator.Equal, transactionID, true);

                        Result = xDB.dbCount(out count);
                        if (Result != TzCommandError.Noerror)
                            return Result;

                        // An invoice transaction still referenced by an invoice row stops the
                        // whole request through the check below.
                        if (count > 0)
                            Result = TzCommandError.DeleteTransactionUsedByInvoice;
                        // Other types leave Result at Noerror and go straight to the transaction
                        // delete.
                        break;

                    case TzTransactionType.Payment:

                        // pruefe, ob es eine automatische zahlung oder eine zahlungsaenderung ist
                        TzDataTable paymentTable_ext = null;
                        xDB.Table = TzTable.Payment;
                        xDB.SelFlt = xDB.SelFlt.Empty | TzPaymentFilter.PaymentTransactionType | TzPaymentFilter.IsAutomaticPosting;
                        xDB.Criteria.Add(TzPaymentFilter.TransactionFID, TzSQLOperator.Equal, transactionID, true);

                        // führe die selectabfrage aus und übergebe die rückgabe in die variable paymentTable_ext
                        Result = xDB.dbSelect(out paymentTable_ext);
                        if (Result != TzCommandError.Noerror)
                            return Result;

                        // Only the first payment row's type is checked. Without any payment row
                        // the payment delete below still runs.
                        if (paymentTable_ext.Rows.Count > 0)
                        {

                            TzPaymentTransactionType paymentTransactionType = (TzPaymentTransactionType)paymentTable_ext.Rows[0][TzPaymentFilter.PaymentTransactionType].IntValue;

                            if (paymentTransactionType == TzPaymentTransactionType.Automatic)
                                return TzCommandError.TransactionDeletionForAutomaticPaymentsNotPossible;

                            if (paymentTransactionType == TzPaymentTransactionType.PaymentChange)
                                return TzCommandError.TransactionDeletionForChangePaymentsNotPossible;
                        }

                        // The payment is removed before its transaction.
                        Result = OnPayment.DeletePaymentByID(TZ_CI, transactionID, false);
                        break;
                }
                // A failure ends the method at once. Transactions deleted in earlier iterations
                // are not undone here, and no output table is added nor the cache cleared.
                if (Result != TzCommandError.Noerror)
                    return Result;

                // löschvorgang...
                Result = OnAT.DeleteTransactionByID(TZ_CI, TZ_CI.ClientID, transactionID, false);
                if (Result != TzCommandError.Noerror)
                    return Result;
            }

            // ... und gebe die eingegangenen transaktionen zurück
            DataTable show = transactionTable.Copy();
            // The output is a copy of the input table, including skipped duplicates and empty IDs.
            // Entry points added from links are not in it.
            TZ_CI.ds_out.Tables.Add(show);

            TZ_CI.QueueClearClientCache();
            return Result;
        }

        /// <summary>
        /// Ermittelt pro Mandant des Benutzers die Anzahl der als gelöscht markierten Transaktionen im angegebenen Zeitraum.
        /// </summary>
        internal static TzCommandError bllPrepareCommitDeleteTransaction(TzNetClient TZ_CI)
        {
            // Only the first Settings row is read.
            TzCommandError result = CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, "dateFrom", "System.DateTime", "dateUntil", "System.DateTime");
            if (result != TzCommandError.Noerror)
                return result;

            DataTable settingsTable = TZ_CI.ds_in.Tables["Settings"];

            DateTime dateFrom = (DateTime)settingsTable.Rows[0]["dateFrom"];
            DateTime dateUntil = (DateTime)settingsTable.Rows[0]["dateUntil"];

            // Hole alle Client-FIDs des derzeitigen Benutzers.
            var clientFIDs = TZ_CI.sqlHelper.UserClientCache.FindUserClients(TZ_CI.Login, Guid.Empty).OrderBy(x => x[TzUserClientFrnFilter.ClientName].StringTrimValue);

            TzDataTable clientTable = new TzDataTable(TzTable.Clients);

            // Mapt die String-Datenbankennamen auf Lister der ClientIDs
            // Der String wird im weiteren Verlauf an die InitSQL-Methode gereicht.
            Dictionary<string, List<TzDataRow>> databases = new Dictionary<string, List<TzDataRow>>();
            // Mapt die ClientGUIDs auf die Klientenzeilen
            Dictionary<Guid, TzDataRow> clientRows = new Dictionary<Guid, TzDataRow>();

            // Clients are visited in order of trimmed name, so the output rows keep that order. A
            // client without matching transactions gets no result row, and its count is never set.
            foreach (var userClient in clientFIDs)
            {
                // Erstelle initiale Tabelleneinträge

                var client = TZ_CI.sqlHelper.ClientCache[userClient[TzUserClientFrnFilter.ClientFID].GuidValue];
                var clientRow = new TzDataRow(client);
                clientTable.Rows.Add(clientRow);

                // Erstelle Database-Mapping

                string database = clientRow[TzClientFrnFilter.ClientDatabase].StringTrimValue;
                List<TzDataRow> rows;

                // Clients are grouped by database name so each database gets one InitSQL and one
                // grouped count query.
                if (databases.ContainsKey(database))
                {
                    rows = databases[database];
                }
                else
                {
                    rows = new List<TzDataRow>();
                    databases.Add(database, rows);
                }

                rows.Add(clientRow);

                // Erstelle GUID-Mapping
                clientRows.Add(clientRow[TzClientFilter.ClientGUID].GuidValue, clientRow);
            }

            // Bearbeite nun jede Datenbank
            foreach (string database in databases.Keys)
            {
                List<TzDataRow> clientRowsForDatabase = databases[database];
                // Sammele alle ClientIDs für eine Datenbank
                int[] clientIDs = clientRowsForDatabase.Select(c => c.ID).ToArray();

                // Erstelle eine neue Datenbankabfrage für die jeweils angegebe Datenbank.
                result = TZ_CI.sqlHelper.InitSQL(null, database);
                if (result != TzCommandError.Noerror)
                    return result;

                // Zähle in dieser Datenbank die Transaktionen der angegebenen Mandanten
                TzDBManager dbm = TZ_CI.sqlHelper.DBM;
                dbm.Table = TzTable.Transactions;
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzTransactionFrnFilter.ClientFID;
                dbm.CountFlt = dbm.CountFlt.Empty | TzTransactionFilter.TransactionID;

                // Sammel Filter
                if (clientIDs.Length == 1)
                    dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, clientIDs, true);
                else
                    dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.In, clientIDs, true);

                // Nur als gelöscht markierte Transaktionen.
                dbm.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, true, true);

                // Filtere von "dateFrom" bis "dateUntil".
                dbm.Criteria.Add(TzTransactionFilter.TransactionDate, TzSQLOperator.Greater, dateFrom, true);
                // The range excludes dateFrom and includes dateUntil. A transaction dated exactly
                // dateFrom is not counted, while one dated dateUntil is.
                dbm.Criteria.Add(TzTransactionFilter.TransactionDate, TzSQLOperator.LessOrEqual, dateUntil, true);

                // Gruppiere das Ergebnis nach ClienFID
                dbm.GrpFlt = dbm.GrpFlt.Empty | TzTransactionFrnFilter.ClientFID;

                DataTable rowsTable = null;
                result = dbm.dbSelect(out rowsTable);
                if (result != TzCommandError.Noerror)
                    return result;

                // Durchlaufe alle Zeilen des Rückgabewertes
                foreach (DataRow dr in rowsTable.Rows)
                {
                    // Hole die entsprechende TzDataRow
                    TzDataRow cr = clientRowsForDatabase.Find(c => c.ID == (int)dr["clientFID"]);

                    // Counting on TransactionID and grouping by ClientFID make the "transactionID"
                    // column hold the number of deleted transactions per client, not an ID. The
                    // query is limited to clientIDs, so Find matches one of this database's rows.
                    cr[TzClientFrnFilter.CountDeletedTransactions].Value = (int)dr["transactionID"];
                }
            }

            // Erstelle das Ergebnis der Datenbank.
            DataTable table = clientTable.Export(TzFilter.EmptyFilter | TzClientFilter.ClientID | TzClientFilter.ClientNo | TzClientFilter.ClientName | TzClientFilter.ClientGUID | TzClientFrnFilter.ClientDatabase | TzClientFrnFilter.CountDeletedTransactions);

            // Benenne die Zählspalte um.
            table.Columns["countDeletedTransactions"].ColumnName = "count";

            // Entferne den den Primärschlüssel
            table.Columns.Remove("clientID");

            // The count column is renamed to "count" and clientID is removed, so callers identify
            // clients by clientGUID, which bllCommitDeleteTransaction expects.
            TZ_CI.AddOutTable(table);

            return TzCommandError.Noerror;
        }

        /// <summary>
        /// - Liest die Löschvorgänge aus der Datenbank ein.
        /// - Führt die Löschvorgänge aus.
        /// </summary>
        internal static TzCommandError bllCommitDeleteTransaction(TzNetClient TZ_CI)
        {
            TzCommandError result = CheckOnInputValues(TZ_CI.ds_in, "Settings", -1, "dateFrom", "System.DateTime", "dateUntil", "System.DateTime", "clientGUID", "System.Guid");
            if (result != TzCommandError.Noerror)
                return result;

            TzErrorProtocol errProtocol = new TzErrorProtocol(TzTable.Transactions);

            // Each Settings row names one client and one range. The first hard error returns at
            // once: clients handled earlier stay committed with their outbox entries written, and
            // protocol entries gathered so far are not output.
            foreach (DataRow dr in TZ_CI.ds_in.Tables["Settings"].Rows)
            {
                DateTime dateFrom = (DateTime)dr["dateFrom"];
                DateTime dateUntil = (DateTime)dr["dateUntil"];
                Guid clientGUID = (Guid)dr["clientGUID"];

                TzDataRow clientRow = TZ_CI.sqlHelper.ClientCache.FindClient(clientGUID);

                // An unknown clientGUID aborts the whole request.
                if (clientRow == null)
                    return TzCommandError.InvalidRequest;

                // Selects this client's database before CommitDeleted runs.
                result = TZ_CI.sqlHelper.InitSQL(null, clientRow[TzClientFrnFilter.ClientDatabase].StringTrimValue);

                if (result != TzCommandError.Noerror)
                    return result;

                int count = 0;
                // count includes deleted invoices as well as transactions, so an outbox entry is
                // written if either kind was deleted.
                result = OnAT.CommitDeleted(TZ_CI, dateFrom, dateUntil, clientRow.ID, errProtocol, out count);

                if (result != TzCommandError.Noerror)
                    return result;

                // Outboxausgabe ist nur erforderlich, wenn Löschvorgang durchgeführt wurde.
                if (count > 0)
                {
                    // Schreibe den Ausgang.
                    result = JalraRex.Outbox.OutboxAccessor.Add(TZ_CI, clientRow.ID, new JalraRex.Action.Transaction.DomainEvents.TransactionsCommittedDeletedNotification(clientGUID));
                    if (result != TzCommandError.Noerror)
                        return result;
                }
            }

            // Item-level failures do not stop the loop. They are reported together after all
            // clients, with the protocol table and ProtocolCommitDeleted.
            if (errProtocol.Count > 0)
            {
                TZ_CI.AddOutTable(errProtocol.ToDataTable());
                return TzCommandError.ProtocolCommitDeleted;
            }

            return TzCommandError.Noerror;
        }

        /// <summary>
        /// Deletes the client's transactions flagged deleted with a date in (dateFrom, dateUntil],
        /// then its reminder invoices in the same range. deletedCount sums both kinds of successful
        /// deletion.
        /// </summary>
        internal static TzCommandError CommitDeleted(TzNetClient TZ_CI, DateTime dateFrom, DateTime dateUntil, int clientFID, TzErrorProtocol errProtocol, out int deletedCount)
        {
            TzCommandError result = TzCommandError.Noerror;

            // Initialisiere das Ergebnis.
            deletedCount = 0;

            // Initialisiere den TzDBManager
            TzDBManager xDB = new TzDBManager(TZ_CI);

            // Bereite den TzDBManager für "Transactions" vor.
            xDB.Table = TzTable.Transactions;
            xDB.SelFlt = xDB.SelFlt.All;

            // Sonderfall ClientFID = -1? Dann keinen Filter benutzen
            if (clientFID != -1)
            {
                // A clientFID of -1 drops the client restriction here and in the invoice query,
                // and -1 is then passed on to the delete calls.
                xDB.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, clientFID, true);
            }

            TzDataTable selTransaction = null;

            // Transaktionsdatum von / bis
            xDB.Criteria.Add(TzTransactionFilter.TransactionDate, TzSQLOperator.Greater, dateFrom, true);
            xDB.Criteria.Add(TzTransactionFilter.TransactionDate, TzSQLOperator.LessOrEqual, dateUntil, true);

            // Nur als gelöscht markierte Transaktionen.
            xDB.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, true, true);


            // Beginne eine Klammer mit (keine Rechnung || (Rechnung && InvoiceFID IS NULL))
            xDB.Criteria.GroupOperator(TzSQLGroupOperator.And);
            // Together with the groups below this adds: type is not Invoice, or type is Invoice
            // and InvoiceFID is null. Invoice transactions still referenced by an invoice are left
            // out.
            xDB.Criteria.BeginGroup();

            xDB.Criteria.Add(TzTransactionFilter.TransactionType, TzSQLOperator.NotEqual, (int)TzTransactionType.Invoice, true);

            xDB.Criteria.GroupOperator(TzSQLGroupOperator.Or);

            xDB.Criteria.BeginGroup();
            xDB.Criteria.Add(TzTransactionFilter.TransactionType, TzSQLOperator.Equal, (int)TzTransactionType.Invoice, true);
            xDB.Criteria.GroupOperator(TzSQLGroupOperator.And);
            xDB.Criteria.Add(TzTransactionFrnFilter.InvoiceFID, TzSQLOperator.Equal, DBNull.Value, true);
            xDB.Criteria.EndGroup();
            xDB.Criteria.EndGroup();

            // Ende der Klammer.

            // 2015-06-04: Auf "oben" hin sortieren.
            xDB.Order.Add(TzTransactionFrnFilter.ParentIDAdminTreeM, SortOrder.Ascending);

            result = xDB.dbSelect(out selTransaction);
            if (result != TzCommandError.Noerror)
                return result;

            // Lösche jede Transaktion, falls das nicht funktionieren sollte, schreibe
            // die Löschresultate ins Protokoll.
            foreach (TzDataRow transaction in selTransaction.Rows)
            {
                result = DeleteTransactionByID(TZ_CI, clientFID, transaction.Guid, true);
                if (result != TzCommandError.Noerror)
                {
                    errProtocol.Add(new TzErrorItem(result, transaction));
                }
                else
                {
                    // The transaction is counted before its payment is removed, so a failed
                    // payment deletion is logged but still counted. Unlike bllDeleteTransaction,
                    // the payment is deleted after the transaction here.
                    deletedCount++;
                    if (transaction[TzTransactionFilter.TransactionType].IntValue == (int)TzTransactionType.Payment)
                    {
                        // Ist es eine Zahlungstransaktion, muss die Zahlung notfalls auch entfernt werden.
                        result = OnPayment.DeletePaymentByID(TZ_CI, transaction.Guid, true);
                        if (result != TzCommandError.Noerror)
                        {
                            errProtocol.Add(new TzErrorItem(result, transaction));
                        }
                    }
                }
            }


            // 2015-04-20: Die Rechnung muss per Internal gelöscht werden, damit der Verweis zur Transaktion nicht mit genullt wird.

            xDB.Table = TzTable.Invoice;
            // This query has no deleted-flag criterion and does not depend on the transactions
            // deleted above. It takes every invoice of the client dated in the range with
            // HasReminder set.
            xDB.SelFlt = xDB.SelFlt.Empty | TzInvoiceFilter.InvoiceFID | TzInvoiceFilter.DocumentNo | TzInvoiceFilter.ReminderStatus | TzInvoiceFilter.TransactionFID | TzInvoiceFilter.HasReminder;
            xDB.FrnFlt = xDB.FrnFlt.Empty | TzInvoiceFrnFilter.HasTransactionLinks | TzInvoiceFrnFilter.Error | TzInvoiceFrnFilter.ClientName | TzInvoiceFrnFilter.ClientGUID;
            if (clientFID != -1)
                xDB.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal, clientFID, true);

            var invoiceTable = (TzDataTable)null;
            xDB.Criteria.Add(TzInvoiceFilter.Date, TzSQLOperator.Greater, dateFrom, true);
            xDB.Criteria.Add(TzInvoiceFilter.Date, TzSQLOperator.LessOrEqual, dateUntil, true);
            xDB.Criteria.Add(TzInvoiceFilter.HasReminder, TzSQLOperator.Equal, true, true);

            result = xDB.dbSelect(out invoiceTable);

            if (result != TzCommandError.Noerror)
                return result;

            // Verknüpfte Rechnungen werden protokolliert, alle anderen gelöscht.
            foreach (TzDataRow invoice in invoiceTable.Rows)
            {
                // Invoices with transaction links are only logged, never deleted.
                if (invoice[TzInvoiceFrnFilter.HasTransactionLinks].BooleanValue)
                {
                    errProtocol.Add(new TzErrorItem(TzCommandError.DeleteTransactionUsedAsReminder, invoice));
                }
                else
                {
                    result = OnInvoice.DeleteInvoiceByID(TZ_CI, clientFID, invoice.Guid, true, false);
                    if (result != TzCommandError.Noerror)
                    {
                        // The error code from DeleteInvoiceByID is not kept. The protocol entry
                        // carries DeleteTransactionUsedAsReminder in either branch.
                        errProtocol.Add(new TzErrorItem(TzCommandError.DeleteTransactionUsedAsReminder, invoice));
                    }
                    else
                    {
                        deletedCount++;
                    }
                }
            }

            // Per-item failures only go into errProtocol. A result other than Noerror is returned
            // only when a select fails.
            return TzCommandError.Noerror;
        }
    }
}
