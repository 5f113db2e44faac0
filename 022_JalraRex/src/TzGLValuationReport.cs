/*
 * Builds a general-ledger valuation report whose valuation date is kept on the current fiscal year
 * record rather than in the saved filter. CreateFilter and GetFilter both read that record and
 * clamp its valuationDate into the year's dateFrom..dateUntil range. GetDataMember passes the date
 * and the daily-rate flag to OnAT.GetValuation and links the two returned tables by account.
 * SaveReportFilter writes a submitted valuation date back to the fiscal year. Each override runs
 * its base version first and returns at the first non-None error.
 */
using IxtaVik;
using System;
using System.Data;

namespace JalraRex
{
    internal class TzGLValuationReport : TzGLReport
    {
        internal override TzReportType Type
        {
            get { return TzReportType.GL_ValuationReport; }
        }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError eCommand = base.CreateFilter(TZ_CI);
            if (eCommand != TzCommandError.None)
                return eCommand;

            m_reportFilter.Columns.Add("valuationDate", typeof(DateTime));
            // usedailyRates defaults to false here; GetFilter never resets it, only valuationDate.
            m_reportFilter.Columns.Add("usedailyRates", typeof(Boolean));

            // fiscal year cfg
            TzDBManager db_CI = new TzDBManager(TZ_CI);
            TzDataTable dtFiscalYear = null;
            db_CI.Table = TzTable.FiscalYear;
            db_CI.SelFlt = db_CI.SelFlt.Empty | TzFiscalYearFilter.valuationDate | TzFiscalYearFilter.dateFrom | TzFiscalYearFilter.dateUntil;
            db_CI.Criteria.Add(TzFiscalYearFilter.fiscalYearID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID);
            eCommand = db_CI.dbSelect(out dtFiscalYear);
            if (eCommand != TzCommandError.None)
                return eCommand;

            DateTime _valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.valuationDate].DateValue;
            // Clamps the stored date into the fiscal year: a date before dateFrom becomes
            // dateFrom, one after dateUntil becomes dateUntil, and a date inside the range is
            // kept.
            if (_valuationDate < dtFiscalYear.Rows[0][TzFiscalYearFilter.dateFrom].DateValue)
                _valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.dateFrom].DateValue;
            if (_valuationDate > dtFiscalYear.Rows[0][TzFiscalYearFilter.dateUntil].DateValue)
                _valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.dateUntil].DateValue;
            
            FilterRow["valuationDate"] = _valuationDate;
            FilterRow["usedailyRates"] = false;

            return TzCommandError.None;
        }
        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError eCommand = base.GetFilter(TZ_CI, dtFilter);
            if (eCommand != TzCommandError.None)
                return eCommand;
            
            // fiscal year cfg
            TzDBManager db_CI = new TzDBManager(TZ_CI);
            TzDataTable dtFiscalYear = null;
            db_CI.Table = TzTable.FiscalYear;
            db_CI.SelFlt = db_CI.SelFlt.Empty | TzFiscalYearFilter.valuationDate | TzFiscalYearFilter.dateFrom | TzFiscalYearFilter.dateUntil;
            db_CI.Criteria.Add(TzFiscalYearFilter.fiscalYearID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID);
            eCommand = db_CI.dbSelect(out dtFiscalYear);
            if (eCommand != TzCommandError.None)
                return eCommand;

            // Overwrites whatever valuation date the base restored from the saved filter with the
            // fiscal year's own clamped value, so the date shown comes from the fiscal year
            // record.
            DateTime _valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.valuationDate].DateValue;
            if (_valuationDate < dtFiscalYear.Rows[0][TzFiscalYearFilter.dateFrom].DateValue)
                _valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.dateFrom].DateValue;
            if (_valuationDate > dtFiscalYear.Rows[0][TzFiscalYearFilter.dateUntil].DateValue)
                _valuationDate = dtFiscalYear.Rows[0][TzFiscalYearFilter.dateUntil].DateValue;

            FilterRow["valuationDate"] = _valuationDate;

            return eCommand;
        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            DataTable dtValuation = null;
            DataTable dtDailyRate = null;
            TzCommandError eCommand = OnAT.GetValuation(
                TZ_CI,
                (DateTime)FilterRow["valuationDate"],
                (bool)FilterRow["usedailyRates"],
                ref dtValuation,
                ref dtDailyRate);
            if (eCommand != TzCommandError.None)
                return eCommand;

            m_dataMember = dtValuation;
            // Both tables get an accountRel column so the relation can pair valuation rows
            // (accountID) with daily-rate rows (accountFID) under one shared column name.
            m_dataMember.Columns["accountID"].ColumnName = "accountRel";

            dtDailyRate.Columns["accountFID"].ColumnName = "accountRel";
            AddRelation(m_dataMember.Columns["accountRel"], dtDailyRate.Columns["accountRel"]);

            // The daily-rate table is added to the report output as its own table beside the data
            // member.
            TzReportBase.AddOutReportTable(TZ_CI, dtDailyRate);

            return TzCommandError.None;
        }

        internal override TzCommandError SaveReportFilter(TzNetClient TZ_CI)
        {
            TzCommandError eCommand = base.SaveReportFilter(TZ_CI);
            if (eCommand != TzCommandError.None)
                return eCommand;

            // valuationDate optional
            eCommand = SQLTransaction.CheckOnOptionalInputValues(
                TZ_CI.ds_in, "ValuationInfo", 1, "valuationDate", "System.DateTime");
            // The fiscal year's valuationDate is updated from the first ValuationInfo row only
            // when the optional-input check returns None; any other result skips the update and
            // the method still returns None, so saving works without a valuation date.
            if (eCommand == TzCommandError.None)
            {
                TzDBManager _db = new TzDBManager(TZ_CI) { Table = TzTable.FiscalYear };
                _db.UpdFlt = _db.UpdFlt.Empty | TzFiscalYearFilter.valuationDate;
                // The submitted date is written unclamped; CreateFilter and GetFilter clamp it
                // when they read it.
                _db.DataRow[TzFiscalYearFilter.valuationDate].Value = (DateTime)TZ_CI.ds_in.Tables["ValuationInfo"].Rows[0]["valuationDate"];
                _db.Criteria.Add(TzFiscalYearFilter.fiscalYearID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID);
                eCommand = _db.dbUpdate();
                if (eCommand != TzCommandError.None)
                    return eCommand;
            }
            return TzCommandError.None;
        }
    }
}
