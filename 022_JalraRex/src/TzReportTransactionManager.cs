/*
 * Imports the links between reports and transactions. Each row's transaction GUID is replaced with
 * the new GUID held in the transaction manager's hashTransactions, so transactions must be
 * imported first. On a client restore, each old report GUID also gets a fresh GUID. Every checked
 * link is queued, and once the base import returns Ok, one ReportTransactionCreatedNotification
 * per link is added to the outbox for the current client. Export criteria depend on the export
 * kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TelbeNix;
using JalraRex.Action.Transaction.DomainEvents;
using JalraRex.Outbox;
using IxtaVik;

namespace JalraRex
{
    internal class TzReportTransactionManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.ReportTransaction; }
        }

        /// <summary>
        /// Maps each old report GUID to the new GUID made for it during a client restore; Init
        /// empties it.
        /// </summary>
        internal Hashtable hashReports;

        /// <summary>
        /// Links in their remapped GUIDs, queued by OnCheckRow and emptied by Init.
        /// </summary>
        private readonly List<(Guid reportId, Guid transactionId)> _createdLinks = new();

        internal override void Init()
        {
            base.Init();
            isRemoveDuplicatedRows = true;
            bulkInsert = true;
            _createdLinks.Clear();

            hashReports = new Hashtable();
        }

        internal override TzCommandError Import()
        {
            TzCommandError error = base.Import();
            if (error != TzCommandError.Ok)
                return error;

            // Notifications are written only after the whole base import succeeded; the first
            // outbox error stops the loop, and the links after it get no entry.
            foreach (var (reportId, trxId) in _createdLinks)
            {
                error = OutboxAccessor.Add(
                    TZ_CI,
                    parent.clientID,
                    new ReportTransactionCreatedNotification(
                        parent.clientGUID, reportId, trxId));

                if (error != TzCommandError.Ok)
                    return error;
            }

            return error;
        }


        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            Guid oldTransactionID = row[TzReportTransactionFilter.Transaction_GUID].GuidValue;
            TzTransactionManager mgr = parent.GetManager(TzTable.Transaction) as TzTransactionManager;

            // A link whose transaction has no new GUID returns CmdTransactionNotFound and is not
            // queued.
            if (mgr.hashTransactions.ContainsKey(oldTransactionID))
            {
                row[TzReportTransactionFilter.Transaction_GUID].Value = mgr.hashTransactions[oldTransactionID];
            }
            else
            {
                return TzCommandError.CmdTransactionNotFound;
            }

            Guid oldReportID = row[TzReportTransactionFilter.Report_GUID].GuidValue;

            if (parent.ImportKind == TzImportKind.ClientRestore)
            {
                // One old report GUID always maps to the same new GUID: two rows for report A both
                // get A', so they still point to one report.
                if (!hashReports.ContainsKey(oldReportID))
                {
                    hashReports[oldReportID] = Guid.NewGuid();
                }
                row[TzReportTransactionFilter.Report_GUID].Value = hashReports[oldReportID];
            }
            // The link is queued before the base check runs and uses the remapped GUIDs.
            _createdLinks.Add((row[TzReportTransactionFilter.Report_GUID].GuidValue,
                   row[TzReportTransactionFilter.Transaction_GUID].GuidValue));

            return base.OnCheckRow(row);
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            // Client exports filter by client, FiscalYear exports by fiscal year, and Mandalink
            // exports by client plus a document date on or after mandalinkDocDate; other kinds add
            // nothing here.
            switch (parent.ExportKind)
            {
                case TzExportKind.Client:
                    criteria.Add(TzReportTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);
                    break;
                case TzExportKind.FiscalYear:
                    criteria.Add(TzReportTransactionFrnFilter.FYearFID, TzSQLOperator.Equal, parent.fiscalYearID, true);
                    break;
                case TzExportKind.Mandalink:
                    criteria.Add(TzReportTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);
                    criteria.Add(TzReportTransactionFrnFilter.DocDate, TzSQLOperator.GreaterThanEqual, parent.mandalinkDocDate, true);
                    break;
            }
            return base.PrepareExportCriteria(criteria);
        }

    }
}
