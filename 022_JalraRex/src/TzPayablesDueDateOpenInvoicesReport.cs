/*
 * Payables report of invoices with a due date. It always covers all parties and defaults to open
 * invoices, both when the filter is created and when it is read back.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
	class TzPayablesDueDateOpenInvoicesReport : TzPayablesInvoicesBaseReport
	{
		

		internal override TzReportType Type
		{
			get { return TzReportType.PayablesDueDateOpenInvoices; }
		}

		#region ReportMemberBase
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			TzCommandError Err = base.GetFilter (TZ_CI,dtFilter);
			// allParties and withDueDate are set to true on every GetFilter, whatever the incoming
			// filter held.
			m_reportFilter.Rows[0]["allParties"]=true;
			m_reportFilter.Rows[0]["withDueDate"]=true;
			// An openStatus of 0 becomes OpenInvoice, and any other value is kept. The cast throws
			// if the cell is not a boxed Int32, such as DBNull.
			if( (Int32) m_reportFilter.Rows[0]["openStatus"] == 0)
				m_reportFilter.Rows[0]["openStatus"]= (Int32) TzOpenStatus .OpenInvoice;
			return Err;
		}

		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError Err = base.CreateFilter (TZ_CI);
			if(Err!=TzCommandError.None) return Err;
			m_reportFilter.Rows[0]["allParties"]=true;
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
