/*
 * Loads the current client's languages into m_dataMember through the Language dataview, which
 * configures dbManager and then fills the table itself.
 */
using IxtaVik;

namespace JalraRex;

internal class TzLanguageReport : TzMDReport
{
    internal override TzReportType Type => TzReportType.Language;

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        TzCommandError tzCmdError = TzCommandError.GeneralError;

        TzDBManager dbManager = new(TZ_CI, TzTable.tblLanguage);

        dbManager.Criteria.Add(TzLanguageFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

        // Assign the dataview for retrieving the results 
        TzDBDataViewManager m_dataViewManager = null;
        tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Language, ref m_dataViewManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        // Each step's error code is checked before the next, so FillDBTable runs only after
        // FillDBManager has returned OK, and a failure at any step is returned unchanged.
        tzCmdError = m_dataViewManager.FillDBManager(dbManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        tzCmdError = m_dataViewManager.FillDBTable(dbManager, ref m_dataMember);

        return tzCmdError;
    }
}
