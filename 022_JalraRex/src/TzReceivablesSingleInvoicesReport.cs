/*
 * Single-invoice report for receivables that sets its report type and the debitor person role.
 */
using System;
using IxtaVik;

namespace JalraRex
{
  internal class TzReceivablesSingleInvoicesReport : TzInvoiceSingleReport
  {
    internal override TzReportType Type => TzReportType.receivablesSingleInvoices;

    protected override TzPersonRole PersonRole => TzPersonRole.Debitor;
  }
}
