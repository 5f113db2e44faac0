/*
 * Validates and remaps VAT period group rows on import, and limits exported rows for the VAT
 * export kind. OnCheckRow maps the incoming period ID through the parent's ID map. For new clients
 * it fills a missing period with the parent's current one. It then resolves the group GUID through
 * the map, or else requires that a VAT group with that ID is already stored. PrepareExportCriteria
 * keeps only rows of the latest-beginning default-type VAT period before passing on to the base
 * class.
 */
using System;
using IxtaVik;

namespace JalraRex
{
    internal class TzVATPeriodGroupManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get
            {
                return TzTable.VATPeriodGroup;
            }
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            // VATPeriodID
            int vatPeriodID = row[TzVATPeriodGroupFilter.VATPeriodID].IntValue;
            int id = -1;
            // -1 means no period was given. Only new clients get the parent's period filled in;
            // for other clients the -1 stays in the row.
            if (vatPeriodID != -1)
            {
                if (!parent.FindID(TzTable.VATPeriod, vatPeriodID, ref id))
                {
                    return TzCommandError.Invalid_VATPeriodGroup_VATPeriodID;
                }
                row[TzVATPeriodGroupFilter.VATPeriodID].Value = id;
            }
            else
            {
                if (parent.IsNewClient)
                {
                    row[TzVATPeriodGroupFilter.VATPeriodID].Value = parent.vatPeriodID;
                }
            }

            // VATGroupGuid
            Guid guid = row[TzVATPeriodGroupFilter.VATGroupGuid].GuidValue;
            Guid vatGroupGuid = Guid.Empty;
            if (parent.FindID(TzTable.VATGroup, guid, ref vatGroupGuid))
            {
                row[TzVATPeriodGroupFilter.VATGroupGuid].Value = vatGroupGuid;
            }

            else
            {
                // A GUID that is missing from the import map is accepted only when the database
                // already holds a VAT group with that ID.
                int count = 0;

                dbm.Table = TzTable.VATGroup;
                dbm.Criteria.Add(TzVATGroupFilter.ID, TzSQLOperator.IsEqual, guid);
                TzCommandError err = dbm.dbCount(out count);
                if (err != TzCommandError.OK)
                {
                    return err;
                }

                if (count == 0)
                {
                    return TzCommandError.Invalid_VATPeriodGroup_VATGroupGuid;
                }
            }
            return base.OnCheckRow(row);
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
			if (parent.ExportKind == TzExportKind.VAT)
			{
                TzDataTable dt = null;
                TzCommandError err = parent.FindData(ref dt, TzTable.VATPeriod, TzVATPeriodFilter.DefVATType, null, new TzOrder(TzVATPeriodFilter.PeriodBeginDate, SortOrder.Descending));
                if (err != TzCommandError.OK)
                {
                    return err;
                }

				// Periods are sorted by PeriodBeginDate descending, so row 0 is the one with the
				// latest begin date.
				int id = dt.Rows[0].ID;

				criteria.Add(TzVATPeriodGroupFilter.VATPeriodID, TzSQLOperator.IsEqual, id);
			}

            return base.PrepareExportCriteria(criteria);
        }
    }
}
