using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

#nullable disable
namespace JalraRex
{
  /// <summary>
  /// Lists fixed-asset accounts per depreciation setup with carried-forward balances, purchases,
  /// sales and depreciation amounts for the current and the prior fiscal year.
  /// </summary>
  internal class TzDepreciationTableReport : TzGLReport
  {
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError filter = base.CreateFilter(TZ_CI);
      if (filter != 0)
        return filter;
      // Only the return code of GetDates is used here; the dates themselves are discarded.
      DateTime d1 = DateTime.Now;
      DateTime d2 = DateTime.Now;
      TzCommandError dates = SQLTransaction.GetDates((INetClient) TZ_CI, ref d1, ref d2);
      if (dates != 0)
        return dates;
      m_reportFilter.Columns.Add("depreciationFID", typeof (int));
      m_reportFilter.Columns.Add("isPlaned", typeof (bool));
      DataRow dataRow = m_reportFilter.Rows[0];
      // -1 means no single depreciation setup is selected, so every setup of the client is
      // reported.
      dataRow["depreciationFID"] = (object) -1;
      dataRow["isPlaned"] = (object) true;
      return TzCommandError.NoError;
    }

    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
      TzCommandError filter = base.GetFilter(TZ_CI, dtFilter);
      if (filter != 0)
        return filter;
      TzDBManager tzDbManager = new TzDBManager((IDBInfo) TZ_CI, false, (IObbenixSqlConnection) null);
      DataTable dataTable = (DataTable) null;
      tzDbManager.Table = TzTable.Depreciation;
      tzDbManager.SelFlt = tzDbManager.SelFlt.All;
      tzDbManager.Criteria.Add(TzDepreciationFilter.ClientFID, TzSQLOperator.Equal, (object) TZ_CI.ClientID, true);
      TzCommandError error = tzDbManager.dbSelect(out dataTable);
      if (error != 0)
        return error;
      // A stored setup ID that no longer exists for this client is reset to -1, so the report
      // falls back to all setups instead of selecting nothing.
      if ((int) FilterRow["depreciationFID"] != -1)
      {
        if (dataTable.Select("depreciationID = " + FilterRow["depreciationFID"]?.ToString()).Length == 0)
          FilterRow["depreciationFID"] = (object) -1;
      }
      TzReportBase.AddOutReportFilterTable(TZ_CI, dataTable);
      return error;
    }

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzDBManager tzDbManager = new TzDBManager((IDBInfo) TZ_CI, false, (IObbenixSqlConnection) null);
      string str1 = TZ_CI.LocalizeString(LocLanguage, 96700, (string) null);
      string str2 = TZ_CI.LocalizeString(LocLanguage, 96701, (string) null);
      string str3 = TZ_CI.LocalizeString(LocLanguage, 96702, (string) null);
      string str4 = TZ_CI.LocalizeString(LocLanguage, 96703, (string) null);
      string str5 = TZ_CI.LocalizeString(LocLanguage, 96704, (string) null);
      string str6 = TZ_CI.LocalizeString(LocLanguage, 96705, (string) null);
      string str7 = TZ_CI.LocalizeString(LocLanguage, 96706, (string) null);
      string str8 = TZ_CI.LocalizeString(LocLanguage, 96707, (string) null);
      m_reportFilter.Columns.Add("balanceLoc", typeof (string));
      m_reportFilter.Columns.Add("purchaseLoc", typeof (string));
      m_reportFilter.Columns.Add("salesLoc", typeof (string));
      m_reportFilter.Columns.Add("balanceBeforeDeprLoc", typeof (string));
      m_reportFilter.Columns.Add("depreciationLoc", typeof (string));
      m_reportFilter.Columns.Add("plannedLoc", typeof (string));
      m_reportFilter.Columns.Add("balancePerLoc", typeof (string));
      m_reportFilter.Columns.Add("togetherLoc", typeof (string));
      FilterRow["balanceLoc"] = (object) str1;
      FilterRow["purchaseLoc"] = (object) str2;
      FilterRow["salesLoc"] = (object) str3;
      FilterRow["balanceBeforeDeprLoc"] = (object) str4;
      FilterRow["depreciationLoc"] = (object) str5;
      FilterRow["plannedLoc"] = (object) str6;
      FilterRow["balancePerLoc"] = (object) str7;
      FilterRow["togetherLoc"] = (object) str8;
      // Depreciation setup chosen in the filter, or -1 for all setups of the client.
      int filterRow = (int) FilterRow["depreciationFID"];
      DateTime d1 = DateTime.Now;
      DateTime d2 = DateTime.Now;
      // d1..d2 span the previous fiscal year; its balances become the carried-forward figures of
      // the current year.
      TzCommandError dates1 = SQLTransaction.GetDates((INetClient) TZ_CI, ref d1, ref d2, TZ_CI.PreviousFiscalYearID);
      if (dates1 != 0)
        return dates1;
      DateTime d3 = DateTime.Now;
      DateTime d4 = DateTime.Now;
      // d3..d4 span the year before the previous one, giving the carried-forward figures of the
      // prior-year columns.
      TzCommandError dates2 = SQLTransaction.GetDates((INetClient) TZ_CI, ref d3, ref d4, TZ_CI.PrePreviousFiscalYearID);
      if (dates2 != 0)
        return dates2;
      TzDataTable dataTable1 = (TzDataTable) null;
      tzDbManager.Table = TzTable.Depreciation;
      tzDbManager.SelFlt = tzDbManager.SelFlt.All;
      tzDbManager.Criteria.Add(TzDepreciationFilter.ClientFID, TzSQLOperator.Equal, (object) TZ_CI.ClientID, true);
      if (filterRow != -1)
        tzDbManager.Criteria.Add(TzDepreciationFilter.DepreciationID, TzSQLOperator.Equal, (object) filterRow, true);
      TzCommandError error1 = tzDbManager.dbSelect(out dataTable1);
      if (error1 != 0)
        return error1;
      DataTable dataTable2 = (DataTable) null;
      tzDbManager.Table = TzTable.COATreeView;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzCOATreeViewFilter.COATreeViewID;
      tzDbManager.FrnFlt = tzDbManager.FrnFlt.Empty;
      // With no setup selected, every tree node linked to any setup (DepreciationFID other than
      // -1) is taken.
      if (filterRow == -1)
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.NotEqual, (object) -1, true);
      else
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.Equal, (object) filterRow, true);
      // Planned nodes feed the listed accounts; unplanned nodes are loaded separately below and
      // only serve to classify contra accounts.
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.IsPlanned, TzSQLOperator.Equal, (object) true, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, (object) TZ_CI.ClientID, true);
      TzCommandError error2 = tzDbManager.dbSelect(out dataTable2);
      if (error2 != 0)
        return error2;
      DataTable dataTable3 = (DataTable) null;
      tzDbManager.Table = TzTable.COATreeView;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzCOATreeViewFilter.COATreeViewID;
      tzDbManager.FrnFlt = tzDbManager.FrnFlt.Empty;
      if (filterRow == -1)
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.NotEqual, (object) -1, true);
      else
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.Equal, (object) filterRow, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.IsPlanned, TzSQLOperator.Equal, (object) false, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, (object) TZ_CI.ClientID, true);
      TzCommandError error3 = tzDbManager.dbSelect(out dataTable3);
      if (error3 != 0)
        return error3;
      List<TzNetClient.COAAssignmentGroup> groups1 = new List<TzNetClient.COAAssignmentGroup>();
      List<TzNetClient.COAAssignmentGroup> groups2 = new List<TzNetClient.COAAssignmentGroup>();
      // Each setup gets one group in each list, keyed by its primary key, so groups1 holds planned
      // accounts and groups2 unplanned ones for the same setup.
      foreach (TzDataRow tzDataRow in dataTable1.Rows)
      {
        groups1.Add(new TzNetClient.DepreciationCOAGroup(tzDataRow.PKey.IntValue));
        groups2.Add(new TzNetClient.DepreciationCOAGroup(tzDataRow.PKey.IntValue));
      }
      ArrayList allAssignments = new ArrayList();
      TzNetClient.COAItemManager coaItemManager1 = new TzNetClient.COAItemManager(TZ_CI);
      TzCommandError assignmentItems1 = coaItemManager1.GetAssignmentItems(SQLTransaction.TableColumnToArray(dataTable2, TzCOATreeViewFilter.COATreeViewID), groups1, out allAssignments);
      if (assignmentItems1 != 0)
        return assignmentItems1;
      ArrayList allAssignments2 = new ArrayList();
      TzCommandError assignmentItems2 = coaItemManager1.GetAssignmentItems(SQLTransaction.TableColumnToArray(dataTable3, TzCOATreeViewFilter.COATreeViewID), groups2, out allAssignments2);
      if (assignmentItems2 != 0)
        return assignmentItems2;
      DataTable dtBalances1 = (DataTable) null;
      // In a first year the previous year equals the current one, so MinValue dates are passed and
      // no carried-forward balance is wanted.
      if (TZ_CI.PreviousFiscalYearID == TZ_CI.FiscalYearID)
      {
        d1 = DateTime.MinValue;
        d2 = DateTime.MinValue;
      }
      // Balances are taken only for planned accounts (allAssignments); allAssignments2 just fills
      // groups2.
      TzCommandError accountsBalanceWithDataView = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, allAssignments, d1, d2, true, false, ref dtBalances1);
      if (accountsBalanceWithDataView != 0)
        return accountsBalanceWithDataView;
      DataTable dtPostings = (DataTable) null;
      tzDbManager.Table = TzTable.Posting;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzPostingFilter.AccountFID | TzPostingFilter.VatAccountFID | TzPostingFilter.VatAcquisitionAccountFID | TzPostingFilter.Amount | TzPostingFilter.VatAmount | TzPostingFilter.ContraAccountFID | TzPostingFilter.IsDebit;
      tzDbManager.Criteria.BeginGroup();
      // A posting counts when the account is its main, VAT or acquisition-VAT account, so VAT
      // lines hitting an asset account are included.
      tzDbManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.In, (object) allAssignments, true);
      tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
      tzDbManager.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.In, (object) allAssignments, true);
      tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
      tzDbManager.Criteria.Add(TzPostingFilter.VatAcquisitionAccountFID, TzSQLOperator.In, (object) allAssignments, true);
      tzDbManager.Criteria.EndGroup();
      tzDbManager.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.Equal, (object) TZ_CI.FiscalYearID, true);
      tzDbManager.Criteria.Add(TzPostingFrnFilter.IsDeleted, TzSQLOperator.Equal, (object) false, true);
      // Postings of type 8 are left out of purchases and sales.
      tzDbManager.Criteria.Add(TzPostingFilter.PostingType, TzSQLOperator.NotEqual, (object) 8, true);
      TzCommandError error4 = tzDbManager.dbSelect(out dtPostings);
      if (error4 != 0)
        return error4;
      DataTable dtBalances2 = (DataTable) null;
      // When no pre-previous year exists, MinValue dates are passed as for the current-year
      // balance.
      if (TZ_CI.PreviousFiscalYearID == TZ_CI.PrePreviousFiscalYearID)
      {
        d3 = DateTime.MinValue;
        d4 = DateTime.MinValue;
      }
      TzCommandError accountsBalanceWithDataView2 = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, allAssignments, d3, d4, true, false, ref dtBalances2);
      if (accountsBalanceWithDataView2 != 0)
        return accountsBalanceWithDataView2;
      DataTable dtPostings2 = (DataTable) null;
      // Without a distinct previous year dtPostings2 stays null and GetAmounts returns zeros for
      // all prior-year columns.
      if (TZ_CI.PreviousFiscalYearID != TZ_CI.FiscalYearID)
      {
        tzDbManager.Table = TzTable.Posting;
        tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzPostingFilter.AccountFID | TzPostingFilter.VatAccountFID | TzPostingFilter.VatAcquisitionAccountFID | TzPostingFilter.Amount | TzPostingFilter.VatAmount | TzPostingFilter.ContraAccountFID | TzPostingFilter.IsDebit;
        tzDbManager.Criteria.BeginGroup();
        tzDbManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.In, (object) allAssignments, true);
        tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
        tzDbManager.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.In, (object) allAssignments, true);
        tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
        tzDbManager.Criteria.Add(TzPostingFilter.VatAcquisitionAccountFID, TzSQLOperator.In, (object) allAssignments, true);
        tzDbManager.Criteria.EndGroup();
        tzDbManager.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.Equal, (object) TZ_CI.PreviousFiscalYearID, true);
        tzDbManager.Criteria.Add(TzPostingFrnFilter.IsDeleted, TzSQLOperator.Equal, (object) false, true);
        tzDbManager.Criteria.Add(TzPostingFilter.PostingType, TzSQLOperator.NotEqual, (object) 8, true);
        TzCommandError error5 = tzDbManager.dbSelect(out dtPostings2);
        if (error5 != 0)
          return error5;
      }
      DataTable dataTable4 = new DataTable("DepreciationAccount");
      dataTable4.Columns.Add("depreciationRel", typeof (int));
      dataTable4.Columns.Add("code", typeof (string));
      dataTable4.Columns.Add("name", typeof (string));
      dataTable4.Columns.Add("balanceCF", typeof (Decimal));
      dataTable4.Columns.Add("purchases", typeof (Decimal));
      dataTable4.Columns.Add("purchasesDepreciation", typeof (Decimal));
      dataTable4.Columns.Add("sales", typeof (Decimal));
      dataTable4.Columns.Add("salesDepreciation", typeof (Decimal));
      dataTable4.Columns.Add("prevBalanceCF", typeof (Decimal));
      dataTable4.Columns.Add("prevPurchases", typeof (Decimal));
      dataTable4.Columns.Add("prevPurchasesDepreciation", typeof (Decimal));
      dataTable4.Columns.Add("prevSales", typeof (Decimal));
      dataTable4.Columns.Add("prevSalesDepreciation", typeof (Decimal));
      m_dataMember = dataTable1.Export();
      // Renamed so the master table and DepreciationAccount share the relation column name.
      m_dataMember.Columns["depreciationID"].ColumnName = "depreciationRel";
      foreach (TzNetClient.DepreciationCOAGroup depreciationCoaGroup in groups1)
      {
        // Exactly one setup row matches each group, since both come from dataTable1.
        DataRow row1 = m_dataMember.Select("depreciationRel = " + depreciationCoaGroup.GroupType.ToString())[0];
        ArrayList assignmentItems3 = depreciationCoaGroup.GetAssignmentItems();
        assignmentItems3.Sort();
        foreach (TzNetClient.COAItem coaItem in assignmentItems3)
        {
          DataRow row2 = dataTable4.NewRow();
          dataTable4.Rows.Add(row2);
          row2["depreciationRel"] = row1["depreciationRel"];
          row2["code"] = (object) coaItem.Code;
          row2["name"] = (object) coaItem.Name;
          // Indexing [0] assumes the balance query returns a row for every assigned account; a
          // missing account throws here.
          Decimal num7 = (Decimal) dtBalances1.Select("accountID = " + coaItem.AccountID.ToString())[0]["balance"];
          Decimal num8 = (Decimal) dtBalances2.Select("accountID = " + coaItem.AccountID.ToString())[0]["balance"];
          row2["balanceCF"] = (object) num7;
          row2["prevBalanceCF"] = (object) num8;
          Decimal num1;
          Decimal num2;
          Decimal num3;
          Decimal num4;
          GetAmounts(coaItem, dtPostings, depreciationCoaGroup, groups1, groups2, out num1, out num2, out num3, out num4);
          Decimal num9;
          Decimal num10;
          Decimal num11;
          Decimal num12;
          GetAmounts(coaItem, dtPostings2, depreciationCoaGroup, groups1, groups2, out num9, out num10, out num11, out num12);
          row2["purchases"] = (object) num1;
          row2["purchasesDepreciation"] = (object) num2;
          row2["sales"] = (object) num3;
          row2["salesDepreciation"] = (object) num4;
          row2["prevPurchases"] = (object) num9;
          row2["prevPurchasesDepreciation"] = (object) num10;
          row2["prevSales"] = (object) num11;
          row2["prevSalesDepreciation"] = (object) num12;
        }
      }
      AddRelation(m_dataMember.Columns["depreciationRel"], dataTable4.Columns["depreciationRel"]);
      TzReportBase.AddOutReportTable(TZ_CI, dataTable4);
      return TzCommandError.NoError;
    }

    /// <summary>
    /// Sums the postings of one account into purchases and sales, split by whether the contra
    /// account is an unplanned depreciation account.
    /// </summary>
    private void GetAmounts(
      TzNetClient.COAItem item,
      DataTable dtPostings,
      TzNetClient.COAAssignmentGroup group,
      List<TzNetClient.COAAssignmentGroup> depGroups,
      List<TzNetClient.COAAssignmentGroup> nominalDepGroups,
      out Decimal purchases,
      out Decimal purchasesDepreciation,
      out Decimal sales,
      out Decimal salesDepreciation)
    {
      purchases = 0M;
      purchasesDepreciation = 0M;
      sales = 0M;
      salesDepreciation = 0M;
      if (dtPostings == null)
        return;
      DataTable dataTable = dtPostings;
      string[] strArray = new string[6]
      {
        "accountFID = ",
        item.AccountID.ToString(),
        "OR vatAccountFID = ",
        item.AccountID.ToString(),
        "OR vatAcquisitionAccountFID = ",
        item.AccountID.ToString()
      };
      foreach (DataRow dataRow in dataTable.Select(string.Concat(strArray)))
      {
        Decimal num5 = 0M;
        // The posting amount is used when the account is the main account; for VAT or
        // acquisition-VAT matches the VAT amount is used instead.
        if ((int) dataRow["accountFID"] == item.AccountID)
          num5 = (Decimal) dataRow["amount"];
        else
          num5 = (Decimal) dataRow["vatAmount"];
        bool flag = (bool) dataRow["isDebit"];
        // Acquisition VAT is booked on the opposite side, so the debit flag is inverted. Example:
        // a debit posting of 100 with acquisition VAT 20 on this account adds 20 to sales, not
        // purchases.
        if ((int) dataRow["vatAcquisitionAccountFID"] == item.AccountID)
          flag = !flag;
        TzNetClient.COAItem coaItem = (TzNetClient.COAItem) null;
        // The contra account is looked up only among unplanned groups of all setups, not just the
        // current one.
        foreach (TzNetClient.COAAssignmentGroup current in nominalDepGroups)
        {
          coaItem = current.GetCOAItemByAccount((int) dataRow["contraAccountFID"]);
          if (coaItem != null)
            break;
        }
        // A contra account in an unplanned group marks the posting as depreciation: debit adds to
        // purchasesDepreciation, credit to salesDepreciation.
        if (coaItem != null)
        {
          if (flag)
            purchasesDepreciation = purchasesDepreciation + num5;
          else
            salesDepreciation = salesDepreciation + num5;
        }
        else if (flag)
          purchases = purchases + num5;
        else
          sales = sales + num5;
      }
    }

    internal override TzReportType Type => TzReportType.DepreciationTable;
  }
}
