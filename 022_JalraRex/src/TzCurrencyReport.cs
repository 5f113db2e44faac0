/*
 * Loads the current client's currencies into m_dataMember: the criterion restricts rows to the
 * client, the Currency dataview configures the query, then one select fills the table.
 */
using IxtaVik;

namespace JalraRex;

internal class TzCurrencyReport : TzMDReport
{
	internal override TzReportType Type => TzReportType.Currency;

	internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
	{
		TzCommandError tzCmdError = TzCommandError.GeneralError;

		TzDBManager dbManager = new(TZ_CI, TzTable.tblCurrency);

		// Add criterion
		dbManager.Criteria.Add(TzCurrencyFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

		// Assign the dataview for retrieving the results
		TzDBDataViewManager m_dataViewManager = null;
		// If the dataview cannot be obtained, its error is returned before any query runs.
		tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Currency, ref m_dataViewManager);
		if (tzCmdError != TzCommandError.OK)
		{
			return tzCmdError;
		}
		m_dataViewManager.FillDBManager(dbManager);

		// Load the currency table according the filter criterions
		tzCmdError = dbManager.dbSelect(out m_dataMember);
		if (tzCmdError != TzCommandError.OK)
		{
			return tzCmdError;
		}

		return TzCommandError.OK;
	}
}
