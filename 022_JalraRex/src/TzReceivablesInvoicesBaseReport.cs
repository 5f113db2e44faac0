/*
 * Completes the filter for receivables invoice reports: marks the person role as debitor and
 * publishes the client's debitor parties as a selection table. A master-data query decides the
 * party order, by hit-list position when hit-list entries are enabled and by name otherwise.
 */
using System.Data;

using IxtaVik;

namespace JalraRex
{
	internal abstract class TzReceivablesInvoicesBaseReport : TzInvoiceBaseReport
	{
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			TzCommandError retval = base.GetFilter(TZ_CI, dtFilter);
			if (retval != TzCommandError.NoError)
				return retval;

			// Runs only after the base filter succeeded, so filter row 0 exists.
			m_reportFilter.Rows[0]["personRoleFID"] = (int)TzPersonRole.Debitor;

			TzDBManager dbm;

			dbm = new TzDBManager(TZ_CI);
			dbm.Table = TzTable.MasterData;
			dbm.SelFlt = TzFilter.EmptyFilter | TzIsDefaultFilter.HitListEntries;
			dbm.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.EqualThan, TZ_CI.ClientID, true);

			TzDataTable dtHitlist;
			retval = dbm.dbSelect(out dtHitlist);
			if (retval != TzCommandError.NoError)
				return retval;

			// Reads the first row only, so the master-data query must return at least one row for
			// this client.
			bool hitlistEntries = dtHitlist.Rows[0][TzIsDefaultFilter.HitListEntries].BooleanValue;

			// The same manager is reused; the party query selects just the listed fields for
			// debitors managed by this client.
			dbm.Table = TzTable.Party;
			dbm.SelFlt =
				dbm.SelFlt.Empty |
				TzPartyFilter.ID |
				TzPartyFilter.Number |
				TzPartyFilter.Name |
				TzPartyFilter.HitListPositionText |
				TzPartyFilter.TemporarilyMember |
				TzPartyFilter.UserSortOrder |
				TzPartyFilter.FirstName |
				TzPartyFilter.Name2;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			dbm.Criteria.Add(TzPartyFrnFilter.IsDebitor, TzSQLOperator.EqualThan, true, true);
			dbm.Criteria.Add(TzPartyFilter.ManagerFID, TzSQLOperator.EqualThan, TZ_CI.ClientID, true);

			if (hitlistEntries)
				dbm.Order.Add(TzPartyFilter.HitListPositionText);
			else
				dbm.Order.Add(TzPartyFilter.Name);

			DataTable dtParty;

			retval = dbm.dbSelect(out dtParty);
			if (retval != TzCommandError.NoError) 
				return retval;
				
			AddOutReportFilterTable(TZ_CI, dtParty);

			return retval;
		}
	}
}
