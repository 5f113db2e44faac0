/*
 * Receivables open-invoices report with the by-party type.
 */
using IxtaVik;

namespace JalraRex
{
	internal class TzReceivablesOpenInvoicesByPartyReport : TzReceivablesOpenInvoicesReport
	{
		internal override TzReportType Type => TzReportType.OpenAmountsReceivablesParty;
	}
}
