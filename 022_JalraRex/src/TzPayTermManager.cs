/*
 * Manages pay terms. It supplies a built-in default term for exports with no client and updates
 * the client's default debtor and creditor pay-term IDs after import. It also refuses updates
 * while detail rows of the term carry a norm that differs from the new period.
 */
using System.Data;

using IxtaVik;

namespace JalraRex
{
	#region Payterm
	/// <summary>
	/// TZ_PayTerm Implementation
	/// </summary>
	internal class TzPayTermManager : TzTableManager
	{
		internal override TzTable TableEnum => TzTable.PayTerm;

		/// <summary>
		/// Builds a new row on every access, with ID 1 and a 30-day period; Export uses it when no
		/// client is set.
		/// </summary>
		public TzDataRow DefaultRow
		{
			get
			{
				TzDataRow dataRow = new(TableEnum);
				dataRow[TzPayTermFilter.ID].Value = 1;
				dataRow[TzPayTermFilter.CODE].Value = "30T";
				dataRow[TzPayTermFilter.NAME].Value = "30 Tage netto";
				dataRow[TzPayTermFilter.PERIOD].Value = 30;
				return dataRow;
			}
		}

		internal override TzCommandError PostImport()
		{
			TzCommandError error = TzCommandError.OK;
			//neu importierte Default-Zahlungskondition
			if (this.parent.isUpdateDefaults)
			{
				// A default of -1 takes the first ID from hashIDs; Dictionary order is not
				// defined, so any imported ID may be chosen, and an empty hashIDs leaves -1. A
				// default that is already set is remapped through FindID. Both values are then
				// written to the client's IsDefault row.
				if (this.parent.defDebtorPaymentTermFID == -1)
				{//erste gefundende Wert
					foreach (int id in this.hashIDs.Values)
					{
						this.parent.defDebtorPaymentTermFID = id;
						break;
					}
				}
				else
				{//gefundenen ID aktualisiren
					int newID = -1;
					parent.FindID(TzTable.PayTerm, parent.defDebtorPaymentTermFID, ref newID, true);
					parent.defDebtorPaymentTermFID = newID;
				}

				if (this.parent.defCreditorPaymentTermFID == -1)
				{//erste gefundende Wert
					foreach (int id in this.hashIDs.Values)
					{  //taking any value
						this.parent.defCreditorPaymentTermFID = id;
						break;
					}
				}
				else
				{//gefundenen ID aktualisiren
					int newID = -1;
					parent.FindID(TzTable.PayTerm, parent.defCreditorPaymentTermFID, ref newID, true);
					parent.defCreditorPaymentTermFID = newID;
				}

				dbm.Table = TzTable.IsDefault;
				dbm.DataRow[TzIsDefaultFilter.DEFDEBTOR_PAYTERMFID].Value = this.parent.defDebtorPaymentTermFID;
				dbm.DataRow[TzIsDefaultFilter.DEFCREDITOR_PAYTERMFID].Value = this.parent.defCreditorPaymentTermFID;
				dbm.UpdFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.DEFDEBTOR_PAYTERMFID | TzIsDefaultFilter.DEFCREDITOR_PAYTERMFID;
				dbm.Criteria.Add(TzIsDefaultFilter.CLIENTFID, TzSQLOperator.EQUAL, this.parent.clientID, true);
				error = dbm.dbUpdate();
				return error;
			}
			return error;
		}

		internal override TzCommandError Export()
		{
			//Wenn Uploaddatei keine IDs enthält, dann Standardzahlungskondition exportieren
			if (this.parent.clientID == -1)
			{
				// clientID -1 means no client, so only the primary data of DefaultRow is exported.
				this.DS_OUT.Tables.Add(this.DefaultRow.ExportPrimaryToDataTable());
				return TzCommandError.OK;
			}
			return base.Export();
		}

		internal override TzCommandError OnUpdateRow(object dbID, TzDataRow row)
		{
			TzCommandError err = TzCommandError.OK;

			//Prüfung, ob Zahlungskondition noch zugeordnet ist.
			dbm.Table = TzTable.PayTermDetail;
			dbm.Criteria.Add(TzPayTermDetailFilter.PAYTERMFID, TzSQLOperator.EQUAL, dbID, true);
			dbm.Criteria.Add(TzPayTermDetailFilter.NORM, TzSQLOperator.NOT_EQUAL, row[TzPayTermFilter.PERIOD].IntValue, true);
			int count = 0;
			err = dbm.dbCount(out count);
			if (err != TzCommandError.OK)
				return err;
			if (count > 0)
				return TzCommandError.PAYTERM_UNABLE_TO_ALTER_PAYTERM;
			return base.OnUpdateRow(dbID, row);
		}
	}
	#endregion
}
