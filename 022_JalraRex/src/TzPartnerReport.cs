/*
 * Loads the current client's partners into m_dataMember, with the Partner dataview configuring
 * dbManager before a single select.
 */
using IxtaVik;

namespace JalraRex;

internal class TzPartnerReport : TzMDReport
{
    internal override TzReportType Type => TzReportType.Partner;

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        TzCommandError tzCmdError = TzCommandError.GeneralError;

        TzDBManager dbManager = new(TZ_CI, TzTable.tblPartner);

        // Add criterion
        dbManager.Criteria.Add(TzPartnerFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

        // Assign the dataview for retrieving the results
        TzDBDataViewManager m_dataViewManager = null;
        // GetInstance hands back the manager through its ref argument; a non-OK result ends the
        // method before any query.
        tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Partner, ref m_dataViewManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        m_dataViewManager.FillDBManager(dbManager);

        // Load the partner table according the filter criterions
        tzCmdError = dbManager.dbSelect(out m_dataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        return TzCommandError.OK;
    }
}
