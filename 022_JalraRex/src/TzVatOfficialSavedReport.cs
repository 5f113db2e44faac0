/*
 * Handles the saved form of the official VAT report: it builds the report's data from the current
 * report filter and reads the stored report body back, while refusing to be saved again.
 * GetDataMember copies row 0 of m_reportFilter into a "VatGroup" data member and into a fresh
 * "ReportFilter" table. It can stop with VATReportPeriodMismatch. It then overlays two print
 * options from the stored VATOfficialReport filter and makes the fresh table the new
 * m_reportFilter, filling in defaults. GetDataTable runs the base load, then finds the report tied
 * to the current VAT period and language. It copies only that report's body into the result.
 */
using System;
using System.Linq;
using System.Data;

using IxtaVik;

namespace JalraRex
{
    internal class TzVATOfficialSavedReport : TzGLReport
    {
        /// <summary>
        /// This type is VATOfficialSavedReport, but the stored-filter lookup and the report used in
        /// GetDataTable are the VATOfficialReport kind.
        /// </summary>
        internal override TzReportType Type
        {
            get { return TzReportType.VATOfficialSavedReport; }
        }

        internal override bool FilteredSource
        {
            get { return true; }
        }

        // constructor
        //
        public TzVATOfficialSavedReport() { }

        /// <summary>
        /// CreateFilter only clears m_reportFilter; GetDataMember needs m_reportFilter to hold at
        /// least one row, so it must be set again before GetDataMember runs.
        /// </summary>
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            m_reportFilter = null;
            return TzCommandError.OK;
        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError _Error = TzCommandError.ObjectOpenedByOtherUser;
            TzDBManager _DBManager = new TzDBManager(TZ_CI);
            DataTable _FilterDataTable = null;
            _FilterDataTable = new DataTable("ReportFilter");
            _FilterDataTable.Rows.Add(_FilterDataTable.NewRow());
            m_dataMember = new DataTable("VatGroup");
            m_dataMember.Rows.Clear();
            m_dataMember.Rows.Add(m_dataMember.NewRow());
            bool _FilterDeclarationList = true;

            // Without a VATReportSettings table the period check below runs by default; when
            // present, its first row's withWarning value decides, and it must be a bool.
            if (TZ_CI.ds_in.Tables.Contains("VATReportSettings"))
            {
                _FilterDeclarationList = (bool)TZ_CI.ds_in.Tables["VATReportSettings"].Rows[0]["withWarning"];
            }

            // Each filter column becomes a column of both tables, carrying row 0's value, so the
            // VatGroup and ReportFilter tables start out identical.
            foreach (DataColumn _Column in m_reportFilter.Columns)
            {
                m_dataMember.Columns.Add(_Column.ColumnName, _Column.DataType);
                m_dataMember.Rows[0][_Column.ColumnName] = m_reportFilter.Rows[0][_Column.ColumnName];

                _FilterDataTable.Columns.Add(_Column.ColumnName, _Column.DataType);
                _FilterDataTable.Rows[0][_Column.ColumnName] = m_reportFilter.Rows[0][_Column.ColumnName];
            }

            // Periods for this client are read in ascending vatPeriodFilter_2 order, which the
            // loop below relies on.
            if (_FilterDeclarationList)
            {
                _DBManager.Table = TzTable.VATPeriod;
                _DBManager.SelFlt = _DBManager.SelFlt.Empty | TzVATPeriodFilter.vatPeriodFilter_2 | TzVATPeriodFilter.vatPeriodFilter_0;
                _DBManager.Criteria.Add(TzVATPeriodFilter.vatPeriodFilter_1, TzSQLOperator.Equal, TZ_CI.ClientID);
                _DBManager.Order.Add(TzVATPeriodFilter.vatPeriodFilter_2, SortOrder.Ascending);
                TzDataTable _VatPeriods = null;
                _Error = _DBManager.dbSelect(out _VatPeriods);
                if (_Error != TzCommandError.OK)
                    return _Error;

                DateTime _ToDate = (DateTime)m_dataMember.Rows[0]["dateUntil"];
                TzDataRow _CorrectPeriod = null;
                // Thanks to the ascending order, the last period whose vatPeriodFilter_2 date is
                // on or before dateUntil wins; with values d1<d2<d3 and dateUntil between d2 and
                // d3, the d2 row is chosen, and if dateUntil is before d1 none is.
                foreach (TzDataRow _VatPeriod in _VatPeriods)
                {
                    if (_ToDate.Date >= _VatPeriod[TzVATPeriodFilter.vatPeriodFilter_2].DateValue)
                        _CorrectPeriod = _VatPeriod;
                }
                // If the matching period differs from the client's current VatPeriodID, its ID is
                // returned in a VATReportDetails output table along with VATReportPeriodMismatch;
                // no match at all passes the check.
                if (_CorrectPeriod != null && _CorrectPeriod.ID != TZ_CI.VatPeriodID)
                {
                    DataTable _DataTable = TZ_CI.ds_out.Tables.Add("VATReportDetails");
                    _DataTable.Columns.Add("vatPeriodFID", typeof(int));
                    _DataTable.Rows.Add(_CorrectPeriod.ID);
                    return TzCommandError.VATReportPeriodMismatch;
                }
            }
                

            // Only the first stored filter for the VATOfficialReport type and the current fiscal
            // year is used; with none, the values copied from m_reportFilter stay.
            DataTable _ReportFilterDT = null;
            _DBManager.Table = TzTable.ReportFilter;
            _DBManager.FrnFlt = _DBManager.FrnFlt.Empty | TzReportFilterFrnFilter.reportFilterFrnFilter_1;
            _DBManager.Criteria.Add(TzReportFilterFrnFilter.reportFilterFrnFilter_2, TzSQLOperator.Equal, (int)IxtaVik.TzReportType.VATOfficialReport);
            _DBManager.Criteria.Add(TzReportFilterFrnFilter.reportFilterFrnFilter_0, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
            _Error = _DBManager.dbSelect(out _ReportFilterDT);
            if (_Error != TzCommandError.OK)
                return _Error;
            if (_ReportFilterDT.Rows.Count > 0)
            {
                DataTable _NewFilterDataTable = null;
                // The stored filter is kept as bytes in filterBody and rebuilt into a table before
                // emptyBlank and printCurrentDate are copied; both columns must already exist in
                // both target tables, or the assignment throws.
                _Error = SQLTransaction.GetTableFromBytes((byte[])_ReportFilterDT.Rows[0]["filterBody"], "ReportFilter", ref _NewFilterDataTable);
                if (_Error != TzCommandError.OK)
                    return _Error;
                m_dataMember.Rows[0]["emptyBlank"] = _NewFilterDataTable.Rows[0]["emptyBlank"];
                _FilterDataTable.Rows[0]["emptyBlank"] = _NewFilterDataTable.Rows[0]["emptyBlank"]; ;
                m_dataMember.Rows[0]["printCurrentDate"] = _NewFilterDataTable.Rows[0]["printCurrentDate"];
                _FilterDataTable.Rows[0]["printCurrentDate"] = _NewFilterDataTable.Rows[0]["printCurrentDate"];
            }

            // From here on, defaults go into the new filter table only, not into m_dataMember, and
            // each is added only when the column is missing, so existing values are kept.
            m_reportFilter = _FilterDataTable;
            if (!m_reportFilter.Columns.Contains("offsetTop"))
            {
                m_reportFilter.Columns.Add("offsetTop", typeof(int));
                m_reportFilter.Rows[0]["offsetTop"] = 0;
            }

            if (!m_reportFilter.Columns.Contains("offsetLeft"))
            {
                m_reportFilter.Columns.Add("offsetLeft", typeof(int));
                m_reportFilter.Rows[0]["offsetLeft"] = 0;
            }

            if (!m_reportFilter.Columns.Contains("isRatePreprinted"))
            {
                m_reportFilter.Columns.Add("isRatePreprinted", typeof(bool));
                m_reportFilter.Rows[0]["isRatePreprinted"] = false;
            }

            if (!m_reportFilter.Columns.Contains("isReconciliation"))
            {
                m_reportFilter.Columns.Add("isReconciliation", typeof(bool));
                m_reportFilter.Rows[0]["isReconciliation"] = false;
            }

            if (!m_reportFilter.Columns.Contains("printDate"))
            {
                m_reportFilter.Columns.Add("printDate", typeof(DateTime));
                m_reportFilter.Rows[0]["printDate"] = DateTime.Now;
            }

            if (!m_reportFilter.Columns.Contains("creatorDetails"))
            {
                m_reportFilter.Columns.Add("creatorDetails", typeof(string));
                // The column's type is string, so each value is stored as text; name "A" and phone
                // "B" give "A B".
                m_reportFilter.Rows[0]["creatorDetails"] = m_reportFilter.Rows[0]["creatorName"] + " " + m_reportFilter.Rows[0]["creatorPhone"];
            }

            // When name and phone are both blank, creatorName takes creatorDetails; if
            // creatorDetails was built just above, that is a single space.
            if ((m_reportFilter.Rows[0]["creatorName"].ToString().Trim() == string.Empty) && (m_reportFilter.Rows[0]["creatorPhone"].ToString().Trim() == string.Empty))
            {
                m_reportFilter.Rows[0]["creatorName"] = m_reportFilter.Rows[0]["creatorDetails"];
            }
           
            return TzCommandError.OK;
        }

        /// <summary>
        /// Always refuses, so a saved VAT report can't be stored again through this type.
        /// </summary>
        internal override TzCommandError PrepareToSave(TzNetClient TZ_CI, IDBInfo dBInfo, DataTable dtReport)
        {
            return TzCommandError.SavingOfSavedReportsNotPossible;
        }

        internal override TzCommandError GetDataTable(TzNetClient TZ_CI, ref DataTable dtReport, bool getForEdit)
        {
            TzCommandError _Error;
            // The base load runs first; this method then replaces only reportBody in its first
            // row.
            _Error = base.GetDataTable(TZ_CI, ref dtReport, getForEdit);

            if (_Error != TzCommandError.OK)
                return _Error;

            TzDBManager _DBManager = new TzDBManager(TZ_CI);
            TzDataTable _VatPeriods = null;
            _DBManager.Table = TzTable.VATPeriod;
            // Only vatPeriodFilter_3 of the current VatPeriodID is read, and row 0 is used, so
            // that period must exist.
            _DBManager.SelFlt = _DBManager.SelFlt.Empty | TzVATPeriodFilter.vatPeriodFilter_3;
            _DBManager.Criteria.Add(TzVATPeriodFilter.vatPeriodFilter_0, TzSQLOperator.Equal, TZ_CI.VatPeriodID);
            _Error = _DBManager.dbSelect(out _VatPeriods);
            if (_Error != TzCommandError.OK)
                return _Error;

            DataTable _Report = null;
            _DBManager.Reset();
            _DBManager.Table = TzTable.Report;
            _DBManager.SelFlt = _DBManager.SelFlt.All;
            _DBManager.FrnFlt = _DBManager.FrnFlt.All;
            // The period's vatPeriodFilter_3 value is used as a Guid to find the report, further
            // restricted to TZ_CI.RepLanguageID.
            _DBManager.Criteria.Add(TzReportFilter.reportFilter_0, TzSQLOperator.Equal, _VatPeriods.Rows[0][TzVATPeriodFilter.vatPeriodFilter_3].GuidValue);
            _DBManager.Criteria.Add(TzReportFrnFilter.reportFrnFilter_1, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
            _Error = _DBManager.dbSelect(out _Report);
            if (_Error != TzCommandError.OK)
                return _Error;

            if (_Report.Rows.Count == 0)
                return TzCommandError.SavedVATOfficialReportNotFound;

            // A VATOfficialReport object is loaded from the found report row and produces the
            // body, so the saved report shows what that report kind builds.
            TzVATOfficialReport VATOfficialReportKind = new TzVATOfficialReport();
            VATOfficialReportKind.RefreshFromTable(_Report);
            _Error = VATOfficialReportKind.GetDataTable(TZ_CI, ref _Report, getForEdit);
            if (_Error != TzCommandError.OK)
                return _Error;
            
            // Only reportBody is taken from the official report; all other columns of dtReport
            // keep the values from the base load.
            dtReport.Rows[0]["reportBody"] = _Report.Rows[0]["reportBody"];

            return _Error;
        }
    }
}
