/*
 * Open-invoices receivables report built on the invoice base report. It hides the open-status
 * filter and, once the base filter is read, narrows an "All" status to open and booked invoices.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    class TzReceivablesOpenInvoicesReport:TzReceivablesInvoicesBaseReport
    {
        internal override IxtaVik.TzReportType Type
        {
            get
            {
                return TzReportType.TzReceivablesOpenInvoicesReport;
            }
        }

        internal override IxtaVik.TzCommandError GetFilter(TzNetClient TZ_CI, System.Data.DataTable dtFilter)
        {
            TzCommandError err = base.GetFilter(TZ_CI, dtFilter);

            // This runs after base.GetFilter has filled the row, so only an "All" value is
            // narrowed and any other status is kept.
            if ((int)this.m_reportFilter.Rows[0]["openStatus"] == (int)TzOpenInvoiceStatus.All)
            {
                this.m_reportFilter.Rows[0]["openStatus"] = (int)TzOpenInvoiceStatus.OpenAndBookedInvoices;
            }
            return err;
        }

        protected override bool HideOpenInvocieFilter
        {
            get { return true; }
        }
    }
}
