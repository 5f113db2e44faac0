/*
 * Loads the current client's banks into m_dataMember through the Bank dataview, which both
 * configures the query and fills the table.
 */
using IxtaVik;

namespace JalraRex;

internal class TzBankReport : TzMDReport
{
    internal override TzReportType Type => TzReportType.Bank;

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        TzCommandError tzCmdError = TzCommandError.GeneralError;

        TzDBManager dbManager = new(TZ_CI, TzTable.tblBank);

        // Add criterion
        dbManager.Criteria.Add(TzBankFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

        // Retrieving the dataview for getting the neccesary collated translations
        TzDBDataViewManager m_dataViewManager = null;
        tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Bank, ref m_dataViewManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        // Rows are read by FillDBTable on the dataview manager rather than by dbSelect, after
        // FillDBManager has set up dbManager; each step's error code is returned at once.
        tzCmdError = m_dataViewManager.FillDBManager(dbManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        tzCmdError = m_dataViewManager.FillDBTable(dbManager, ref m_dataMember);

        return tzCmdError;
    }
}
