/*
 * Shared base for reports that evaluate the formulas of a financial-report tree for the current
 * and the previous fiscal year. CreateFilter stores both years' date ranges and sets the tree
 * selection to -1. GetFilter offers the client's trees of the subclass's FRTreeType ordered by
 * name, picks the first when none is chosen, and fills the year names. GetDataMember needs those
 * filter values. It loads the chosen tree's nodes, evaluates each formula node against monthly
 * account balances of each year, and adds the results into the group row before them. Subclasses
 * supply FRTreeType and may narrow the loaded columns through OnDBManagerSelectFilter.
 */
using System;
using System.Data;
using IxtaVik;

#nullable disable
namespace JalraRex
{
  internal abstract class TzFRBaseReport : TzOtherBaseReport
  {
    /// <summary>
    /// Chooses which trees GetFilter offers; its integer value is compared with the tree type
    /// column.
    /// </summary>
    protected abstract TzFRTreeType FRTreeType { get; }

    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError baseError = base.CreateFilter(TZ_CI);
      if (baseError != TzCommandError.NoError)
        return baseError;
      m_reportFilter.Columns.Add("dateFrom", typeof (DateTime));
      m_reportFilter.Columns.Add("dateUntil", typeof (DateTime));
      m_reportFilter.Columns.Add("prevDateFrom", typeof (DateTime));
      m_reportFilter.Columns.Add("prevDateUntil", typeof (DateTime));
      m_reportFilter.Columns.Add("hasPreviousYear", typeof (bool));
      m_reportFilter.Columns.Add("frTreeFID", typeof (int));
      m_reportFilter.Columns.Add("fiscalYearName", typeof (string));
      m_reportFilter.Columns.Add("prevFiscalYearName", typeof (string));
      DateTime dateFrom = DateTime.Now;
      DateTime dateUntil = DateTime.Now;
      DateTime prevDateFrom = DateTime.Now;
      DateTime prevDateUntil = DateTime.Now;
      TzCommandError currentYearError = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil, TZ_CI.FiscalYearID);
      if (currentYearError != TzCommandError.NoError)
        return currentYearError;
      // The previous year's range is read as well, so both ranges are in FilterRow before
      // SetPreviousYearFilter runs.
      TzCommandError previousYearError = SQLTransaction.GetDates(TZ_CI, ref prevDateFrom, ref prevDateUntil, TZ_CI.PreviousFiscalYearID);
      if (previousYearError != TzCommandError.NoError)
        return previousYearError;
      FilterRow["dateFrom"] = dateFrom;
      FilterRow["dateUntil"] = dateUntil;
      FilterRow["prevDateFrom"] = prevDateFrom;
      FilterRow["prevDateUntil"] = prevDateUntil;
      TzCommandError previousYearFilterError = SetPreviousYearFilter(TZ_CI);
      if (previousYearFilterError != TzCommandError.NoError)
        return previousYearFilterError;
      // -1 means no tree chosen yet; GetFilter replaces it with the first tree when one exists.
      FilterRow["frTreeFID"] = -1;
      return TzCommandError.NoError;
    }

    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
      TzCommandError baseError = base.GetFilter(TZ_CI, dtFilter);
      if (baseError != TzCommandError.NoError)
        return baseError;
      TzDBManager tzDbManager = new TzDBManager(TZ_CI, false, null);
      DataTable dtPreviousFY = null;
      tzDbManager.Table = TzTable.FiscalYear;
      // Dates, name and code of the previous fiscal year, published under the table name
      // "PreviousFY".
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzFiscalYearFilter.DateFrom | TzFiscalYearFilter.DateUntil | TzFiscalYearFilter.Name | TzFiscalYearFilter.Code;
      tzDbManager.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.PreviousFiscalYearID, true);
      TzCommandError previousFYError = tzDbManager.dbSelect(out dtPreviousFY);
      if (previousFYError != TzCommandError.NoError)
        return previousFYError;
      dtPreviousFY.TableName = "PreviousFY";
      DataTable dtTrees = null;
      tzDbManager.Table = TzTable.FRTree;
      tzDbManager.SelFlt = tzDbManager.SelFlt.All;
      tzDbManager.Criteria.Add(TzFRTreeFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
      tzDbManager.Criteria.Add(TzFRTreeFilter.TreeType, TzSQLOperator.Equal, (object) (int) this.FRTreeType, true);
      tzDbManager.Order.Add(TzFRTreeFilter.Name);
      TzCommandError treesError = tzDbManager.dbSelect(out dtTrees);
      if (treesError != TzCommandError.NoError)
        return treesError;
      // With no trees of this type the selection stays -1, and GetDataMember then queries nodes
      // for tree -1.
      if ((int) FilterRow["frTreeFID"] == -1 && dtTrees.Rows.Count > 0)
        FilterRow["frTreeFID"] = dtTrees.Rows[0]["frTreeID"];
      tzDbManager.Reset();
      tzDbManager.Table = TzTable.FiscalYear;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzFiscalYearFilter.Name | TzFiscalYearFilter.Code;
      tzDbManager.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
      DataTable dtFiscalYear = null;
      TzCommandError fiscalYearError = tzDbManager.dbSelect(out dtFiscalYear);
      if (fiscalYearError != TzCommandError.NoError)
        return fiscalYearError;
      // The year names are written only when a row is found; prevFiscalYearName also needs
      // IsPrevFYExists.
      if (dtFiscalYear.Rows.Count > 0)
        FilterRow["fiscalYearName"] = dtFiscalYear.Rows[0]["name"];
      if (dtPreviousFY.Rows.Count > 0 && TZ_CI.IsPrevFYExists)
        FilterRow["prevFiscalYearName"] = dtPreviousFY.Rows[0]["name"];
      TzReportBase.AddOutReportFilterTable(TZ_CI, dtPreviousFY);
      TzReportBase.AddOutReportFilterTable(TZ_CI, dtTrees);
      // fiscalYearError is NoError at this point.
      return fiscalYearError;
    }

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError baseError = base.GetDataMember(TZ_CI);
      if (baseError != TzCommandError.NoError)
        return baseError;
      TzDBManager tzDbManager = new TzDBManager(TZ_CI, false, null);
      TzDataTable dtData = null;
      tzDbManager.Table = TzTable.FRTreeView;
      // The hook decides which columns are loaded; the base version loads all own and foreign
      // columns.
      this.OnDBManagerSelectFilter(tzDbManager);
      tzDbManager.Criteria.Add(TzFRTreeViewFilter.FRTreeFID, TzSQLOperator.Equal, (object) (int) FilterRow["frTreeFID"], true);
      TzCommandError dataError = tzDbManager.dbSelect(out dtData);
      if (dataError != TzCommandError.NoError)
        return dataError;
      // The flat node rows are arranged by TzDBTree and exported to a plain DataTable, which then
      // gets per-row columns for the previous result, error texts and group link.
      DataTable data = new TzDBTree((ITzDBTreeNode) new TzFRTreeViewDataRow()).BuildFixed(dtData).Export();
      data.Columns.Add("prevResult", typeof (Decimal));
      data.Columns.Add("errorString", typeof (string));
      data.Columns.Add("withError", typeof (bool));
      data.Columns.Add("prevErrorString", typeof (string));
      data.Columns.Add("prevWithError", typeof (bool));
      data.Columns.Add("groupIdentity", typeof (int));
      DateTime dateFrom = (DateTime) FilterRow["dateFrom"];
      DateTime dateUntil = (DateTime) FilterRow["dateUntil"];
      DataTable dtBalances = null;
      // Current-year formulas run against the monthly balances of the current range through
      // MethodsProvider_FCR.
      TzCommandError balancesError = TZ_CI.GetMonthlyAccountBalances(TZ_CI.ClientID, dateFrom, dateUntil, true, out dtBalances);
      if (balancesError != TzCommandError.NoError)
        return balancesError;
      TzScriptManagerPolish scriptManager = new TzScriptManagerPolish();
      scriptManager.MethodsProvider = new MethodsProvider_FCR(dtBalances);
      // SetPreviousYearFilter runs again before the previous-year dates are read back from
      // FilterRow.
      TzCommandError previousYearFilterError = SetPreviousYearFilter(TZ_CI);
      if (previousYearFilterError != TzCommandError.NoError)
        return previousYearFilterError;
      DateTime prevDateFrom = (DateTime) FilterRow["prevDateFrom"];
      DateTime prevDateUntil = (DateTime) FilterRow["prevDateUntil"];
      // In the first fiscal year both previous dates become DateTime.MinValue instead of the
      // stored range.
      if (TZ_CI.IsFirstFiscalYear)
      {
        prevDateFrom = DateTime.MinValue;
        prevDateUntil = DateTime.MinValue;
      }
      DataTable dtPrevBalances = null;
      TzCommandError prevBalancesError = TZ_CI.GetMonthlyAccountBalances(TZ_CI.ClientID, prevDateFrom, prevDateUntil, true, out dtPrevBalances);
      if (prevBalancesError != TzCommandError.NoError)
        return prevBalancesError;
      TzScriptManagerPolish prevScriptManager = new TzScriptManagerPolish();
      prevScriptManager.MethodsProvider = new MethodsProvider_FCR(dtPrevBalances);
      DataRow groupRow = null;
      // Row order matters: a non-formula row starts a group and each later formula row adds into
      // it. Example: a group row with id 10 followed by formulas giving 120 and 30 ends with
      // result 150, and both formula rows get groupIdentity 10. Formula rows before any group row
      // are not summed and keep no groupIdentity.
      foreach (DataRow row in data.Rows)
      {
        row["errorString"] = string.Empty;
        row["withError"] = false;
        row["prevErrorString"] = string.Empty;
        row["prevWithError"] = false;
        row["result"] = 0;
        row["prevResult"] = 0;
        TzDataRow tzDataRow = new TzDataRow(row);
        if (tzDataRow[TzFRTreeViewFilter.NodeType].IntValue == 1)
        {
          string error = string.Empty;
          // Convert checks the formula first; on a conversion error Execute is skipped and the
          // result stays 0.
          object converted = scriptManager.Convert(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref error);
          if (error != string.Empty)
          {
            row["errorString"] = error;
            row["withError"] = true;
          }
          else
          {
            // An error during Execute is recorded, but the returned value is still stored, with
            // null becoming 0.
            object value = scriptManager.Execute(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref error);
            if (error != string.Empty)
            {
              row["errorString"] = error;
              row["withError"] = true;
            }
            row["result"] = value == null ? (object) 0M : (object) Convert.ToDecimal(value);
          }
          string prevError = string.Empty;
          // The previous year is evaluated separately, with a script manager bound to the
          // previous-year balances, so its errors are tracked apart from the current year's.
          object prevConverted = prevScriptManager.Convert(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref prevError);
          if (prevError != string.Empty)
          {
            row["prevErrorString"] = prevError;
            row["prevWithError"] = true;
          }
          else
          {
            object prevValue = prevScriptManager.Execute(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref prevError);
            if (prevError != string.Empty)
            {
              row["prevErrorString"] = prevError;
              row["prevWithError"] = true;
            }
            row["prevResult"] = prevValue == null ? (object) 0M : (object) Convert.ToDecimal(prevValue);
          }
          if (groupRow != null)
          {
            row["groupIdentity"] = groupRow["frTreeviewID"];
            groupRow["result"] = ((Decimal) groupRow["result"] + (Decimal) row["result"]);
            groupRow["prevResult"] = ((Decimal) groupRow["prevResult"] + (Decimal) row["prevResult"]);
          }
        }
        else
        {
          // A non-formula row becomes the current group; its totals restart at 0 before its
          // formula rows add to them.
          groupRow = row;
          groupRow["groupIdentity"] = groupRow["frTreeviewID"];
          groupRow["prevResult"] = 0;
          groupRow["result"] = 0;
        }
      }
      m_dataMember = data;
      return TzCommandError.NoError;
    }

    /// <summary>
    /// Default column selection; overrides can narrow what is read from the tree view table.
    /// </summary>
    internal virtual void OnDBManagerSelectFilter(TzDBManager dbm)
    {
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.FrnFlt = dbm.FrnFlt.All;
    }
  }
}
