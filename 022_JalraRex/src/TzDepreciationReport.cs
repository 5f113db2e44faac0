/*
 * Loads the current client's depreciation rows into m_dataMember, using the Depreciation dataview
 * to configure the query before one select.
 */
using IxtaVik;

namespace JalraRex;

internal class TzDepreciationReport : TzMDReport
{
    internal override TzReportType Type => TzReportType.Depreciation;

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
		TzCommandError tzCmdError = TzCommandError.GeneralError;

		TzDBManager dbManager = new TzDBManager(TZ_CI, TzTable.tblDepreciation);

		// Add criterion
		dbManager.Criteria.Add(TzDepreciationFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

		// The manager starts as null and is set through the ref argument of GetInstance; it is
		// used only after an OK result.
		TzDBDataViewManager m_dataViewManager = null;
		tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Depreciation, ref m_dataViewManager);
		if (tzCmdError != TzCommandError.OK)
		{
			return tzCmdError;
		}
		m_dataViewManager.FillDBManager(dbManager);

		// Load the depreciation table according the filter criterions
		tzCmdError = dbManager.dbSelect(out m_dataMember);
		if (tzCmdError != TzCommandError.OK)
		{
			return tzCmdError;
		}

		return TzCommandError.OK;
	}
}
