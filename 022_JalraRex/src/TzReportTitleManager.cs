/*
 * Imports report titles, dropping duplicate rows and inserting in bulk. Each row's ReportFID is
 * looked up in the EvaluationConfig id map and replaced with the new id. A row with no mapping
 * returns config_title_not_found and is not passed to the base check.
 */
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzReportTitleManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.ReportTitle; }
        }

        internal override void Init()
        {
            base.Init();
            isRemoveDuplicatedRows = true;
            bulkInsert = true;
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            int oldTitleId = row[TzReportTitleFilter.ReportFID].IntValue;
            int newTitleId = -1;
            bool titleFound = parent.FindID(TzTable.EvaluationConfig, oldTitleId, ref newTitleId);
            if (titleFound)
            {
                row[TzReportTitleFilter.ReportFID].Value = newTitleId;
            }
            else
            {
                return TzCommandError.config_title_not_found;
            }
            return base.OnCheckRow(row);
        }
    }
}
