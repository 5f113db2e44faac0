/*
 * Marks the receivables reminder report to select maximum reminders.
 */
using System;

using IxtaVik;

namespace JalraRex
{
	internal class TzReceivablesMaximumRemindersReport : TzReceivablesRemindersBaseReport
	{
		protected override bool SelectMaxReminders => true;

		internal override TzReportType Type => TzReportType.MaximumRemindersReceivables;
	}
}
