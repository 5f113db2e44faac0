/*
 * Turns the receivables invoice report into a due-date view of open invoices across all parties.
 * Both filter paths set allParties, and an openStatus of 0 is replaced by 2, the value
 * CreateFilter starts with.
 */
using System;
using System.Data;

using IxtaVik;

namespace JalraRex
{
	internal class TzReceivablesDueDateOpenInvoicesReport : TzReceivablesInvoicesBaseReport
	{
		internal override TzReportType Type => TzReportType.DueDateOpenInvoicesReceivables;
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			var retval = base.GetFilter(TZ_CI, dtFilter);


			m_reportFilter.Rows[0]["withDueDate"] = true;
			m_reportFilter.Rows[0]["allParties"] = true;
			// Only 0 is overwritten, so any other openStatus already in the filter row is kept.
			if ((int)m_reportFilter.Rows[0]["openStatus"] == 0)
				m_reportFilter.Rows[0]["openStatus"] = 2;

			return retval;
		}

		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			var retval = base.CreateFilter(TZ_CI);
			if (retval != TzCommandError.NoError)
				return retval;

			m_reportFilter.Rows[0]["allParties"] = true;

			m_reportFilter.Rows[0]["openStatus"] = 2;
			return retval;
		}

		protected override bool HideOpenInvocieFilter => true;
	}
}
