/*
 * Data view manager for reminders. It reports static data and adds the list of reminder reports to
 * the schema output as the table ReminderReport. It also removes the Reminder type from the report
 * types it takes from the base class.
 */
using System;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    internal class TzReminderDVManager : TzDBDataViewManager
    {
        internal TzReminderDVManager(TzNetClient TZ_CI): base(TZ_CI)
        {
        }

        protected override TzDataViewEnum DataViewType
        {
            get { return TzDataViewEnum.Reminder; }
        }

        protected override Boolean HasStatic
        {
            get 
            {
                return true;
            }
        }

        internal override TzCommandError FillSchema()
        {
            TzCommandError error = base.FillSchema();
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            DataTable dtReporting = null;
            error = TzReportsManager.SelectReportList(TZ_CI, new[] { TzReportType.Reminder }, ref dtReporting);

            if (error != TzCommandError.NoError)
            {
                return error;
            }

            // The table is renamed before it is added, so it appears in the output under this
            // name.
            dtReporting.TableName = "ReminderReport";
            TZ_CI.AddOutTable(dtReporting);

            return error;
        }

        protected override TzReportType[] GetReportTypes()
        {
            // Every base report type except Reminder is kept, in the base order.
            return base.GetReportTypes().Where(x => x != TzReportType.Reminder).ToArray();
        }
    }
}
