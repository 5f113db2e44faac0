/*
 * Data view manager for VAT; FillSchema adds the account table to the schema output.
 * OnCheckImportedDS checks an imported VAT period against the target client's database. The period
 * must be no older than that client's newest period and must follow an earlier period with the
 * same code. Its VAT rows must also match those of the newest period, and the original client
 * database is switched back on every path after the switch. OnPrepareExportedDS lets the import
 * settings override the period's dateFrom.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal class TzVATDVManager : TzDBDataViewManager
    {
        internal TzVATDVManager(TzNetClient TZ_CI) : base(TZ_CI)
        {
        }

        protected override TzDataViewEnum DataViewType
        {
            get
            {
                return TzDataViewEnum.VAT;
            }
        }

        internal override TzCommandError FillSchema()
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

            TzCommandError error = base.FillSchema();
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            // The account table is added only when both the base schema and the account lookup
            // succeed.
            DataTable dtAccount = null;
            error = OnAT.GetAccountTable(TZ_CI, ref dtAccount, -1);
            if (error != TzCommandError.NoError)
            {
                return error;
            }
            TZ_CI.AddOutTable(dtAccount);

            return error;
        }

        protected override TzCommandError OnCheckImportedDS(TzNetClient TZ_CI, DataSet ds, Guid clientGuid)
        {
            // Only row 0 of the imported VATPeriod table is used. Its ID looks up the stored
            // period, and the select replaces the table with that stored row, including its
            // ClientGuid.
            TzDataTable importedVatPeriodDataTable = new TzDataTable(ds.Tables["VATPeriod"]);

            TzDBManager dbm = new TzDBManager(TZ_CI, false, null);
            dbm.Table = TzTable.VATPeriod;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzVATPeriodFrnFilter.ClientGuid;
            dbm.Criteria.Add(TzVATPeriodFilter.VATPeriodId, TzSQLOperator.Equals, importedVatPeriodDataTable.Rows[0].ID);
            TzCommandError error = dbm.dbSelect(out importedVatPeriodDataTable);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            // This period's own client is the one switched back to on every later return.
            Guid currentClientGuid = importedVatPeriodDataTable.Rows[0][TzVATPeriodFrnFilter.ClientGuid].GuidValue;
            
            // Later queries run against the target client database; the original one is restored
            // before every return.
            error = TZ_CI.sqlHelper.SetClientDB(clientGuid);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            TzDBManager dbm2 = new TzDBManager(TZ_CI, false, null);

            // TopValue 1 with DateFrom descending returns only the target client's newest period.
            TzDataTable NewestVatPeriods = null;//vatPeriod o dacie od. najbardziej oddalonej w przyszłość
            dbm2.Table = TzTable.VATPeriod;
            dbm2.TopValue = 1;
            dbm2.SelFlt = dbm2.SelFlt.All;
            dbm2.Criteria.Add(TzVATPeriodFrnFilter.ClientGuid, TzSQLOperator.Equals, clientGuid);
            dbm2.Order.Add(TzVATPeriodFilter.DateFrom, SortOrder.Descending);
            error = dbm2.dbSelect(out NewestVatPeriods);
            if (error != TzCommandError.NoError)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, error);
            }

            // A target client with no VAT periods skips all comparisons: the database is switched
            // back and the base check decides.
            if (NewestVatPeriods.Rows.Count == 0)
            {
                error = TZ_CI.sqlHelper.SetClientDB(currentClientGuid);
                if (error != TzCommandError.NoError)
                {
                    return error;
                }
                return base.OnCheckImportedDS(TZ_CI, ds, clientGuid);
            }

            // A period starting before the newest one is rejected. A start date equal to the
            // newest one passes, since the test is strictly less.
            if (importedVatPeriodDataTable.Rows[0][TzVATPeriodFilter.DateFrom].DateValue < NewestVatPeriods.Rows[0][TzVATPeriodFilter.DateFrom].DateValue)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, TzCommandError.VAT_PeriodOlderThanNewestPeriod);
            }

            // dbm, made before the switch, still reads the original database. Setting Table gives it
            // fresh criteria, so only these new criteria apply.
            TzDataTable vatPeriod = null;
            // Looks for the latest period with the same VATPeriodCode that starts strictly before
            // this one. Finding none fails with VAT_PeriodEarlierThanPreviousPeriod.
            dbm.Table = TzTable.VATPeriod;
            dbm.TopValue = 1;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzVATPeriodFilter.VATPeriodCode, TzSQLOperator.Equals, importedVatPeriodDataTable.Rows[0][TzVATPeriodFilter.VATPeriodCode].IntValue);
            dbm.Criteria.Add(TzVATPeriodFilter.DateFrom, TzSQLOperator.Less, importedVatPeriodDataTable.Rows[0][TzVATPeriodFilter.DateFrom].DateValue);
            dbm.Order.Add(TzVATPeriodFilter.DateFrom, SortOrder.Descending);
            error = dbm.dbSelect(out vatPeriod);
            if (error != TzCommandError.NoError)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, error);
            }

            if (vatPeriod.Rows.Count == 0)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, TzCommandError.VAT_PeriodEarlierThanPreviousPeriod);
            }

            // Reads the VAT rows of that earlier period, ordered by VATGuid, with the four joined
            // fields that the comparison below reads.
            TzDataTable vatsNew = null;
            dbm.Table = TzTable.VAT;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzVATFrnFilter.ProRataAdmissible | TzVATFrnFilter.RecTotalAmtH | TzVATFrnFilter.RecTotalAmtS | TzVATFrnFilter.VATDescriptionText;
            dbm.Criteria.Add(TzVATFrnFilter.VATPeriodGuid, TzSQLOperator.Equals, vatPeriod.Rows[0].ID);
            dbm.Order.Add(TzVATFilter.VATGuid);
            error = dbm.dbSelect(out vatsNew);
            if (error != TzCommandError.NoError)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, error);
            }

            TzDataTable vatsCur = null;
            // Reads the VAT rows of the target's newest period with the same fields and order, so
            // the two tables line up.
            dbm2.Table = TzTable.VAT;
            dbm2.SelFlt = dbm2.SelFlt.All;
            dbm2.FrnFlt = dbm2.FrnFlt.Empty | TzVATFrnFilter.ProRataAdmissible | TzVATFrnFilter.RecTotalAmtH | TzVATFrnFilter.RecTotalAmtS | TzVATFrnFilter.VATDescriptionText;
            dbm2.Criteria.Add(TzVATFrnFilter.VATPeriodGuid, TzSQLOperator.Equals, NewestVatPeriods.Rows[0].ID);
            dbm2.Order.Add(TzVATFilter.VATGuid);
            error = dbm2.dbSelect(out vatsCur);
            if (error != TzCommandError.NoError)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, error);
            }

            // If the counts differ, the two VAT sets cannot match row for row.
            if (vatsCur.Rows.Count != vatsNew.Rows.Count)
            {
                return RestoreClientDB(TZ_CI, currentClientGuid, TzCommandError.VAT_PeriodConflict);
            }

            // Rows are paired by index, which works because both selects order by VATGuid and the
            // counts are equal. Any difference in the six compared fields ends the check with
            // VAT_PeriodConflict.
            for (Int32 i = 0; i < vatsCur.Rows.Count; i++)
            {
                TzDataRow vc = vatsCur.Rows[i];
                TzDataRow vn = vatsNew.Rows[i];

                // Amounts are compared as decimals and flags as booleans.
                if (vc[TzVATFilter.VATGuid].StringTrimValue != vn[TzVATFilter.VATGuid].StringTrimValue 
                || vc[TzVATFrnFilter.VATDescriptionText].StringTrimValue != vn[TzVATFrnFilter.VATDescriptionText].StringTrimValue
                || vc[TzVATFilter.AccountFlag].BooleanValue != vn[TzVATFilter.AccountFlag].BooleanValue
                || vc[TzVATFrnFilter.RecTotalAmtH].DecimalValue != vn[TzVATFrnFilter.RecTotalAmtH].DecimalValue
                || vc[TzVATFrnFilter.RecTotalAmtS].DecimalValue != vn[TzVATFrnFilter.RecTotalAmtS].DecimalValue
                || vc[TzVATFrnFilter.ProRataAdmissible].BooleanValue != vn[TzVATFrnFilter.ProRataAdmissible].BooleanValue)
                {
                    return RestoreClientDB(TZ_CI, currentClientGuid, TzCommandError.VAT_PeriodConflict);
                }
            }

            // All checks have passed, so the original database is restored before the base check
            // runs.
            error = TZ_CI.sqlHelper.SetClientDB(currentClientGuid);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            return base.OnCheckImportedDS(TZ_CI, ds, clientGuid);
        }

        /// <summary>
        /// Switches back to clientGuid and keeps the error passed in, returning the restore's
        /// result only when that error is NoError. Example: VAT_PeriodConflict with a failed
        /// restore still returns VAT_PeriodConflict.
        /// </summary>
        private static TzCommandError RestoreClientDB(TzNetClient TZ_CI, Guid clientGuid, TzCommandError error)
        {
            TzCommandError restoreError = TZ_CI.sqlHelper.SetClientDB(clientGuid);
            return error != TzCommandError.NoError ? error : restoreError;
        }

        protected override void OnPrepareExportedDS(TzNetClient TZ_CI, DataRow drImportSettings, DataSet ds, Boolean isForImport)
        {
            if (isForImport)
            { 
            
                // The setting applies only during import, and only when dateFrom exists, is not
                // null and is a DateTime column; otherwise the exported dateFrom is kept.
                if (drImportSettings.Table.Columns.Contains("dateFrom") && !drImportSettings.IsNull("dateFrom") && drImportSettings.Table.Columns["dateFrom"].DataType == typeof(DateTime))
                {
                    if (ds.Tables.Contains("VATPeriod") && ds.Tables["vatPeriod"].Columns.Contains("dateFrom"))
                    {
                        // Only row 0 of VATPeriod is overwritten, the same single period that
                        // OnCheckImportedDS reads.
                        ds.Tables["VATPeriod"].Rows[0]["dateFrom"] = drImportSettings["dateFrom"];
                    }
                }
            }

            base.OnPrepareExportedDS(TZ_CI, drImportSettings, ds, isForImport);
        }
    }
}
