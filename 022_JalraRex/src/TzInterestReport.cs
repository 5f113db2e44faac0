/*
 * Loads the current client's interest rates without a dataview, choosing the selected and joined
 * fields directly, and names the result table "Interest".
 */
using IxtaVik;

namespace JalraRex;

internal class TzInterestReport : TzMDReport
{
	internal override TzReportType Type => TzReportType.InterestRate;

	internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
	{
		TzCommandError tzCmdError = TzCommandError.GeneralError;

		TzDBManager dbManager = new(TZ_CI, TzTable.tblInterest);

		// Define the fields and add criterion
        dbManager.SelFlt = TzFilter.EmptyFilter | TzInterestRateFilter.InterestRateType |
            TzInterestRateFilter.InterestValue | TzInterestRateFilter.ValidFrom;
        // Field sets are built by OR-ing flags onto EmptyFilter, so the selection holds just the
        // rate type, value, valid-from and the modifying user.
        dbManager.FrnFlt = TzFilter.EmptyFilter | TzInterestRateFrnFilter.ModifyUserID;
        dbManager.Criteria.Add(TzInterestRateFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

		// Load the interest table according the filter criterions
		tzCmdError = dbManager.dbSelect(out m_dataMember);
		if (tzCmdError != TzCommandError.OK)
		{
			return tzCmdError;
		}

		// The name is set only after a successful select, because m_dataMember is assigned by that
		// select.
		m_dataMember.TableName = "Interest";

		return tzCmdError;
	}
}
