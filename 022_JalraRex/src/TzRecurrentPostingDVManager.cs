/*
 * Data view manager for recurrent postings. The constructor takes the execution date, daily
 * rounding and a person-role source filter from an optional RecurrentSettings input row. Without
 * that row it uses today, true and all three roles. FillSchema adds the account, client account,
 * cost center and user account tables to the output. FillDBManager limits the query to the client,
 * the selected roles and the current fiscal year's date range, then passes the execution date and
 * rounding as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal class TzRecurrentPostingDVManager : TzDBDataViewManager
    {
        public DateTime ExecutionDate { get; private set; }
        public Boolean DailyRounding { get; private set; }
        public TzPersonRoleFilterEnum SourceFilter { get; private set; }

        internal TzRecurrentPostingDVManager(TzNetClient TZ_CI) : base(TZ_CI)
        {
            ExecutionDate = DateTime.Today;
            DailyRounding = true;
            SourceFilter = TzPersonRoleFilterEnum.Debtor | TzPersonRoleFilterEnum.Creditor | TzPersonRoleFilterEnum.VATUnit;

            // The check asks for one row holding these three fields with these types, and the
            // defaults above stay unless it returns NoError.
            if (SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "RecurrentSettings", 1, "executionDate", typeof(DateTime), "dailyRounding", typeof(Boolean), "sourceFilter", typeof(Int32)) == TzCommandError.NoError)
            {
                ExecutionDate = (DateTime)TZ_CI.ds_in.Tables["RecurrentSettings"].Rows[0]["executionDate"];
                DailyRounding = (Boolean)TZ_CI.ds_in.Tables["RecurrentSettings"].Rows[0]["dailyRounding"];
                SourceFilter = (TzPersonRoleFilterEnum)(Int32)TZ_CI.ds_in.Tables["RecurrentSettings"].Rows[0]["sourceFilter"];
            }
        }

        protected override TzDataViewEnum DataViewType
        {
            get
            {
                return TzDataViewEnum.RecurrentPosting;
            }
        }

        internal override TzCommandError FillSchema()
        {
            // One TzDBManager serves both selects below, and each select assigns Table, fields and
            // order before calling dbSelect.
            TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

            TzCommandError error = base.FillSchema();
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            DataTable dtAccount = null;
            error = OnAT.GetAccountTable(TZ_CI, ref dtAccount, -1);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            dbm.Table = TzTable.ClientAccount;
            // Only ClientAccountGuid is selected, and only for the current client.
            dbm.SelFlt = dbm.SelFlt.Empty | TzCurrencyFilter.ClientAccountGuid;
            dbm.FrnFlt = dbm.FrnFlt.Empty;
            dbm.Criteria.Add(TzCurrencyFilter.ClientGuid, TzSQLOperator.Equals, TZ_CI.ClientID);
            dbm.Order.Add(TzCurrencyFilter.ClientAccountGuid);
            DataTable dtClientAccount = null;
            error = dbm.dbSelect(out dtClientAccount);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            DataTable dtCostCenter = null;
            error = TZ_CI.GetCostCenterTable(true, null, true, ref dtCostCenter);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            dbm.Table = TzTable.UserAccount;
            dbm.SelFlt = dbm.SelFlt.Empty | TzUserAccountFilter.UserGuid;
            dbm.FrnFlt = dbm.FrnFlt.Empty;
            dbm.Order.Add(TzUserAccountFilter.UserGuid);
            DataTable dtUserAccount = null;
            error = dbm.dbSelect(out dtUserAccount);
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            // The four tables are added only after every lookup has succeeded, so an early error
            // returns with none of them in the output.
            TZ_CI.AddOutTable(dtAccount);
            TZ_CI.AddOutTable(dtClientAccount);
            TZ_CI.AddOutTable(dtCostCenter);
            TZ_CI.AddOutTable(dtUserAccount);

            return error;
        }

        /// <summary>
        /// Export of this view is not filtered by fiscal year.
        /// </summary>
        protected override Boolean UseFiscalYearFilerOnExport
        {
            get
            {
                return false;
            }
        }

        protected override TzFilter GetExportFilter()
        {
            // Adds RecurrentPostingDetail to the base export tables.
            return base.GetExportFilter() | TzTable.RecurrentPostingDetail;
        }

        internal override TzCommandError FillDBManager(TzDBManager dbm, Boolean onlyVisible)
        {
            TzCommandError ce = base.FillDBManager(dbm, onlyVisible);

            DataSet ds_in = TZ_CI.ds_in;
            DataSet ds_out = TZ_CI.ds_out;

            DateTime dateBeginYear = DateTime.Now; // przypisanie wartości tymczasowej
            DateTime dateEndYear = DateTime.Now; // przypisanie wartości tymczasowej
            // GetDates replaces both placeholder values with the current fiscal year's begin and
            // end dates.
            ce = SQLTransaction.GetDates(TZ_CI, ref dateBeginYear, ref dateEndYear);
            if (ce != TzCommandError.NoError)
            {
                return ce;
            }

            // odczyt FiscalYearTable
            TzDBManager dbmFiscalYear = new TzDBManager(TZ_CI, false, null);
            dbmFiscalYear.Table = TzTable.FiscalYear;
            dbmFiscalYear.SelFlt = dbmFiscalYear.SelFlt.Empty | TzFiscalYearFilter.FiscalYearID;
            dbmFiscalYear.Criteria.Add(TzFiscalYearFilter.ClientGuid, TzSQLOperator.Equals, TZ_CI.ClientID);
            // The fiscal years are ordered by BeginDate, so row 0 is the earliest year and the
            // last row is the latest.
            dbmFiscalYear.Order.Add(TzFiscalYearFilter.BeginDate);

            TzDataTable dtFiscalYear;
            ce = dbmFiscalYear.dbSelect(out dtFiscalYear);
            if (ce != TzCommandError.NoError)
            {
                return ce;
            }

            // dodawanie kryterium do filtra
            List<Int32> sources = new List<Int32>();
            // Each flag set in SourceFilter is mapped to its PersonRole value. Example: Debtor |
            // Creditor gives two roles and an IN criterion, while all three flags give no role
            // criterion at all.
            if ((SourceFilter & TzPersonRoleFilterEnum.Debtor) > 0)
            {
                sources.Add((Int32)PersonRole.Debtor);
            }

            if ((SourceFilter & TzPersonRoleFilterEnum.Creditor) > 0)
            {
                sources.Add((Int32)PersonRole.Creditor);
            }

            if ((SourceFilter & TzPersonRoleFilterEnum.VATUnit) > 0)
            {
                sources.Add((Int32)PersonRole.VATUnit);
            }

            // With no flag set, the list holds only 0, so the IN criterion below still has one
            // value.
            if (sources.Count == 0)
            {
                sources.Add(0);
            }

            // Whether the current fiscal year is the client's earliest or latest decides which
            // date bounds are added.
            Boolean isFirstDateOfFiscalYear = TZ_CI.FiscalYearID == dtFiscalYear.Rows[0].ID;
            Boolean isLastDateOfFiscalYear = TZ_CI.FiscalYearID == dtFiscalYear.Rows[dtFiscalYear.Rows.Count - 1].ID;

            dbm.Criteria.Add(TzRecurrentPostingFrnFilter.ClientGuid, TzSQLOperator.Equals, TZ_CI.ClientID);
            if (sources.Count != 3)
            {
                dbm.Criteria.Add(TzRecurrentPostingFrnFilter.PersonRoleEnum, TzSQLOperator.In, sources.ToArray());
            }

            dbm.Criteria.GroupOperator(TzSQLGroupOperator.And);

            // Outside the latest fiscal year, a posting must begin or end on or before the year's
            // end date; in the latest year there is no upper bound.
            if (!isLastDateOfFiscalYear)
            {
                dbm.Criteria.BeginGroup();
                dbm.Criteria.Add(TzRecurrentPostingFrnFilter.BeginValid, TzSQLOperator.LessOrEqual, dateEndYear);
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                dbm.Criteria.Add(TzRecurrentPostingFrnFilter.EndValid, TzSQLOperator.LessOrEqual, dateEndYear);
                dbm.Criteria.EndGroup();
            }

            // Outside the earliest fiscal year, the next execution or the end of validity must
            // fall on or after the year's begin date; in the earliest year there is no lower
            // bound.
            if (!isFirstDateOfFiscalYear)
            {
                dbm.Criteria.BeginGroup();
                dbm.Criteria.Add(TzRecurrentPostingFrnFilter.NextExecutionDate, TzSQLOperator.GreaterOrEqual, dateBeginYear);
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                dbm.Criteria.Add(TzRecurrentPostingFrnFilter.EndValid, TzSQLOperator.GreaterOrEqual, dateBeginYear);
                dbm.Criteria.EndGroup();
            }

            // The execution date and rounding are passed as query parameters, not as criteria.
            dbm.SetParam(TzFieldParam.ExecutionDate, ExecutionDate);
            dbm.SetParam(TzFieldParam.DailyRounding, DailyRounding);  

            return ce;
        }  
    }
}
