/*
 * Imports the links between standing orders and invoices. Both foreign keys are remapped through
 * the parent's id maps, the int one for StandingOrder and the Guid one for Doc, so standing orders
 * and documents must be imported first. If either lookup fails, its own error is returned before
 * the base check. Export adds a fiscal-year filter only for fiscal-year exports.
 */
using System;
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzStandingOrderInvoiceManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.StandingOrderInvoice; }
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            int oldStandingOrderId = row[TzStandingOrderInvoiceFilter.StandingOrderFID].IntValue;
            int newStandingOrderId = -1;
            if (!parent.FindID(TzTable.StandingOrder, oldStandingOrderId, ref newStandingOrderId))
            {
                return TzCommandError.StandingOrderNotFound;
            }
            // This column is written only after the lookup has succeeded; on failure the row keeps
            // its old id.
            row[TzStandingOrderInvoiceFilter.StandingOrderFID].Value = newStandingOrderId;

            Guid oldInvoiceId = row[TzStandingOrderInvoiceFilter.InvoiceFID].GuidValue;
            Guid newInvoiceId = Guid.Empty;
            if (!parent.FindID(TzTable.Doc, oldInvoiceId, ref newInvoiceId))
            {
                return TzCommandError.CmdDocumentNotFound;
            }
            row[TzStandingOrderInvoiceFilter.InvoiceFID].Value = newInvoiceId;

            return base.OnCheckRow(row);
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            // Other export kinds pass the criteria to the base unchanged.
            if (parent.ExportKind == TzExportKind.FiscalYear)
            {
                criteria.Add(TzStandingOrderInvoiceFrnFilter.FYearFID, TzSQLOperator.Equal, parent.fiscalYearID, true);
            }
            return base.PrepareExportCriteria(criteria);
        }
    }
}
