/*
 * Reminder run report that uses the reminders base report unchanged and only names its report
 * type.
 */
using System;
using JalraRex;
using IxtaVik;

namespace JalraRex
{
    class TzReceivablesReminderRunReport:TzReceivablesRemindersBaseReport
    {
        internal override TzReportType Type
        {
            get { return TzReportType.TzReceivablesReminderRunReport; }
        }
    }
}
