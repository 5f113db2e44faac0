/*
 * Checks and exports rows that link transactions to recurrent transactions, on top of the shared
 * table-manager base. In local mode, Import first loads the client's recurrent transactions into a
 * table, and OnCheckRow later reads that table, so Import must run before rows are checked.
 * OnCheckRow swaps each row's transaction ID for the value the transaction manager has mapped to
 * it, and outside local mode it swaps the recurrent transaction ID too. PrepareExportCriteria
 * limits exports to the client and, by export kind, to the fiscal year or a booking-date floor.
 */
using System;
using System.Data;
using System.Linq;

namespace JalraRex
{
    internal class TzRecurrentTransactionLinkManager : TzTableManager
    {
        /// <summary>
        /// Filled only by a local-mode Import, and read only by local-mode OnCheckRow.
        /// </summary>
        DataTable dtReccurrentTransaction = null;

        internal override IxtaVik.TzTable TableEnum
        {
            get
            {
                return IxtaVik.TzTable.tzRecurrentTransactionLink;
            }
        }

        internal override void Init()
        {
            base.Init();
            // Set after base.Init, so base defaults cannot overwrite it.
            isRemoveDuplicatedRows = true;
        }
        internal override IxtaVik.TzCommandError Import()
        {
            if (parent.IsLocal)
            {
                dbm.Table = IxtaVik.TzTable.tzRecurrentTransaction;
                dbm.SelFlt = dbm.SelFlt.Empty | IxtaVik.TzRecurrentTransactionFilter.tzCount;
                dbm.Criteria.Add(IxtaVik.TzRecurrentTransactionFilter.tzClientID, IxtaVik.TzSQLOperator.tzEQ, parent.clientID, true);
                IxtaVik.TzCommandError ret = dbm.dbSelect(out dtReccurrentTransaction);
                // On failure the error goes back to the caller and base.Import is skipped.
                if (ret != IxtaVik.TzCommandError.tzOK)
                {
                    return ret;
                }
            }

            return base.Import();
        }

        internal override IxtaVik.TzCommandError OnCheckRow(IxtaVik.TzDataRow row)
        {

            Guid transactionID = row[IxtaVik.TzRecurrentTransactionLinkFilter.tzTransactionID].GuidValue;
            TzTransactionManager ATransactionManager = parent.GetManager(IxtaVik.TzTable.tzTransaction) as TzTransactionManager;
            // A row whose transaction ID has no mapping fails with error 6 before base checks run.
            if (!ATransactionManager.hashTransactions.ContainsKey(transactionID))
            {
                return IxtaVik.TzCommandError.tzRecurrentTransactionLinkImportError6;
            }
            row[IxtaVik.TzRecurrentTransactionLinkFilter.tzTransactionID].Value = ATransactionManager.hashTransactions[transactionID];

            Guid recurrentTransactionID = row[IxtaVik.TzRecurrentTransactionLinkFilter.tzRecurrentTransactionID].GuidValue;
            if (parent.IsLocal)
            {
                // In local mode the recurrent ID stays as given and must match exactly one loaded
                // row; zero or two matches both fail with error 5.
                if (dtReccurrentTransaction.Select("recurrentTransactionID = '" + recurrentTransactionID.ToString() + "'").Length != 1)
                {
                    return IxtaVik.TzCommandError.tzRecurrentTransactionLinkImportError5;
                }
            }
            else
            {
                TzRecurrentTransactionManager ARecurrentTransactionManager = parent.GetManager(IxtaVik.TzTable.tzRecurrentTransaction) as TzRecurrentTransactionManager;
                // Outside local mode the recurrent ID is looked up and remapped the same way as
                // the transaction ID.
                if (!ARecurrentTransactionManager.hashTransactions.ContainsKey(recurrentTransactionID))
                {
                    return IxtaVik.TzCommandError.tzRecurrentTransactionLinkImportError5;
                }
                row[IxtaVik.TzRecurrentTransactionLinkFilter.tzRecurrentTransactionID].Value = ARecurrentTransactionManager.hashTransactions[recurrentTransactionID];
            }

            return base.OnCheckRow(row);
        }

        internal override IxtaVik.TzCommandError PrepareExportCriteria(IxtaVik.TzCriteria criteria)
        {
            criteria.Add(IxtaVik.TzRecurrentTransactionLinkFrnFilter.tzClientID, IxtaVik.TzSQLOperator.tzEQ, parent.clientID, true);
            // Delete exports are also limited to the current fiscal year.
            if (parent.ExportKind == IxtaVik.TzExportKind.tzExportDelete)
            {
                criteria.Add(IxtaVik.TzRecurrentTransactionLinkFrnFilter.tzFiscalYearID, IxtaVik.TzSQLOperator.tzEQ, parent.fiscalYearID, true);
            }
            // For this kind, only rows with a booking date on or after parent.mandalinkDocDate are
            // exported.
            if (parent.ExportKind == IxtaVik.TzExportKind.tzMandalink)
            {
                criteria.Add(IxtaVik.TzRecurrentTransactionLinkFrnFilter.tzClientID, IxtaVik.TzSQLOperator.tzEQ, parent.clientID, true);
                criteria.Add(IxtaVik.TzRecurrentTransactionLinkFrnFilter.tzBookingDate, IxtaVik.TzSQLOperator.tzGE, parent.mandalinkDocDate, true);
            }
            return base.PrepareExportCriteria(criteria);
        }

    }
}
