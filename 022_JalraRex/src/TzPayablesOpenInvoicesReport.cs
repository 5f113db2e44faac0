/*
 * Open payables invoices report. It uses the shared payables invoice filter, turns an openStatus
 * of 0 into OpenInvoice, enables the authorized filter and hides the open-invoice choice.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
	class TzPayablesOpenInvoicesReport : TzPayablesInvoicesBaseReport
	{
		internal override TzReportType Type { get { return TzReportType.PayablesOpenInvoices; } }

		#region ReportMemberBase
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			TzCommandError Err=base.GetFilter (TZ_CI,dtFilter);
			// A non-zero openStatus from the incoming filter is left unchanged.
			if((Int32) m_reportFilter.Rows[0]["openStatus"] == 0)
				m_reportFilter.Rows[0]["openStatus"]= (Int32) TzOpenStatus .OpenInvoice;
			return Err;
		}
		#endregion
		protected override bool UseAuthorizedFilter
		{
			get { return true; }
		}
		protected override bool HideOpenInvocieFilter  { get { return true; } }
	}
}
