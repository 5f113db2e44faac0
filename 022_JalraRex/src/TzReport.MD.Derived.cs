/*
 * Report classes that each fill m_dataMember for one report type, mostly by building a
 * TzDBManager, letting a TzDBDataViewManager instance configure it, and then selecting rows. The
 * simple reports differ only in table, data view and client or period scoping. The capital
 * statement report stores dates and a partner choice in FilterRow during CreateFilter and reads
 * them back in GetDataMember, so CreateFilter has to run first. It then builds one block of
 * capital and private account lines per partner, each followed by a profit line. The cash flow
 * report takes the rows its base produced and adds parent, level and group columns while walking
 * them in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
  // TzPaymentTypeReport
  internal class TzPaymentTypeReport : TzMDReport
  {
    internal override TzReportType Type { get { return TzReportType.PaymentType; } }
    /// <summary>
    /// Builds a manager on the payment types table and lets the PaymentTypes data view configure
    /// it, then fills m_dataMember through the data view; each non-None error is returned at once.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError err = TzCommandError.Failed;

      TzDBManager dbm = new TzDBManager(TZ_CI, (Enum)TzTable.PaymentTypes);
      TzDBDataViewManager dbdvm = null;
      err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PaymentTypes, ref dbdvm);
      if (err != TzCommandError.None) return err;

      err = dbdvm.FillDBManager(dbm, true);
      if (err != TzCommandError.None) return err;

      // Client scoping here goes through a field parameter set after FillDBManager, not through a
      // Criteria entry as in the other reports.
      dbm.SetParam(TzFieldParam.ClientFID, TZ_CI.ClientID);
      // FillDBTable writes m_dataMember by ref, and its error code is passed back unchanged.
      err = dbdvm.FillDBTable(dbm, ref m_dataMember);
      return err;
    }
  }
  // TzReminderFeeReport
  internal class TzReminderFeeReport : TzMDReport
  {
    internal override TzReportType Type { get { return TzReportType.ReminderFee; } }
    /// <summary>
    /// The client criterion goes on the manager before the ReminderFee data view fills it, and
    /// dbSelect then writes the rows straight into m_dataMember.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError err = TzCommandError.Failed;

      TzDBManager dbm = new TzDBManager(TZ_CI, (Enum)TzTable.ReminderFee);
      dbm.Criteria.Add(TzReminderFeeFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);

      TzDBDataViewManager dbdvm = null;
      err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.ReminderFee, ref dbdvm);
      if (err != TzCommandError.None) return err;

      dbdvm.FillDBManager(dbm);
      err = dbm.dbSelect(out m_dataMember);
      if (err != TzCommandError.None) return err;

      return TzCommandError.None;
    }
  }
  // TzVATCodeReport
  internal class TzVATCodeReport : TzMDReport
  {
    internal override TzReportType Type { get { return TzReportType.VATCode; } }
    /// <summary>
    /// Rows are limited to the current client and to the connection's VAT period, and the data view
    /// fills m_dataMember through FillDBTable.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError err = TzCommandError.Failed;

      TzDBManager dbm = new TzDBManager(TZ_CI, (Enum)TzTable.VATCodes);
      dbm.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
      // The period criterion uses the foreign filter enum, and the same period id is also passed
      // as the VATPeriodID field parameter on the next line.
      dbm.Criteria.Add(TzVATFrnFilter.VATPeriodFID, TzSQLOperator.EqualTo, TZ_CI.VatPeriodID, true);
      dbm.SetParam(TzFieldParam.VATPeriodID, TZ_CI.VatPeriodID);

      TzDBDataViewManager dbdvm = null;
      err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.VATCodes, ref dbdvm);
      if (err != TzCommandError.None) return err;

      dbdvm.FillDBManager(dbm);
      err = dbdvm.FillDBTable(dbm, ref m_dataMember);
      return err;
    }
  }
  // TzZIPCodeReport
  internal class TzZIPCodeReport : TzMDReport
  {
    internal override TzReportType Type { get { return TzReportType.ZipCodes; } }
    /// <summary>
    /// No client or other criterion is added, so the rows are whatever the ZipCode data view
    /// configures on the zip code table.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError err = TzCommandError.Failed;

      TzDBManager dbm = new TzDBManager(TZ_CI, (Enum)TzTable.Zipcode);
      TzDBDataViewManager dbdvm = null;
      err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.ZipCode, ref dbdvm);
      if (err != TzCommandError.None) return err;

      dbdvm.FillDBManager(dbm);
      err = dbm.dbSelect(out m_dataMember);
      if (err != TzCommandError.None) return err;

      return TzCommandError.None;
    }
  }
  // TzBalanceSheetWithPYandDiffReport
  internal class TzBalanceSheetWithPYandDiffReport : TzOtherCOABasedReport
  {
    /// <summary>
    /// Only the report type is overridden; all filter and data logic comes from
    /// TzOtherCOABasedReport.
    /// </summary>
    internal override TzReportType Type { get { return TzReportType.BalanceSheetWithPYandDiff; } }
  }
  // TzBalanceSheetWithPYReport
  internal class TzBalanceSheetWithPYReport : TzOtherCOABasedReport
  {
    /// <summary>
    /// Differs from the class above only in the report type it returns.
    /// </summary>
    internal override TzReportType Type { get { return TzReportType.BalanceSheetWithPY; } }
  }
  // TzCapitalStatementReport
  internal class TzCapitalStatementReport : TzOtherBaseReport
  {
    #region enum
    /// <summary>
    /// Stored as an int in the "group" column of each account line. Both marks an account assigned
    /// to the partner as capital and as private, while Capital and Private mark accounts on only
    /// one side. The profit line uses -1, which is outside this enum.
    /// </summary>
    private enum ParticipationGroupType
    {
      Both,
      Capital,
      Private
    }
    #endregion

    internal override TzReportType Type { get { return TzReportType.CapitalStatement; } }

    #region create filter
    /// <summary>
    /// Extends the base filter with current and previous fiscal year dates, a previous-year flag, a
    /// partner choice and an account code switch, and writes their starting values into FilterRow.
    /// Any failing date lookup returns before FilterRow is written.
    /// </summary>
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError err = base.CreateFilter(TZ_CI);
      if (err != TzCommandError.None)
        return err;

      m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
      m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
      m_reportFilter.Columns.Add("prevDateFrom", typeof(DateTime));
      m_reportFilter.Columns.Add("prevDateUntil", typeof(DateTime));
      m_reportFilter.Columns.Add("hasPreviousYear", typeof(bool));
      m_reportFilter.Columns.Add("partnerFID", typeof(int));
      m_reportFilter.Columns.Add("inclAccountCode", typeof(bool));

      DateTime dateFrom = DateTime.Now, dateUntil = DateTime.Now, prevDateFrom = DateTime.Now, prevDateUntil = DateTime.Now;

      err = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil, TZ_CI.FiscalYearID);
      if (err != TzCommandError.None)
        return err;

      #region get previous FY dates
      // The previous fiscal year range is read the same way, using PreviousFiscalYearID.
      err = SQLTransaction.GetDates(TZ_CI, ref prevDateFrom, ref prevDateUntil, TZ_CI.PreviousFiscalYearID);
      if (err != TzCommandError.None)
        return err;
      #endregion

      FilterRow["dateFrom"] = dateFrom;
      FilterRow["dateUntil"] = dateUntil;
      FilterRow["prevDateFrom"] = prevDateFrom;
      FilterRow["prevDateUntil"] = prevDateUntil;
      // Runs after the four date columns are set; its error stops the method before partnerFID and
      // inclAccountCode get values.
      err = SetPreviousYearFilter(TZ_CI);
      if (err != TzCommandError.None)
        return err;
      // -1 is the value GetDataMember checks to mean every partner of the client rather than one
      // PartnerID.
      FilterRow["partnerFID"] = -1;
      FilterRow["inclAccountCode"] = true;

      return TzCommandError.None;
    }
    #endregion
    #region get filter
    /// <summary>
    /// After the base filter tables, adds two lookup tables to the output filter: all partners of
    /// the client and the date range of the previous fiscal year. One manager is reused, with Table
    /// and SelFlt reassigned for the second query.
    /// </summary>
    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
      TzCommandError err = base.GetFilter(TZ_CI, dtFilter);
      if (err != TzCommandError.None)
        return err;

      #region get partners
      TzDBManager dbm = new TzDBManager(TZ_CI);
      DataTable dtPartner = null;

      dbm.Table = TzTable.Partners;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.Criteria.Add(TzPartnerFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
      err = dbm.dbSelect(out dtPartner);
      if (err != TzCommandError.None)
        return err;
      #endregion

      #region get previousyear fiscalyear
      DataTable dtPY = null;

      dbm.Table = TzTable.FiscalYear;
      // Only the DateFrom and DateUntil columns are selected for the previous year row.
      dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.DateFrom | TzFiscalYearFilter.DateUntil;
      dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.EqualTo, TZ_CI.PreviousFiscalYearID, true);
      err = dbm.dbSelect(out dtPY);
      if (err != TzCommandError.None)
      {
        return err;
      }
      else
        dtPY.TableName = "PreviousFY";
      #endregion

      AddOutReportFilterTable(TZ_CI, dtPartner);
      AddOutReportFilterTable(TZ_CI, dtPY);

      return err;
    }
    #endregion
    #region get datamember
    /// <summary>
    /// Loads the selected partners, the capital and private accounts assigned to them, and balances
    /// for both fiscal years, then computes one profit figure. It emits, per partner, sorted
    /// account lines and a closing profit line into m_dataMember. Errors from any query return
    /// immediately, leaving m_dataMember in whatever state it has reached.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError err = base.GetDataMember(TZ_CI);
      if (err != TzCommandError.None)
        return err;

      // These unboxing casts need the columns filled by CreateFilter; a DBNull value here throws
      // InvalidCastException.
      DateTime dateFrom = (DateTime)FilterRow["dateFrom"];
      DateTime dateUntil = (DateTime)FilterRow["dateUntil"];
      int partnerFID = (int)FilterRow["partnerFID"];

      TzDBManager dbm = new TzDBManager(TZ_CI);
      TzDBDataViewManager dbdvm = null;
      err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.ClientCapitalAccountsManager, ref dbdvm);

      if (err != TzCommandError.None)
        return err;

      DataTable dtPartner = null;
      dbm.Table = TzTable.Partners;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.Criteria.Add(TzPartnerFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
      // With the default of -1 every partner of the client is loaded; otherwise only the one
      // partner.
      if (partnerFID != -1)
        dbm.Criteria.Add(TzPartnerFilter.PartnerID, TzSQLOperator.EqualTo, partnerFID, true);
      err = dbm.dbSelect(out dtPartner);
      if (err != TzCommandError.None)
      {
        return err;
      }

      #region create datamember table 
      // Clone copies the partner schema without rows, so account lines can carry partner columns
      // such as name, description and participation that are written below.
      m_dataMember = dtPartner.Clone();
      m_dataMember.Columns.Add("isAccountLine", typeof(bool));
      m_dataMember.Columns.Add("isFirstLine", typeof(bool));
      m_dataMember.Columns.Add("group", typeof(int));
      m_dataMember.Columns.Add("accountCode", typeof(string));
      m_dataMember.Columns.Add("accountName", typeof(string));
      m_dataMember.Columns.Add("accountName2", typeof(string));
      m_dataMember.Columns.Add("balance", typeof(decimal));
      m_dataMember.Columns.Add("prevBalance", typeof(decimal));
      // Rows added later get false here unless the loops set the flag explicitly.
      m_dataMember.Columns["isFirstLine"].DefaultValue = false;
      #endregion

      #region kapitaalrekeningen
      DataTable dtCapital = null;
      dbm.Table = TzTable.COATreeView;
      dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.AccountID;
      dbm.FrnFlt = dbm.FrnFlt.Empty;
      // Finds account ids whose capital partner is any of the loaded partners, using an In
      // criterion over the partner id column.
      dbm.Criteria.Add(TzCOATreeViewFrnFilter.CapitalPartnerFID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(dtPartner, TzPartnerFilter.PartnerID), true);
      dbm.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
      err = dbm.dbSelect(out dtCapital);
      if (err != TzCommandError.None)
      {
        return err;
      }
      #endregion

      #region prive rekeningen
      DataTable dtPrivate = null;
      dbm.Table = TzTable.COATreeView;
      dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.AccountID;
      dbm.FrnFlt = dbm.FrnFlt.Empty;
      dbm.Criteria.Add(TzCOATreeViewFrnFilter.PrivatePartnerFID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(dtPartner, TzPartnerFilter.PartnerID), true);
      dbm.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
      err = dbm.dbSelect(out dtPrivate);
      if (err != TzCommandError.None)
        return err;
      #endregion

      #region get assignment item ids
      // The two lists are built in step, so index i in both refers to the same partner; the later
      // prives[partners.IndexOf(group)] lookup depends on this.
      List<TzNetClient.COAAssignmentGroup> partners = new List<TzNetClient.COAAssignmentGroup>();
      List<TzNetClient.COAAssignmentGroup> prives = new List<TzNetClient.COAAssignmentGroup>();
      foreach (DataRow row in dtPartner.Rows)
      {
        partners.Add(new TzNetClient.CapitalPartnerCOAGroup((int)row["partnerID"]));
        prives.Add(new TzNetClient.PrivatePartnerCOAGroup((int)row["partnerID"]));
      }

      ArrayList capitalItems = new ArrayList();
      TzNetClient.COAItemManager coaManager = new TzNetClient.COAItemManager(TZ_CI);
      #region kapitaal
      // Both group lists are passed in here and later queried per partner with
      // GetAssignmentAccounts; the returned items are the account ids that balances are fetched
      // for.
      err = coaManager.GetAssignmentItems(SQLTransaction.TableColumnToArray(dtCapital, TzCOATreeViewFilter.AccountID), partners, out capitalItems);
      if (err != TzCommandError.None)
      {
        return err;
      }
      #endregion
      ArrayList privItems = new ArrayList();
      #region prive
      err = coaManager.GetAssignmentItems(SQLTransaction.TableColumnToArray(dtPrivate, TzCOATreeViewFilter.AccountID), prives, out privItems);
      if (err != TzCommandError.None)
      {
        return err;
      }
      #endregion
      // Merges both item lists without duplicates, keeping first-seen order: capital [10, 11] and
      // private [11, 12] give [10, 11, 12].
      ArrayList coaItems = new ArrayList();
      foreach (int i in capitalItems)
        if (!coaItems.Contains(i))
          coaItems.Add(i);
      foreach (int i in privItems)
        if (!coaItems.Contains(i))
          coaItems.Add(i);

      #endregion

      #region get balance
      #region transaction balance
      DataTable dtBalance = null;
      // Balances for the merged ids over the current fiscal year; the loops below look rows up by
      // accountID and take element [0], so each emitted account needs a row here.
      err = TzReportCalculator.GetAccountsBalancesWithDataView(TZ_CI, coaItems, dateFrom, dateUntil, ref dtBalance);
      if (err != TzCommandError.None)
      {
        return err;
      }
      // The previous-year filter is set again before the previous dates are read back from
      // FilterRow.
      err = SetPreviousYearFilter(TZ_CI);
      if (err != TzCommandError.None)
        return err;
      DateTime dateFromPrev = (DateTime)FilterRow["prevDateFrom"];
      DateTime dateUntilPrev = (DateTime)FilterRow["prevDateUntil"];
      DataTable dtPrevBalance = null;
      // In the first fiscal year both previous-year dates are replaced by DateTime.MinValue
      // instead of the stored range.
      if (TZ_CI.IsFirstFiscalYear)
      {
        dateFromPrev = DateTime.MinValue;
        dateUntilPrev = DateTime.MinValue;
      }
      err = TzReportCalculator.GetAccountsBalancesWithDataView(TZ_CI, coaItems, dateFromPrev, dateUntilPrev, ref dtPrevBalance);
      if (err != TzCommandError.None)
      {
        return err;
      }
      #endregion
      #region winst en verlies
      TzDataRow accountRow = null;
      dbm.Table = TzTable.COATreeView;
      dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.AccountName | TzCOATreeViewFilter.AccountName2 | TzCOATreeViewFilter.AccountCode | TzCOATreeViewFilter.FRTreeViewID;
      dbm.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
      dbm.Criteria.Add(TzCOATreeViewFrnFilter.FRTreeViewFID, TzSQLOperator.EqualTo, true, true);
      // Looks for the client's account in report group 6 that has a financial report tree link;
      // its code and names label the profit line.
      dbm.Criteria.Add(TzCOATreeViewFilter.ReportGroupFID, TzSQLOperator.EqualTo, 6, true);
      err = dbm.dbSelect(out TzDataTable dtAccounts);
      if (err != TzCommandError.None)
        return err;

      // With no match, an empty COATreeView row is used, and winst and vorigwinst stay 0 because
      // the block below is skipped.
      if (dtAccounts.Rows.Count > 0)
      {
        accountRow = dtAccounts.Rows[0];
      }
      else
        accountRow = new TzDataRow(TzTable.COATreeView);

      decimal winst = 0, vorigwinst = 0;
      if (dtAccounts.Rows.Count > 0)
      {
        var accRow = dtAccounts.Rows[0];
        DataTable dtAccountsWL = null;
        dbm.Table = TzTable.COATreeView;
        dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.AccountFID;
        // Collects the report group 1 accounts under the same tree view node as the account found
        // above; their summed balances become the profit.
        dbm.Criteria.Add(TzCOATreeViewFilter.FRTreeViewID, TzSQLOperator.EqualTo, accRow[TzCOATreeViewFilter.FRTreeViewID].IntValue, true);
        dbm.Criteria.Add(TzCOATreeViewFilter.ReportGroupFID, TzSQLOperator.EqualTo, 1, true);
        err = dbm.dbSelect(out dtAccountsWL);
        if (err != TzCommandError.None)
          return err;

        var ids = SQLTransaction.TableColumnToArray(dtAccountsWL, TzCOATreeViewFilter.AccountFID);
        DataTable dtBalanceWL = null;
        // Current and previous balances are fetched for the same ids, with the same two flags.
        err = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, ids, dateFrom, dateUntil, true, false, ref dtBalanceWL);
        if (err != TzCommandError.None)
          return err;

        DataTable dtPrevBalanceWL = null;
        err = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, ids, dateFromPrev, dateUntilPrev, true, false, ref dtPrevBalanceWL);
        if (err != TzCommandError.None)
          return err;

        // Rows of the two balance tables are paired by position, so both are expected to hold the
        // same accounts in the same order. With current balances 300 and -100, winst becomes 200.
        for (int i = 0; i < dtBalanceWL.Rows.Count; i++)
        {
          var bal = dtBalanceWL.Rows[i];
          var prevbal = dtPrevBalanceWL.Rows[i];
          winst += (decimal)bal["balance"];
          vorigwinst += (decimal)prevbal["balance"];
        }
      }
      #endregion
      #endregion

      #region build dataview
      foreach (TzNetClient.COAAssignmentGroup group in partners)
      {
        #region partner rows
        // capital
        var tzrow = new TzDataRow(dtPartner.Select("partnerID = " + group.GroupType.ToString())[0]);

        ArrayList groupAssignmentIds = group.GetAssignmentAccounts();
        ArrayList privateGroupAssignmentIds = prives[partners.IndexOf(group)].GetAssignmentAccounts();
        // A per-partner scratch table with the report schema; its rows are copied into
        // m_dataMember in sorted order further down.
        DataTable dtCapitalStatement = m_dataMember.Clone();

        bool isFirstLine = true;
        foreach (int accountID in groupAssignmentIds)
        {
          DataRow newRow = dtCapitalStatement.NewRow();
          dtCapitalStatement.Rows.Add(newRow);
          newRow["isAccountLine"] = true;
          newRow["isFirstLine"] = isFirstLine;
          if (isFirstLine)
            isFirstLine = false;
          // An account that also appears in the partner's private assignments is marked Both and
          // is skipped by the private loop below.
          if (privateGroupAssignmentIds.Contains(accountID))
            newRow["group"] = (int)ParticipationGroupType.Both;
          else
            newRow["group"] = (int)ParticipationGroupType.Capital;
          DataRow tempRow = dtBalance.Select("accountID = " + accountID.ToString())[0];
          newRow["name"] = tzrow[TzPartnerFilter.Name].Value;
          newRow["description"] = tzrow[TzPartnerFilter.Description].Value;
          newRow["participation"] = tzrow[TzPartnerFilter.ParticipationPercentage].Value;
          newRow["accountCode"] = tempRow["code"];
          newRow["accountName"] = tempRow["name"];
          newRow["accountName2"] = tempRow["name2"];
          // Balances of accTypeFID 1 or 4 keep their sign and all other types are negated for both
          // years. For example, -500 on type 2 shows as 500.
          if ((int)tempRow["accTypeFID"] == 1 || (int)tempRow["accTypeFID"] == 4)
          {
            newRow["balance"] = tempRow["balance"];
            newRow["prevBalance"] = dtPrevBalance.Select("accountID = " + accountID.ToString())[0]["balance"];
          }
          else
          {
            newRow["balance"] = -((decimal)tempRow["balance"]);
            newRow["prevBalance"] = -(decimal)(dtPrevBalance.Select("accountID = " + accountID.ToString())[0]["balance"]);
          }
          // A negative shown balance with name2usage set shows name2 as the account name and
          // clears the second name column.
          if ((decimal)newRow["balance"] < 0 && (bool)tempRow["name2usage"] == true)
          {
            newRow["accountName"] = tempRow["name2"];
            newRow["accountName2"] = string.Empty;
          }
        }
        foreach (int accountID in privateGroupAssignmentIds)
        {
          // Only private accounts not already written as capital or Both lines are added here.
          if (!groupAssignmentIds.Contains(accountID))
          {
            DataRow newRow = dtCapitalStatement.NewRow();
            dtCapitalStatement.Rows.Add(newRow);
            newRow["isAccountLine"] = true;
            newRow["isFirstLine"] = isFirstLine;
            if (isFirstLine)
              isFirstLine = false;
            // These lines are grouped as Private; they take the partner and account columns, sign
            // rule and name switch of the capital loop.
            newRow["group"] = (int)ParticipationGroupType.Private;
            DataRow tempRow = dtBalance.Select("accountID = " + accountID.ToString())[0];
            newRow["name"] = tzrow[TzPartnerFilter.Name].Value;
            newRow["description"] = tzrow[TzPartnerFilter.Description].Value;
            newRow["participation"] = tzrow[TzPartnerFilter.ParticipationPercentage].Value;
            newRow["accountCode"] = tempRow["code"];
            newRow["accountName"] = tempRow["name"];
            newRow["accountName2"] = tempRow["name2"];
            if ((int)tempRow["accTypeFID"] == 1 || (int)tempRow["accTypeFID"] == 4)
            {
              newRow["balance"] = tempRow["balance"];
              newRow["prevBalance"] = dtPrevBalance.Select("accountID = " + accountID.ToString())[0]["balance"];
            }
            else
            {
              newRow["balance"] = -((decimal)tempRow["balance"]);
              newRow["prevBalance"] = -(decimal)(dtPrevBalance.Select("accountID = " + accountID.ToString())[0]["balance"]);
            }
            if ((decimal)newRow["balance"] < 0 && (bool)tempRow["name2usage"] == true)
            {
              newRow["accountName"] = tempRow["name2"];
              newRow["accountName2"] = string.Empty;
            }
          }
        }
        bool hasContent = false;
        #region sorting
        // Imports Capital lines first, then Private, then Both, each ordered by accountCode;
        // ImportRow copies rows into m_dataMember, leaving the scratch table unchanged.
        DataTable dt = dtCapitalStatement;
        foreach (DataRow row in dt.Select("group = " + ((int)ParticipationGroupType.Capital).ToString(), "accountCode"))
        {
          m_dataMember.ImportRow(row);
        }
        // hasContent ends true if any of the three groups produced at least one line.
        hasContent = hasContent || (dt.Select("group = " + ((int)ParticipationGroupType.Capital).ToString(), "accountCode").Length > 0);
        dt = dtCapitalStatement;
        foreach (DataRow row in dt.Select("group = " + ((int)ParticipationGroupType.Private).ToString(), "accountCode"))
        {
          m_dataMember.ImportRow(row);
        }
        hasContent = hasContent || (dt.Select("group = " + ((int)ParticipationGroupType.Private).ToString(), "accountCode").Length > 0);
        dt = dtCapitalStatement;
        foreach (DataRow row in dt.Select("group = " + ((int)ParticipationGroupType.Both).ToString(), "accountCode"))
        {
          m_dataMember.ImportRow(row);
        }
        hasContent = hasContent || (dt.Select("group = " + ((int)ParticipationGroupType.Both).ToString(), "accountCode").Length > 0);
        #endregion
        #endregion
        #region winst & verlies
        // A profit line follows each partner that has account lines. It carries the full winst and
        // vorigwinst figures, not scaled by participation, and group -1 with isAccountLine false.
        if (hasContent)
        {
          DataRow newrow = m_dataMember.NewRow();
          m_dataMember.Rows.Add(newrow);

          newrow["isAccountLine"] = false;
          newrow["isFirstLine"] = false;
          newrow["group"] = -1;
          newrow["name"] = tzrow[TzPartnerFilter.Name].Value;
          newrow["description"] = tzrow[TzPartnerFilter.Description].Value;
          newrow["participation"] = tzrow[TzPartnerFilter.ParticipationPercentage].Value;
          newrow["accountCode"] = accountRow[TzCOATreeViewFilter.AccountCode].Value;
          newrow["accountName"] = accountRow[TzCOATreeViewFilter.AccountName].Value;
          newrow["accountName2"] = accountRow[TzCOATreeViewFilter.AccountName2].Value;
          newrow["balance"] = winst;
          newrow["prevBalance"] = vorigwinst;
          // A negative profit shows the account's second name in accountName, while accountName2
          // keeps it too.
          if (winst < 0)
          {
            newrow["accountName"] = accountRow[TzCOATreeViewFilter.AccountName2].Value;
          }
        }
        #endregion
      }
      #endregion

      return TzCommandError.None;
    }
    #endregion
  }

  // TzCashFlowReport
  internal class TzCashFlowReport : TzFRBaseReport
  {
    internal override TzReportType Type { get { return TzReportType.CashFlow; } }
    /// <summary>
    /// Selects the cash flow tree type that the financial report base uses to build its rows.
    /// </summary>
    protected override TzFRTreeType FRTreeType { get { return TzFRTreeType.CashflowReport; } }
    #region create filter
    /// <summary>
    /// Adds five titleBefore and five titleAfter switches to the base filter. By default only
    /// titleBefore1 is on among the before switches and all after switches are on.
    /// </summary>
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError err = base.CreateFilter(TZ_CI);
      if (err != TzCommandError.None)
        return err;

      m_reportFilter.Columns.Add("titleBefore1", typeof(bool));
      m_reportFilter.Columns.Add("titleBefore2", typeof(bool));
      m_reportFilter.Columns.Add("titleBefore3", typeof(bool));
      m_reportFilter.Columns.Add("titleBefore4", typeof(bool));
      m_reportFilter.Columns.Add("titleBefore5", typeof(bool));
      m_reportFilter.Columns.Add("titleAfter1", typeof(bool));
      m_reportFilter.Columns.Add("titleAfter2", typeof(bool));
      m_reportFilter.Columns.Add("titleAfter3", typeof(bool));
      m_reportFilter.Columns.Add("titleAfter4", typeof(bool));
      m_reportFilter.Columns.Add("titleAfter5", typeof(bool));

      FilterRow["titleBefore1"] = true;
      FilterRow["titleBefore2"] = false;
      FilterRow["titleBefore3"] = false;
      FilterRow["titleBefore4"] = false;
      FilterRow["titleBefore5"] = false;
      FilterRow["titleAfter1"] = true;
      FilterRow["titleAfter2"] = true;
      FilterRow["titleAfter3"] = true;
      FilterRow["titleAfter4"] = true;
      FilterRow["titleAfter5"] = true;

      return TzCommandError.None;
    }
    #endregion
    #region get datamember
    /// <summary>
    /// Adds parent, level and grouping columns to the base rows in one ordered pass. The rows list
    /// holds the chain of open Root items, and row1 is the top of that chain. A Root whose
    /// parentItemFID matches the top is pushed; otherwise entries are popped until its parent is on
    /// top or the list is empty. Each row then copies values from row1 and takes one level more
    /// than it, or starts a new main group at level 0 when row1 is null.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError err = base.GetDataMember(TZ_CI);
      if (err != TzCommandError.None)
        return err;

      m_dataMember.Columns.Add("parentIsFound", typeof(bool));
      m_dataMember.Columns.Add("parentIncrease", typeof(string));
      m_dataMember.Columns.Add("parentDecrease", typeof(string));
      m_dataMember.Columns.Add("parentTotal", typeof(string));
      m_dataMember.Columns.Add("groupLevel", typeof(int));
      m_dataMember.Columns.Add("parentName", typeof(string));
      m_dataMember.Columns.Add("parentDescription", typeof(string));
      m_dataMember.Columns.Add("ParentParentName", typeof(string));
      m_dataMember.Columns.Add("mainGroup", typeof(int));
      m_dataMember.Columns.Add("subGroup", typeof(int));

      List<DataRow> rows = new List<DataRow>();
      string currentWinst = string.Empty;
      int currentMainGroup = 0;
      int currentSubGroup = 0;
      foreach (DataRow row in m_dataMember.Rows)
      {
        DataRow row1 = null;
        if (rows.Count > 0)
          row1 = rows[rows.Count - 1];

        // Only Root items are pushed; other items just read the current top as their parent.
        if ((int)row["itemType"] == (int)TzFRTreeItemType.Root)
        {
          if (row1 == null || (int)row["parentItemFID"] == (int)row1["frTreeViewID"])
          {
            rows.Add(row);
          }
          else
          {
            // Leaving a nested branch starts a new subgroup. With roots A, B under A, then D under
            // A, D raises subGroup from 1 to 2 and pops B, leaving A as parent.
            if (rows.Count > 1)
            {
              currentSubGroup++;
            }
            while (row1 != null)
            {
              if ((int)row["parentItemFID"] == (int)row1["frTreeViewID"])
                break;
              rows.Remove(row1);
              if (rows.Count > 0)
                row1 = rows[rows.Count - 1];
              else
                row1 = null;
            }
            rows.Add(row);
          }
        }

        // After the pop loop row1 is the found parent or null, so a Root can become a new
        // top-level entry here.
        if (row1 != null)
        {
          row["parentIsFound"] = row1["isFound"];
          row["parentIncrease"] = row1["increase"];
          row["parentDecrease"] = row1["decrease"];
          row["parentTotal"] = row1["total"];
          row["parentName"] = row1["name"];
          row["parentDescription"] = row1["description"];
          // The parent's groupLevel is already set because rows are handled in table order and a
          // parent precedes its children. A has level 0, so B and D get 1 and a non-Root row under
          // B gets 2.
          row["groupLevel"] = (int)(row1["groupLevel"]) + 1;
        }
        else
        {
          row["groupLevel"] = 0;

          currentMainGroup++;
          currentSubGroup = 1;
          // The name of the current top-level row is carried into parentParentName of every
          // following row until the next top-level row.
          currentWinst = (string)row["name"];
        }
        // The column was added as "ParentParentName"; DataTable column lookup falls back to a
        // case-insensitive match, so this name finds it.
        row["parentParentName"] = currentWinst;
        row["mainGroup"] = currentMainGroup;
        row["subGroup"] = currentSubGroup;
      }
      return TzCommandError.None;
    }
    #endregion
  }
}
