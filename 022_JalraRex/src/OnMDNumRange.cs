using System;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>Document number ranges, which belong to a fiscal year of the client.</summary>
    internal static class OnMDNumRange
    {
        /// <summary>GetNumRange: the ranges of the current fiscal year (or the ones the request names), by start number.</summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI) =>
            TzTableCommands.Get(TZ_CI, TzTable.NumRange, dbm =>
            {
                if (TZ_CI.GetDataTableIn(TzTable.NumRange) == null)
                    dbm.Criteria.Add(TzNumRangeFilter.fiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
                dbm.Order.Add(TzNumRangeFilter.startNum);
            });

        internal static TzCommandError bllSave(TzNetClient TZ_CI, DataSet ds_in, DataSet ds_out) => TzTableCommands.Save(TZ_CI, TzTable.NumRange);

        internal static TzCommandError bllDelete(TzNetClient TZ_CI) => TzTableCommands.Delete(TZ_CI, TzTable.NumRange);

        /// <summary>GetNumRangeByDate: the fiscal year holding the date of the request ("Settings": date) and its ranges.</summary>
        internal static TzCommandError bllGetByDate(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "date");
            if (err != TzCommandError.NoError)
                return err;
            DateTime date = Convert.ToDateTime(TZ_CI.ds_in.Tables["Settings"].Rows[0]["date"]);
            TzDataTable fiscalYears = null, ranges = null;
            int rangeID = -1;
            err = GetByDocDateAndDocNum(TZ_CI, date, -1, ref fiscalYears, ref ranges, ref rangeID);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(fiscalYears);
            TZ_CI.AddOutTable(ranges);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// The client's fiscal year that holds the document date, the ranges of that year that hold
        /// the document number (all its ranges for a number below 1) and the first such range's id
        /// (-1 if none). A date in no fiscal year is an error.
        /// </summary>
        internal static TzCommandError GetByDocDateAndDocNum(TzNetClient TZ_CI, DateTime docDate, int docNum, ref TzDataTable dtFiscalYear, ref TzDataTable dtNumRange, ref int numRangeID)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.FiscalYear);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzFiscalYearFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Criteria.Add(TzFiscalYearFilter.dateFrom, TzSQLOperator.LessOrEqual, docDate.Date, true);
            dbm.Criteria.Add(TzFiscalYearFilter.dateUntil, TzSQLOperator.GreaterOrEqual, docDate.Date, true);
            TzCommandError err = dbm.dbSelect(out dtFiscalYear);
            if (err != TzCommandError.NoError)
                return err;
            if (dtFiscalYear.Rows.Count == 0)
                return TzCommandError.FiscalYearNotFound;

            dbm = new TzDBManager(TZ_CI, TzTable.NumRange);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzNumRangeFilter.fiscalYearFID, TzSQLOperator.Equal, dtFiscalYear.Rows[0].ID, true);
            if (docNum > 0)
            {
                dbm.Criteria.Add(TzNumRangeFilter.startNum, TzSQLOperator.LessOrEqual, docNum, true);
                dbm.Criteria.Add(TzNumRangeFilter.stopNum, TzSQLOperator.GreaterOrEqual, docNum, true);
            }
            dbm.Order.Add(TzNumRangeFilter.startNum);
            err = dbm.dbSelect(out dtNumRange);
            if (err != TzCommandError.NoError)
                return err;
            numRangeID = dtNumRange.Rows.Count > 0 ? dtNumRange.Rows[0].ID : -1;
            return TzCommandError.NoError;
        }
    }
}
