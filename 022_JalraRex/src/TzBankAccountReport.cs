/*
 * Loads the current client's bank accounts for the active fiscal year into m_dataMember as a
 * report table, returning the first non-OK error code met.
 */
using IxtaVik;

namespace JalraRex;

internal class TzBankAccountReport : TzMDReport
{
    internal override TzReportType Type => TzReportType.BankAccount;

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        TzCommandError tzCmdError = TzCommandError.GeneralError;

        TzDBManager dbManager = new(TZ_CI, TzTable.tblBankAccount);

        // Add criterion
        dbManager.Criteria.Add(TzBankAccountFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
        dbManager.SetParam(TzFieldParam.FiscalYear, TZ_CI.FiscalYearID);

        // Assign the dataview for retrieving the results
        TzDBDataViewManager m_dataViewManager = null;
        // The dataview manager comes back through the ref argument and must exist before
        // FillDBManager configures dbManager for the select; on failure the method returns before
        // any query runs.
        tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.BankAccount, ref m_dataViewManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        m_dataViewManager.FillDBManager(dbManager);

        // Load the bank account table according the filter criterions
        tzCmdError = dbManager.dbSelect(out m_dataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        return TzCommandError.OK;
    }
}
