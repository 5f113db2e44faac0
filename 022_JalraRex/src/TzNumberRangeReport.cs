/*
 * Loads the number ranges of the current fiscal year into m_dataMember through the NumRange
 * dataview, which configures dbManager and then fills the table.
 */
using IxtaVik;

namespace JalraRex
{
    internal class TzNumberRangeReport : TzMDReport
    {
        internal override TzReportType Type => TzReportType.NumberRange;

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError tzCmdError = TzCommandError.GeneralError;

            // Unlike the other reports here, rows are filtered by fiscal year rather than by
            // client ID.
            TzDBManager dbManager = new(TZ_CI, TzTable.tblNumRange);

            // Add criterion
            dbManager.Criteria.Add(TzNumRangeFilter.FY_, TzSQLOperator.Equal, TZ_CI.FiscalYearID);

            // Assign the dataview for retrieving the results
            TzDBDataViewManager m_dataViewManager = null;
            tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.NumRange, ref m_dataViewManager);
            if (tzCmdError != TzCommandError.OK)
            {
                return tzCmdError;
            }
            // FillDBTable runs only after FillDBManager returns OK; any failure is returned
            // unchanged to the caller.
            tzCmdError = m_dataViewManager.FillDBManager(dbManager);
            if (tzCmdError != TzCommandError.OK)
            {
                return tzCmdError;
            }
            // Load the table according the filter criterions
            tzCmdError = m_dataViewManager.FillDBTable(dbManager, ref m_dataMember);

            return tzCmdError;
        }
    }
}
