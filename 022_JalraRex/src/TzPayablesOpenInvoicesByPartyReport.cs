/*
 * Open payables invoices by party: same filter and behaviour as the open invoices report, only
 * with the PayablesOpenInvoicesByParty type.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	class TzPayablesOpenInvoicesByPartyReport : TzPayablesOpenInvoicesReport
	{
		internal override TzReportType Type { get { return TzReportType.PayablesOpenInvoicesByParty; } }
	}
}
