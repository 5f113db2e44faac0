/*
 * Builds a depreciation table report: one parent row per depreciation setup of the client, each
 * with one child row per planned account. CreateFilter adds the setup selection, where -1 means
 * all setups, and GetFilter lists the client's setups and drops a selection that no longer exists.
 * GetDataMember reads that selection from FilterRow, so CreateFilter must run first. It loads
 * planned and unplanned chart-of-accounts nodes and resolves them into per-setup account groups.
 * It then reads carried-forward balances for two earlier years and postings for the current and
 * previous year. GetAmounts splits each account's postings into purchases and sales, and into
 * depreciation or not by the contra account.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

#nullable disable
namespace JalraRex
{
  internal class TzDepreciationTableReport : TzGLReport
  {
    /// <summary>
    /// Extends the base filter with the setup choice. The date lookup only has to succeed here; an
    /// error from it aborts filter creation.
    /// </summary>
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError baseError = base.CreateFilter(TZ_CI);
      if (baseError != TzCommandError.NoError)
        return baseError;
      DateTime dateFrom = DateTime.Now;
      DateTime dateUntil = DateTime.Now;
      TzCommandError datesError = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
      if (datesError != TzCommandError.NoError)
        return datesError;
      m_reportFilter.Columns.Add("depreciationFID", typeof (int));
      m_reportFilter.Columns.Add("isPlaned", typeof (bool));
      // Assumes the base filter already holds its single row, which receives the defaults: -1 (all
      // setups) and isPlaned true.
      DataRow dataRow = m_reportFilter.Rows[0];
      dataRow["depreciationFID"] = -1;
      dataRow["isPlaned"] = true;
      return TzCommandError.NoError;
    }

    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
      TzCommandError baseError = base.GetFilter(TZ_CI, dtFilter);
      if (baseError != TzCommandError.NoError)
        return baseError;
      // Loads every depreciation setup of the current client, both to offer as choices and to
      // validate the stored selection.
      TzDBManager tzDbManager = new TzDBManager(TZ_CI, false, null);
      DataTable dtDepreciations = null;
      tzDbManager.Table = TzTable.Depreciation;
      tzDbManager.SelFlt = tzDbManager.SelFlt.All;
      tzDbManager.Criteria.Add(TzDepreciationFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
      TzCommandError error = tzDbManager.dbSelect(out dtDepreciations);
      if (error != TzCommandError.NoError)
        return error;
      // A stored setup id that is no longer among the client's setups is reset to -1, so
      // GetDataMember falls back to all setups instead of an empty report.
      if ((int) FilterRow["depreciationFID"] != -1)
      {
        if (dtDepreciations.Select("depreciationID = " + FilterRow["depreciationFID"]?.ToString()).Length == 0)
          FilterRow["depreciationFID"] = -1;
      }
      // The setup list is published as a filter table for the caller to pick from.
      TzReportBase.AddOutReportFilterTable(TZ_CI, dtDepreciations);
      return error;
    }

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzDBManager tzDbManager = new TzDBManager(TZ_CI, false, null);
      // Captions are resolved in the report language and stored in FilterRow so the layout can
      // show them without looking them up itself.
      string balanceText = TZ_CI.LocalizeString(LocLanguage, 96700, (string) null);
      string purchaseText = TZ_CI.LocalizeString(LocLanguage, 96701, (string) null);
      string salesText = TZ_CI.LocalizeString(LocLanguage, 96702, (string) null);
      string balanceBeforeDeprText = TZ_CI.LocalizeString(LocLanguage, 96703, (string) null);
      string depreciationText = TZ_CI.LocalizeString(LocLanguage, 96704, (string) null);
      string plannedText = TZ_CI.LocalizeString(LocLanguage, 96705, (string) null);
      string balancePerText = TZ_CI.LocalizeString(LocLanguage, 96706, (string) null);
      string togetherText = TZ_CI.LocalizeString(LocLanguage, 96707, (string) null);
      m_reportFilter.Columns.Add("balanceLoc", typeof (string));
      m_reportFilter.Columns.Add("purchaseLoc", typeof (string));
      m_reportFilter.Columns.Add("salesLoc", typeof (string));
      m_reportFilter.Columns.Add("balanceBeforeDeprLoc", typeof (string));
      m_reportFilter.Columns.Add("depreciationLoc", typeof (string));
      m_reportFilter.Columns.Add("plannedLoc", typeof (string));
      m_reportFilter.Columns.Add("balancePerLoc", typeof (string));
      m_reportFilter.Columns.Add("togetherLoc", typeof (string));
      FilterRow["balanceLoc"] = balanceText;
      FilterRow["purchaseLoc"] = purchaseText;
      FilterRow["salesLoc"] = salesText;
      FilterRow["balanceBeforeDeprLoc"] = balanceBeforeDeprText;
      FilterRow["depreciationLoc"] = depreciationText;
      FilterRow["plannedLoc"] = plannedText;
      FilterRow["balancePerLoc"] = balancePerText;
      FilterRow["togetherLoc"] = togetherText;
      // -1 selects every setup of the client; any other value narrows the setup query and both
      // node queries to that one setup.
      int depreciationId = (int) FilterRow["depreciationFID"];
      DateTime prevDateFrom = DateTime.Now;
      DateTime prevDateUntil = DateTime.Now;
      // prevDateFrom..prevDateUntil span the previous fiscal year; its balances become the carried-forward figures of
      // the current year.
      TzCommandError prevYearDatesError = SQLTransaction.GetDates(TZ_CI, ref prevDateFrom, ref prevDateUntil, TZ_CI.PreviousFiscalYearID);
      if (prevYearDatesError != TzCommandError.NoError)
        return prevYearDatesError;
      DateTime prePrevDateFrom = DateTime.Now;
      DateTime prePrevDateUntil = DateTime.Now;
      // prePrevDateFrom..prePrevDateUntil span the year before the previous one, giving the carried-forward figures of the
      // prior-year columns.
      TzCommandError prePrevYearDatesError = SQLTransaction.GetDates(TZ_CI, ref prePrevDateFrom, ref prePrevDateUntil, TZ_CI.PrePreviousFiscalYearID);
      if (prePrevYearDatesError != TzCommandError.NoError)
        return prePrevYearDatesError;
      TzDataTable dtDepreciations = null;
      tzDbManager.Table = TzTable.Depreciation;
      tzDbManager.SelFlt = tzDbManager.SelFlt.All;
      tzDbManager.Criteria.Add(TzDepreciationFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
      // The extra criterion is added only for a specific setup; with -1 the query returns all of
      // the client's setups.
      if (depreciationId != -1)
        tzDbManager.Criteria.Add(TzDepreciationFilter.DepreciationID, TzSQLOperator.Equal, depreciationId, true);
      TzCommandError depreciationsError = tzDbManager.dbSelect(out dtDepreciations);
      if (depreciationsError != TzCommandError.NoError)
        return depreciationsError;
      // Only node ids are read. With -1, any node tied to some setup (DepreciationFID not -1)
      // qualifies; otherwise only nodes of the chosen setup.
      DataTable dtPlannedNodes = null;
      tzDbManager.Table = TzTable.COATreeView;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzCOATreeViewFilter.COATreeViewID;
      tzDbManager.FrnFlt = tzDbManager.FrnFlt.Empty;
      if (depreciationId == -1)
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.NotEqual, -1, true);
      else
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.Equal, depreciationId, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.IsPlanned, TzSQLOperator.Equal, true, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
      TzCommandError plannedNodesError = tzDbManager.dbSelect(out dtPlannedNodes);
      if (plannedNodesError != TzCommandError.NoError)
        return plannedNodesError;
      // Same node query as above except IsPlanned is false; these accounts are used only to
      // recognise depreciation postings by their contra account.
      DataTable dtUnplannedNodes = null;
      tzDbManager.Table = TzTable.COATreeView;
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzCOATreeViewFilter.COATreeViewID;
      tzDbManager.FrnFlt = tzDbManager.FrnFlt.Empty;
      if (depreciationId == -1)
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.NotEqual, -1, true);
      else
        tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.DepreciationFID, TzSQLOperator.Equal, depreciationId, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.IsPlanned, TzSQLOperator.Equal, false, true);
      tzDbManager.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
      TzCommandError unplannedNodesError = tzDbManager.dbSelect(out dtUnplannedNodes);
      if (unplannedNodesError != TzCommandError.NoError)
        return unplannedNodesError;
      List<TzNetClient.COAAssignmentGroup> plannedGroups = new List<TzNetClient.COAAssignmentGroup>();
      List<TzNetClient.COAAssignmentGroup> unplannedGroups = new List<TzNetClient.COAAssignmentGroup>();
      // Each setup gets one group in each list, keyed by its primary key, so plannedGroups holds planned
      // accounts and unplannedGroups unplanned ones for the same setup.
      foreach (TzDataRow tzDataRow in dtDepreciations.Rows)
      {
        // Both lists get a group for the same setup key, so a setup with no unplanned nodes still
        // has an (empty) unplanned group.
        plannedGroups.Add(new TzNetClient.DepreciationCOAGroup(tzDataRow.PKey.IntValue));
        unplannedGroups.Add(new TzNetClient.DepreciationCOAGroup(tzDataRow.PKey.IntValue));
      }
      ArrayList allAssignments = new ArrayList();
      TzNetClient.COAItemManager coaItemManager = new TzNetClient.COAItemManager(TZ_CI);
      // The node ids are flattened to an array for the lookup. allAssignments, the account list
      // from this call, drives both balance lookups and both posting queries below.
      TzCommandError plannedItemsError = coaItemManager.GetAssignmentItems(SQLTransaction.TableColumnToArray(dtPlannedNodes, TzCOATreeViewFilter.COATreeViewID), plannedGroups, out allAssignments);
      if (plannedItemsError != TzCommandError.NoError)
        return plannedItemsError;
      ArrayList allUnplannedAssignments = new ArrayList();
      TzCommandError unplannedItemsError = coaItemManager.GetAssignmentItems(SQLTransaction.TableColumnToArray(dtUnplannedNodes, TzCOATreeViewFilter.COATreeViewID), unplannedGroups, out allUnplannedAssignments);
      if (unplannedItemsError != TzCommandError.NoError)
        return unplannedItemsError;
      DataTable dtBalancesCF = null;
      // If the previous fiscal year is the current one, both dates are set to DateTime.MinValue
      // rather than reusing the current year's range for the carried-forward balances.
      if (TZ_CI.PreviousFiscalYearID == TZ_CI.FiscalYearID)
      {
        prevDateFrom = DateTime.MinValue;
        prevDateUntil = DateTime.MinValue;
      }
      // Balances are taken only for planned accounts (allAssignments); allUnplannedAssignments just fills
      // unplannedGroups.
      TzCommandError balancesError = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, allAssignments, prevDateFrom, prevDateUntil, true, false, ref dtBalancesCF);
      if (balancesError != TzCommandError.NoError)
        return balancesError;
      DataTable dtPostings = null;
      tzDbManager.Table = TzTable.Posting;
      // Only the columns GetAmounts reads are selected. A posting matches when a planned account
      // is its main, VAT or VAT acquisition account; the grouped OR keeps these three alternatives
      // together under the year, deletion and posting-type conditions.
      tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzPostingFilter.AccountFID | TzPostingFilter.VatAccountFID | TzPostingFilter.VatAcquisitionAccountFID | TzPostingFilter.Amount | TzPostingFilter.VatAmount | TzPostingFilter.ContraAccountFID | TzPostingFilter.IsDebit;
      tzDbManager.Criteria.BeginGroup();
      tzDbManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.In, allAssignments, true);
      tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
      tzDbManager.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.In, allAssignments, true);
      tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
      tzDbManager.Criteria.Add(TzPostingFilter.VatAcquisitionAccountFID, TzSQLOperator.In, allAssignments, true);
      tzDbManager.Criteria.EndGroup();
      tzDbManager.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
      tzDbManager.Criteria.Add(TzPostingFrnFilter.IsDeleted, TzSQLOperator.Equal, false, true);
      tzDbManager.Criteria.Add(TzPostingFilter.PostingType, TzSQLOperator.NotEqual, 8, true);
      TzCommandError postingsError = tzDbManager.dbSelect(out dtPostings);
      if (postingsError != TzCommandError.NoError)
        return postingsError;
      DataTable dtPrevBalancesCF = null;
      // Same fallback for the prior-year carried-forward balances when the previous and
      // pre-previous years coincide.
      if (TZ_CI.PreviousFiscalYearID == TZ_CI.PrePreviousFiscalYearID)
      {
        prePrevDateFrom = DateTime.MinValue;
        prePrevDateUntil = DateTime.MinValue;
      }
      TzCommandError prevBalancesError = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, allAssignments, prePrevDateFrom, prePrevDateUntil, true, false, ref dtPrevBalancesCF);
      if (prevBalancesError != TzCommandError.NoError)
        return prevBalancesError;
      DataTable dtPrevPostings = null;
      // Without a distinct previous year dtPrevPostings stays null and GetAmounts returns zeros for
      // all prior-year columns.
      if (TZ_CI.PreviousFiscalYearID != TZ_CI.FiscalYearID)
      {
        // Same posting query as for the current year, limited to the previous fiscal year.
        tzDbManager.Table = TzTable.Posting;
        tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzPostingFilter.AccountFID | TzPostingFilter.VatAccountFID | TzPostingFilter.VatAcquisitionAccountFID | TzPostingFilter.Amount | TzPostingFilter.VatAmount | TzPostingFilter.ContraAccountFID | TzPostingFilter.IsDebit;
        tzDbManager.Criteria.BeginGroup();
        tzDbManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.In, allAssignments, true);
        tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
        tzDbManager.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.In, allAssignments, true);
        tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
        tzDbManager.Criteria.Add(TzPostingFilter.VatAcquisitionAccountFID, TzSQLOperator.In, allAssignments, true);
        tzDbManager.Criteria.EndGroup();
        tzDbManager.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.PreviousFiscalYearID, true);
        tzDbManager.Criteria.Add(TzPostingFrnFilter.IsDeleted, TzSQLOperator.Equal, false, true);
        tzDbManager.Criteria.Add(TzPostingFilter.PostingType, TzSQLOperator.NotEqual, 8, true);
        TzCommandError prevPostingsError = tzDbManager.dbSelect(out dtPrevPostings);
        if (prevPostingsError != TzCommandError.NoError)
          return prevPostingsError;
      }
      // Child table holding one row per planned account per setup, with current-year and
      // prior-year figures side by side.
      DataTable dtAccounts = new DataTable("DepreciationAccount");
      dtAccounts.Columns.Add("depreciationRel", typeof (int));
      dtAccounts.Columns.Add("code", typeof (string));
      dtAccounts.Columns.Add("name", typeof (string));
      dtAccounts.Columns.Add("balanceCF", typeof (Decimal));
      dtAccounts.Columns.Add("purchases", typeof (Decimal));
      dtAccounts.Columns.Add("purchasesDepreciation", typeof (Decimal));
      dtAccounts.Columns.Add("sales", typeof (Decimal));
      dtAccounts.Columns.Add("salesDepreciation", typeof (Decimal));
      dtAccounts.Columns.Add("prevBalanceCF", typeof (Decimal));
      dtAccounts.Columns.Add("prevPurchases", typeof (Decimal));
      dtAccounts.Columns.Add("prevPurchasesDepreciation", typeof (Decimal));
      dtAccounts.Columns.Add("prevSales", typeof (Decimal));
      dtAccounts.Columns.Add("prevSalesDepreciation", typeof (Decimal));
      // The setups become the report's main table; renaming depreciationID to depreciationRel
      // gives parent and child the same key name for the relation.
      m_dataMember = dtDepreciations.Export();
      m_dataMember.Columns["depreciationID"].ColumnName = "depreciationRel";
      foreach (TzNetClient.DepreciationCOAGroup depreciationCoaGroup in plannedGroups)
      {
        // Exactly one setup row matches each group, since both come from dtDepreciations.
        DataRow depreciationRow = m_dataMember.Select("depreciationRel = " + depreciationCoaGroup.GroupType.ToString())[0];
        ArrayList items = depreciationCoaGroup.GetAssignmentItems();
        // Accounts are listed in the order given by COAItem's own comparison.
        items.Sort();
        foreach (TzNetClient.COAItem coaItem in items)
        {
          DataRow accountRow = dtAccounts.NewRow();
          dtAccounts.Rows.Add(accountRow);
          accountRow["depreciationRel"] = depreciationRow["depreciationRel"];
          accountRow["code"] = coaItem.Code;
          accountRow["name"] = coaItem.Name;
          // The first balance row for the account is taken; the carried-forward balance and the
          // prior-year one come from the two balance tables filled above.
          Decimal balanceCF = (Decimal) dtBalancesCF.Select("accountID = " + coaItem.AccountID.ToString())[0]["balance"];
          Decimal prevBalanceCF = (Decimal) dtPrevBalancesCF.Select("accountID = " + coaItem.AccountID.ToString())[0]["balance"];
          accountRow["balanceCF"] = balanceCF;
          accountRow["prevBalanceCF"] = prevBalanceCF;
          Decimal purchases;
          Decimal purchasesDepreciation;
          Decimal sales;
          Decimal salesDepreciation;
          // The same classification runs on both years' postings; with no previous-year postings
          // GetAmounts leaves all four prior-year values at zero.
          GetAmounts(coaItem, dtPostings, depreciationCoaGroup, plannedGroups, unplannedGroups, out purchases, out purchasesDepreciation, out sales, out salesDepreciation);
          Decimal prevPurchases;
          Decimal prevPurchasesDepreciation;
          Decimal prevSales;
          Decimal prevSalesDepreciation;
          GetAmounts(coaItem, dtPrevPostings, depreciationCoaGroup, plannedGroups, unplannedGroups, out prevPurchases, out prevPurchasesDepreciation, out prevSales, out prevSalesDepreciation);
          accountRow["purchases"] = purchases;
          accountRow["purchasesDepreciation"] = purchasesDepreciation;
          accountRow["sales"] = sales;
          accountRow["salesDepreciation"] = salesDepreciation;
          accountRow["prevPurchases"] = prevPurchases;
          accountRow["prevPurchasesDepreciation"] = prevPurchasesDepreciation;
          accountRow["prevSales"] = prevSales;
          accountRow["prevSalesDepreciation"] = prevSalesDepreciation;
        }
      }
      // Links each setup row to its account rows through depreciationRel; the account table is
      // then handed to the report output.
      AddRelation(m_dataMember.Columns["depreciationRel"], dtAccounts.Columns["depreciationRel"]);
      TzReportBase.AddOutReportTable(TZ_CI, dtAccounts);
      return TzCommandError.NoError;
    }

    /// <summary>
    /// Sums one account's postings into four totals. The posting amount counts when the account is
    /// the main account, otherwise the VAT amount. A posting whose contra account belongs to an
    /// unplanned group counts as depreciation. Example: account 500, posting with accountFID 500,
    /// amount 1200, debit, contra account in an unplanned group adds 1200 to purchasesDepreciation.
    /// A credit posting of 300 with another contra account adds 300 to sales.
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
      // A null posting table (no distinct previous year) yields all zeros.
      if (dtPostings == null)
        return;
      // Filter matching postings where the account appears in any of the three account columns.
      string[] strArray = new string[6]
      {
        "accountFID = ",
        item.AccountID.ToString(),
        "OR vatAccountFID = ",
        item.AccountID.ToString(),
        "OR vatAcquisitionAccountFID = ",
        item.AccountID.ToString()
      };
      foreach (DataRow dataRow in dtPostings.Select(string.Concat(strArray)))
      {
        Decimal amount = 0M;
        if ((int) dataRow["accountFID"] == item.AccountID)
          amount = (Decimal) dataRow["amount"];
        else
          amount = (Decimal) dataRow["vatAmount"];
        bool isDebit = (bool) dataRow["isDebit"];
        // As VAT acquisition account the account takes the opposite side, so debit and credit
        // swap. Example: vatAmount 38 on a debit posting is counted as a credit, adding 38 to
        // sales or salesDepreciation.
        if ((int) dataRow["vatAcquisitionAccountFID"] == item.AccountID)
          isDebit = !isDebit;
        TzNetClient.COAItem coaItem = null;
        // The search stops at the first unplanned group holding the contra account; only found or
        // not found matters.
        foreach (TzNetClient.COAAssignmentGroup current in nominalDepGroups)
        {
          coaItem = current.GetCOAItemByAccount((int) dataRow["contraAccountFID"]);
          if (coaItem != null)
            break;
        }
        if (coaItem != null)
        {
          if (isDebit)
            purchasesDepreciation = purchasesDepreciation + amount;
          else
            salesDepreciation = salesDepreciation + amount;
        }
        else if (isDebit)
          purchases = purchases + amount;
        else
          sales = sales + amount;
      }
    }

    /// <summary>
    /// Identifies this report as the depreciation table.
    /// </summary>
    internal override TzReportType Type => TzReportType.DepreciationTable;
  }
}
