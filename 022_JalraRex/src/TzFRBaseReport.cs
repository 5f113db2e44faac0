using System;
using System.Data;
using IxtaVik;

#nullable disable
namespace JalraRex
{
  /// <summary>
  /// Evaluates configured formulas of one tree against monthly account balances of the current and
  /// previous year, and totals leaf results into their group row.
  /// </summary>
  internal abstract class TzFRBaseReport : TzOtherBaseReport
  {
    protected abstract TzFRTreeType FRTreeType { get; }

    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError filter = base.CreateFilter(TZ_CI);
      if (filter != 0)
        return filter;
      m_reportFilter.Columns.Add("dateFrom", typeof (DateTime));
      m_reportFilter.Columns.Add("dateUntil", typeof (DateTime));
      m_reportFilter.Columns.Add("prevDateFrom", typeof (DateTime));
      m_reportFilter.Columns.Add("prevDateUntil", typeof (DateTime));
      m_reportFilter.Columns.Add("hasPreviousYear", typeof (bool));
      m_reportFilter.Columns.Add("frTreeFID", typeof (int));
      m_reportFilter.Columns.Add("fiscalYearName", typeof (string));
      m_reportFilter.Columns.Add("prevFiscalYearName", typeof (string));
      DateTime d1 = DateTime.Now;
      DateTime d2 = DateTime.Now;
      DateTime d3 = DateTime.Now;
      DateTime d4 = DateTime.Now;
      TzCommandError dates = SQLTransaction.GetDates((INetClient) TZ_CI, ref d1, ref d2, TZ_CI.FiscalYearID);
      if (dates != 0)
        return dates;
      TzCommandError error = SQLTransaction.GetDates((INetClient) TZ_CI, ref d3, ref d4, TZ_CI.PreviousFiscalYearID);
      if (error != 0)
        return error;
      FilterRow["dateFrom"] = (object) d1;
      FilterRow["dateUntil"] = (object) d2;
      FilterRow["prevDateFrom"] = (object) d3;
      FilterRow["prevDateUntil"] = (object) d4;
      // Called after the date columns are filled, since those values are written first.
      TzCommandError previousYearFilter = SetPreviousYearFilter(TZ_CI);
      if (previousYearFilter != 0)
        return previousYearFilter;
      // -1 makes GetFilter pick the first tree by name once the trees are loaded.
      FilterRow["frTreeFID"] = (object) -1;
      return TzCommandError.NoError;
    }

    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
      TzCommandError filter = base.GetFilter(TZ_CI, dtFilter);
      if (filter != 0)
        return filter;
      TzDBManager tzDbManager = new TzDBManager((IDBInfo) TZ_CI, false, (IObbenixSqlConnection) null);
      DataTable dataTable1 = (DataTable) null;
      tzDbManager.Table = TzTable.FiscalYear;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzFiscalYearFilter.DateFrom | TzFiscalYearFilter.DateUntil | TzFiscalYearFilter.Name | TzFiscalYearFilter.Code;
      tzDbManager.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, (object) TZ_CI.PreviousFiscalYearID, true);
      TzCommandError error1 = tzDbManager.dbSelect(out dataTable1);
      if (error1 != 0)
        return error1;
      dataTable1.TableName = "PreviousFY";
      DataTable dataTable2 = (DataTable) null;
      tzDbManager.Table = TzTable.FRTree;
      tzDbManager.SelFlt = tzDbManager.SelFlt.All;
      tzDbManager.Criteria.Add(TzFRTreeFilter.ClientFID, TzSQLOperator.Equal, (object) TZ_CI.ClientID, true);
      tzDbManager.Criteria.Add(TzFRTreeFilter.TreeType, TzSQLOperator.Equal, (object) (int) this.FRTreeType, true);
      tzDbManager.Order.Add(TzFRTreeFilter.Name);
      TzCommandError error2 = tzDbManager.dbSelect(out dataTable2);
      if (error2 != 0)
        return error2;
      // A new filter gets the first tree in name order; when the client has no tree it stays -1
      // and the data query finds nothing.
      if ((int) FilterRow["frTreeFID"] == -1 && dataTable2.Rows.Count > 0)
        FilterRow["frTreeFID"] = dataTable2.Rows[0]["frTreeID"];
      // Reset clears the criteria of the tree query before the fiscal-year query reuses the
      // manager.
      tzDbManager.Reset();
      tzDbManager.Table = TzTable.FiscalYear;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzFiscalYearFilter.Name | TzFiscalYearFilter.Code;
      tzDbManager.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, (object) TZ_CI.FiscalYearID, true);
      DataTable dataTable3 = (DataTable) null;
      TzCommandError error3 = tzDbManager.dbSelect(out dataTable3);
      if (error3 != 0)
        return error3;
      if (dataTable3.Rows.Count > 0)
        FilterRow["fiscalYearName"] = dataTable3.Rows[0]["name"];
      // Without a previous year the name stays unset even if the record exists.
      if (dataTable1.Rows.Count > 0 && TZ_CI.IsPrevFYExists)
        FilterRow["prevFiscalYearName"] = dataTable1.Rows[0]["name"];
      TzReportBase.AddOutReportFilterTable(TZ_CI, dataTable1);
      TzReportBase.AddOutReportFilterTable(TZ_CI, dataTable2);
      return error3;
    }

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError dataMember1 = base.GetDataMember(TZ_CI);
      if (dataMember1 != 0)
        return dataMember1;
      TzDBManager tzDbManager = new TzDBManager((IDBInfo) TZ_CI, false, (IObbenixSqlConnection) null);
      TzDataTable dtData = (TzDataTable) null;
      tzDbManager.Table = TzTable.FRTreeView;
      this.OnDBManagerSelectFilter(tzDbManager);
      tzDbManager.Criteria.Add(TzFRTreeViewFilter.FRTreeFID, TzSQLOperator.Equal, (object) (int) FilterRow["frTreeFID"], true);
      TzCommandError error1 = tzDbManager.dbSelect(out dtData);
      if (error1 != 0)
        return error1;
      DataTable data = new TzDBTree((ITzDBTreeNode) new TzFRTreeViewDataRow()).BuildFixed(dtData).Export();
      data.Columns.Add("prevResult", typeof (Decimal));
      data.Columns.Add("errorString", typeof (string));
      data.Columns.Add("withError", typeof (bool));
      data.Columns.Add("prevErrorString", typeof (string));
      data.Columns.Add("prevWithError", typeof (bool));
      data.Columns.Add("groupIdentity", typeof (int));
      DateTime d1 = (DateTime) FilterRow["dateFrom"];
      DateTime d2 = (DateTime) FilterRow["dateUntil"];
      DataTable monthlyAccountBalances1 = (DataTable) null;
      TzCommandError monthlyAccountBalances2 = TZ_CI.GetMonthlyAccountBalances(TZ_CI.ClientID, d1, d2, true, out monthlyAccountBalances1);
      if (monthlyAccountBalances2 != 0)
        return monthlyAccountBalances2;
      TzScriptManagerPolish scriptManagerPolish1 = new TzScriptManagerPolish();
      scriptManagerPolish1.MethodsProvider = (IMethodsProvider) new MethodsProvider_FCR(monthlyAccountBalances1);
      TzCommandError previousYearFilter = SetPreviousYearFilter(TZ_CI);
      if (previousYearFilter != 0)
        return previousYearFilter;
      DateTime dateTime1 = (DateTime) FilterRow["prevDateFrom"];
      DateTime dateTime2 = (DateTime) FilterRow["prevDateUntil"];
      // A first fiscal year has no previous balances, so MinValue dates are passed in place of the
      // prior-year range.
      if (TZ_CI.IsFirstFiscalYear)
      {
        dateTime1 = DateTime.MinValue;
        dateTime2 = DateTime.MinValue;
      }
      DataTable monthlyAccountBalances3 = (DataTable) null;
      TzCommandError monthlyAccountBalances4 = TZ_CI.GetMonthlyAccountBalances(TZ_CI.ClientID, dateTime1, dateTime2, true, out monthlyAccountBalances3);
      if (monthlyAccountBalances4 != 0)
        return monthlyAccountBalances4;
      TzScriptManagerPolish scriptManagerPolish2 = new TzScriptManagerPolish();
      scriptManagerPolish2.MethodsProvider = (IMethodsProvider) new MethodsProvider_FCR(monthlyAccountBalances3);
      DataRow row1 = (DataRow) null;
      // Relies on tree order: each group row comes before its leaves, and a leaf adds into the
      // last group seen. Leaves before any group are evaluated but not totalled.
      foreach (DataRow row2 in data.Rows)
      {
        row2["errorString"] = (object) string.Empty;
        row2["withError"] = (object) false;
        row2["prevErrorString"] = (object) string.Empty;
        row2["prevWithError"] = (object) false;
        row2["result"] = (object) 0;
        row2["prevResult"] = (object) 0;
        TzDataRow tzDataRow = new TzDataRow(row2);
        // Node type 1 is a formula leaf; any other type starts a new group whose totals restart at
        // zero.
        if (tzDataRow[TzFRTreeViewFilter.NodeType].IntValue == 1)
        {
          string error2 = string.Empty;
          // Convert validates the formula first, so Execute runs only when no error was reported.
          object obj3 = scriptManagerPolish1.Convert(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref error2);
          if (error2 != string.Empty)
          {
            row2["errorString"] = (object) error2;
            row2["withError"] = (object) true;
          }
          else
          {
            object obj4 = scriptManagerPolish1.Execute(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref error2);
            if (error2 != string.Empty)
            {
              row2["errorString"] = (object) error2;
              row2["withError"] = (object) true;
            }
            // A null result counts as 0, and the result is still stored when Execute reports an
            // error.
            row2["result"] = obj4 == null ? (object) 0M : (object) Convert.ToDecimal(obj4);
          }
          string error3 = string.Empty;
          // The same formula is evaluated a second time against the prior-year balances, with
          // errors kept in their own columns.
          object obj5 = scriptManagerPolish2.Convert(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref error3);
          if (error3 != string.Empty)
          {
            row2["prevErrorString"] = (object) error3;
            row2["prevWithError"] = (object) true;
          }
          else
          {
            object obj6 = scriptManagerPolish2.Execute(tzDataRow[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref error3);
            if (error3 != string.Empty)
            {
              row2["prevErrorString"] = (object) error3;
              row2["prevWithError"] = (object) true;
            }
            row2["prevResult"] = obj6 == null ? (object) 0M : (object) Convert.ToDecimal(obj6);
          }
          if (row1 != null)
          {
            row2["groupIdentity"] = row1["frTreeviewID"];
            // Example: leaves with results 1.5 and 2.5 under one group leave 4.0 in the group's
            // result.
            row1["result"] = (object) ((Decimal) row1["result"] + (Decimal) row2["result"]);
            row1["prevResult"] = (object) ((Decimal) row1["prevResult"] + (Decimal) row2["prevResult"]);
          }
        }
        else
        {
          row1 = row2;
          row1["groupIdentity"] = row1["frTreeviewID"];
          row1["prevResult"] = (object) 0;
          row1["result"] = (object) 0;
        }
      }
      m_dataMember = data;
      return TzCommandError.NoError;
    }

    internal virtual void OnDBManagerSelectFilter(TzDBManager dbm)
    {
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.FrnFlt = dbm.FrnFlt.All;
    }
  }
}
