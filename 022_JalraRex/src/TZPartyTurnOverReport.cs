/*
 * Builds a customer or vendor turnover report: for every party it sums invoice totals, invoice
 * counts and open balances over up to three chosen date periods and over the current, previous and
 * pre-previous fiscal years, and it splits posting amounts by account. CreateFilter adds the
 * filter columns and sets the three periods to the current fiscal year and the two years before
 * it. GetFilter adds any of those columns missing after the base filter is loaded and publishes
 * the fiscal-year range. GetDataMember then reads the filter row and returns the party table plus
 * an account recap table, linked through recapRel. In every period, DateTime.MinValue on a bound
 * marks that bound as unset.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex
{
  /// <summary>
  /// Abstract: a subclass picks customers or vendors through PersonRole, and all other behaviour is
  /// shared.
  /// </summary>
  abstract class TzPartyTurnoverReport : TzPartyBaseReport
  {
    /// <summary>
    /// CUSTOMER selects parties flagged as customers, and any other value selects parties flagged
    /// as vendors. Unless it is UNKNOWD, it is also passed as an int to the invoice and posting
    /// role criteria. VENDOR also flips the sign rule applied to posting amounts.
    /// </summary>
    abstract protected TzPersonRole PersonRole { get; }

    /// <summary>
    /// Runs the base filter setup first and stops on its error. It then adds the turnover columns
    /// and fills the three periods from the client's fiscal years, when the selected year is found.
    /// </summary>
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
      TzCommandError error = base.CreateFilter(TZ_CI);
      if (error != TzCommandError.NO_MSG)
        return error;

      // Three from/until pairs, one for each comparison period. GetDataMember and EvaluateDate
      // treat a MinValue bound as "not set".
      m_reportFilter.Columns.Add("dateFrom1", typeof(DateTime));
      m_reportFilter.Columns.Add("dateUntil1", typeof(DateTime));
      m_reportFilter.Columns.Add("dateFrom2", typeof(DateTime));
      m_reportFilter.Columns.Add("dateUntil2", typeof(DateTime));
      m_reportFilter.Columns.Add("dateFrom3", typeof(DateTime));
      m_reportFilter.Columns.Add("dateUntil3", typeof(DateTime));
      m_reportFilter.Columns.Add("withDetails", typeof(bool));
      m_reportFilter.Columns.Add("showRecap", typeof(bool));
      m_reportFilter.Columns.Add("turnoverIncludeVAT", typeof(bool));
      m_reportFilter.Columns.Add("includeZeroTurnoverParties", typeof(bool));
      m_reportFilter.Columns.Add("orderByRevenue", typeof(bool));

      m_reportFilter.Columns.Add("orderBy", typeof(int));

      // Every period starts unset (MinValue), so the checks in the loop below can tell whether a
      // date has already been chosen.
      FilterRow["dateFrom1"] = DateTime.MinValue;
      FilterRow["dateUntil1"] = DateTime.MinValue;
      FilterRow["dateFrom2"] = DateTime.MinValue;
      FilterRow["dateUntil2"] = DateTime.MinValue;
      FilterRow["dateFrom3"] = DateTime.MinValue;
      FilterRow["dateUntil3"] = DateTime.MinValue;
      FilterRow["withDetails"] = false;
      FilterRow["showRecap"] = false;
      FilterRow["turnoverIncludeVAT"] = false;
      FilterRow["includeZeroTurnoverParties"] = false;
      FilterRow["orderByRevenue"] = false;
      // By default parties are sorted by name; GetDataMember maps this value to a sort column.
      FilterRow["orderBy"] = (int)TzInvoiceTuroverOrder.Name;

      TzDataTable fys = null;
      // Loads the client's fiscal years in ascending start order, so the row just before the
      // selected year is the year before it.
      var dbm = new TzDBManager(TZ_CI, false, null) { Table = TzTable.FISCAL_YEAR };
      dbm.SelFlt = dbm.SelFlt.Empty |
       TzFiscalYearFilter.ID |
       TzFiscalYearFilter.STARTDATE |
       TzFiscalYearFilter.ENDDATE;
      dbm.Criteria.Add(TzFiscalYearFilter.PARTYRELID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
      dbm.Order.Add(TzFiscalYearFilter.STARTDATE);
      error = dbm.dbSelect(out fys);
      if (error != TzCommandError.NO_MSG)
        return error;

      DateTime lowerRange = DateTime.MinValue;
      DateTime upperRange = DateTime.MaxValue;
      foreach (TzDataRow fy in fys.Rows)
      {
        if (lowerRange == DateTime.MinValue)
          lowerRange = fy[TzFiscalYearFilter.STARTDATE].DateValue;
        // Matches the fiscal year selected on the client. Period 1 becomes that year, period 2 the
        // year before it and period 3 the year before that. Example: with four years and the
        // selected one at index 3, period 2 takes index 2 and period 3 takes index 1. If it is at
        // index 0, periods 2 and 3 stay MinValue.
        if (fy[TzFiscalYearFilter.ID].IntValue == TZ_CI.FiscalYearID)
        {
          upperRange = fy[TzFiscalYearFilter.ENDDATE].DateValue;

          int currentYearIndex = fys.Rows.IndexOf(fy);

          // Each assignment only replaces a MinValue. All six were set to MinValue just above, so
          // the fiscal-year dates are used.
          if ((DateTime)FilterRow["dateFrom1"] == DateTime.MinValue)
            FilterRow["dateFrom1"] = fy[TzFiscalYearFilter.STARTDATE].DateValue;
          if ((DateTime)FilterRow["dateUntil1"] == DateTime.MinValue)
            FilterRow["dateUntil1"] = fy[TzFiscalYearFilter.ENDDATE].DateValue;

          if (currentYearIndex > 0)
          {
            if ((DateTime)FilterRow["dateFrom2"] == DateTime.MinValue)
              FilterRow["dateFrom2"] = fys.Rows[currentYearIndex - 1][TzFiscalYearFilter.STARTDATE].DateValue;
            if ((DateTime)FilterRow["dateUntil2"] == DateTime.MinValue)
              FilterRow["dateUntil2"] = fys.Rows[currentYearIndex - 1][TzFiscalYearFilter.ENDDATE].DateValue;
          }

          if (currentYearIndex > 1)
          {
            if ((DateTime)FilterRow["dateFrom3"] == DateTime.MinValue)
              FilterRow["dateFrom3"] = fys.Rows[currentYearIndex - 2][TzFiscalYearFilter.STARTDATE].DateValue;
            if ((DateTime)FilterRow["dateUntil3"] == DateTime.MinValue)
              FilterRow["dateUntil3"] = fys.Rows[currentYearIndex - 2][TzFiscalYearFilter.ENDDATE].DateValue;
          }
          // Stops at the selected year. If no row matches, all three periods stay unset.
          break;
        }
      }

      // At this point error holds the result of the fiscal-year select, which was NO_MSG.
      return error;
    }

    /// <summary>
    /// Produces m_dataMember, with one row per party that has turnover, optionally followed by one
    /// extra row per further account. It also adds a recap table with per-account period sums. It
    /// runs queries in order on one TzDBManager: parties, fiscal years, invoices, postings,
    /// accounts and defaults. It then groups postings in memory, fills each party's totals, sorts,
    /// and builds the recap.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
      TzCommandError error = TzCommandError.NO_MSG;
      // The party query covers only the client's own party relations.
      TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.PARTY_REL);
      dbm.Criteria.Add(TzPartyFilter.PARTYRELID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
      TzDBDataViewManager dvm = null;
      // A data view manager is required. If the default lookup fails, the current view is used
      // when it is a purchase, sale or both-party view; otherwise the report's DataViewType is
      // used. Any failure after that ends the method.
      error = TzDBDataViewManager.GetInstance(TZ_CI, ref dvm);
      if (error != TzCommandError.NO_MSG)
      {
        if (TZ_CI.CurrentView != null &&
            (TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.PURCHASE_PARTY ||
            TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.SALE_PARTY ||
            TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.BOTH_PARTY))
        {
          error = TzDBDataViewManager.GetInstance(TZ_CI, TZ_CI.CurrentView.DataViewEnum, false, ref dvm);
          if (error != TzCommandError.NO_MSG)
            return error;
        }
        else
        {
          error = TzDBDataViewManager.GetInstance(TZ_CI, this.DataViewType, ref dvm);
          if (error != TzCommandError.NO_MSG)
            return error;
        }
      }
      // Lets the view add its own conditions to the party query before the role criterion is
      // added.
      dvm.FillDBManager(dbm);

      if (PersonRole == TzPersonRole.CUSTOMER)
        dbm.Criteria.Add(TzPartyFrnFilter.Customer, TzSQLOperator.EQUAL, true);
      else
        dbm.Criteria.Add(TzPartyFrnFilter.Vendor, TzSQLOperator.EQUAL, true);

      // Clears any order already on dbm, so parties come sorted by name alone.
      dbm.Order.Reset();
      dbm.Order.Add(TzPartyFilter.NAME);
      error = dbm.dbSelect(out m_dataMember);
      if (error != TzCommandError.NO_MSG)
        return error;

      // Invoice-based totals per party. The ...Period columns follow the three filter periods. CY,
      // PY and PPY are the current, previous and pre-previous fiscal year, AY covers all invoices
      // read, and currentBalance sums the invoices' open balances.
      m_dataMember.Columns.Add("turnoverFirstPeriod", typeof(decimal));
      m_dataMember.Columns.Add("turnoverSecondPeriod", typeof(decimal));
      m_dataMember.Columns.Add("turnoverThirdPeriod", typeof(decimal));
      m_dataMember.Columns.Add("invoiceCountFirstPeriod", typeof(int));
      m_dataMember.Columns.Add("invoiceCountSecondPeriod", typeof(int));
      m_dataMember.Columns.Add("invoiceCountThirdPeriod", typeof(int));
      m_dataMember.Columns.Add("turnoverCY", typeof(decimal));
      m_dataMember.Columns.Add("turnoverPY", typeof(decimal));
      m_dataMember.Columns.Add("turnoverPPY", typeof(decimal));
      m_dataMember.Columns.Add("turnoverAY", typeof(decimal));
      m_dataMember.Columns.Add("invoiceCountCY", typeof(int));
      m_dataMember.Columns.Add("invoiceCountPY", typeof(int));
      m_dataMember.Columns.Add("invoiceCountPPY", typeof(int));
      m_dataMember.Columns.Add("invoiceCountAY", typeof(int));
      m_dataMember.Columns.Add("currentBalance", typeof(decimal));

      // Account breakdown columns. The first output row of a party has isFirstPartyRow true, and
      // extra detail rows repeat the party data with it false.
      m_dataMember.Columns.Add("isFirstPartyRow", typeof(bool));
      m_dataMember.Columns.Add("accountCode", typeof(string));
      m_dataMember.Columns.Add("accountName", typeof(string));
      m_dataMember.Columns.Add("currencyCode", typeof(string));
      m_dataMember.Columns.Add("amountCY", typeof(decimal));
      m_dataMember.Columns.Add("amountPY", typeof(decimal));
      m_dataMember.Columns.Add("amountPPY", typeof(decimal));
      m_dataMember.Columns.Add("amountAY", typeof(decimal));
      m_dataMember.Columns.Add("amountFCCY", typeof(decimal));
      m_dataMember.Columns.Add("amountFCPY", typeof(decimal));
      m_dataMember.Columns.Add("amountFCPPY", typeof(decimal));
      m_dataMember.Columns.Add("amountFCAY", typeof(decimal));
      m_dataMember.Columns.Add("amountFirstPeriod", typeof(decimal));
      m_dataMember.Columns.Add("amountSecondPeriod", typeof(decimal));
      m_dataMember.Columns.Add("amountThirdPeriod", typeof(decimal));
      m_dataMember.Columns.Add("amountFCFirstPeriod", typeof(decimal));
      m_dataMember.Columns.Add("amountFCSecondPeriod", typeof(decimal));
      m_dataMember.Columns.Add("amountFCThirdPeriod", typeof(decimal));


      // Fetches the start and end of the client's selected fiscal year. These bound the CY bucket
      // and every later query.
      DateTime currentFStart = DateTime.Now, currentFEnd = DateTime.Now;
      error = SQLTransaction.GetDates(TZ_CI, ref currentFStart, ref currentFEnd, TZ_CI.FiscalYearID);
      if (error != TzCommandError.NO_MSG)
        return error;

      // Fiscal years starting no later than the current one, newest first. Row 0 is therefore the
      // current year, row 1 the previous year and row 2 the one before that.
      DataTable fyRanges = null;
      dbm.Table = TzTable.FISCAL_YEAR;
      dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.STARTDATE | TzFiscalYearFilter.ENDDATE;
      dbm.Criteria.Add(TzFiscalYearFilter.STARTDATE, TzSQLOperator.LESS_OR_EQUAL, currentFStart.Date, true);
      dbm.Criteria.Add(TzFiscalYearFilter.PARTYRELID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
      dbm.Order.Add(TzFiscalYearFilter.STARTDATE, SortOrder.DESC);
      error = dbm.dbSelect(out fyRanges);
      if (error != TzCommandError.NO_MSG)
        return error;

      DateTime firstDateFrom = (DateTime)m_reportFilter.Rows[0]["dateFrom1"];
      DateTime firstDateUntil = (DateTime)m_reportFilter.Rows[0]["dateUntil1"];
      DateTime secondDateFrom = (DateTime)m_reportFilter.Rows[0]["dateFrom2"];
      DateTime secondDateUntil = (DateTime)m_reportFilter.Rows[0]["dateUntil2"];
      DateTime thirdDateFrom = (DateTime)m_reportFilter.Rows[0]["dateFrom3"];
      DateTime thirdDateUntil = (DateTime)m_reportFilter.Rows[0]["dateUntil3"];

      DateTime pastDateFrom = DateTime.MinValue;
      DateTime pastDateUntil = DateTime.MinValue;

      DateTime prevPastDateFrom = DateTime.MinValue;
      DateTime prevPastDateUntil = DateTime.MinValue;

      // Derives the PY and PPY ranges. With a single year, PY is left open below and ends at the
      // current start. With exactly two years, PY is the previous year and PPY is everything up to
      // the previous year's start. With three or more, both are real years.
      if (fyRanges.Rows.Count > 1)
      {
        pastDateFrom = (DateTime)fyRanges.Rows[1]["dateFrom"];
        pastDateUntil = (DateTime)fyRanges.Rows[1]["dateUntil"];
        if (fyRanges.Rows.Count > 2)
        {
          prevPastDateFrom = (DateTime)fyRanges.Rows[2]["dateFrom"];
          prevPastDateUntil = (DateTime)fyRanges.Rows[2]["dateUntil"];
        }
        else
          prevPastDateUntil = (DateTime)fyRanges.Rows[1]["dateFrom"];
      }
      else
        pastDateUntil = currentFStart;

      // Party IDs are gathered and turned into intervals, so that GetCriteria can build one
      // partyRelID condition instead of one per party.
      var partyIDs = new List<int>();
      foreach (int v in SQLTransaction.TableColumnToArray(m_dataMember, "partyID"))
        partyIDs.Add(v);

      var partyIDintervals = GetInteravls(partyIDs);

      // The invoice query supplies invoiceDate, totalAmount and customBalance per invoice. These
      // feed the turnover, count and balance columns.
      dbm.Table = TzTable.INVOICE;
      dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.COMPLETE | TzInvoiceFilter.POSTINGDATE | TzInvoiceFilter.PARTYRELID;
      dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.CUSTOMEROPENAMOUNT;
      // With no parties, the criterion compares with -1 instead of using an empty interval list.
      if (m_dataMember.Rows.Count > 0)
        dbm.Criteria.Add(new TzCriteriaItem(this.GetCriteria(TzAttributProvider.GetFullName(TzInvoiceFilter.PARTYRELID), partyIDintervals)));
      else
        dbm.Criteria.Add(TzInvoiceFilter.PARTYRELID, TzSQLOperator.EQUAL, -1);

      if (PersonRole != TzPersonRole.UNKNOWD)
        dbm.Criteria.Add(TzInvoiceFilter.PARTYROLE, TzSQLOperator.EQUAL, (int)PersonRole);
      // Only non-canceled invoices posted up to the current fiscal year end are read. This cap
      // applies to every bucket, including AY.
      dbm.Criteria.Add(TzInvoiceFilter.POSTINGDATE, TzSQLOperator.LESS_OR_EQUAL, currentFEnd.Date);
      dbm.Criteria.Add(TzInvoiceFilter.CANCELED, TzSQLOperator.EQUAL, false);
      // Open amounts are computed as of the current fiscal year end, so currentBalance reflects
      // that date.
      dbm.SetParam(TzFieldParam.CustomOpenAmountBalanceDate, currentFEnd.Date);

      DataTable dtBalances = null;
      error = dbm.dbSelect(out dtBalances);
      if (error != TzCommandError.NO_MSG)
        return error;

      DataTable dtPostings = null;
      DataTable dtAccounts = null;
      // The withDetails option only takes effect when at least one period bound is set; otherwise
      // includeDetails stays false.
      bool includeDetails = false;
      if (firstDateFrom.Date != DateTime.MinValue.Date ||
         firstDateUntil.Date != DateTime.MinValue.Date ||
         secondDateFrom.Date != DateTime.MinValue.Date ||
         secondDateUntil.Date != DateTime.MinValue.Date ||
         thirdDateFrom.Date != DateTime.MinValue.Date ||
         thirdDateUntil.Date != DateTime.MinValue.Date)
        includeDetails = (bool)m_reportFilter.Rows[0]["withDetails"];

      // The posting query feeds the per-account breakdown and the recap. It reads only postings
      // linked to an invoice item, for the same parties, role and date cap as the invoices.
      dbm.Table = TzTable.POSTING;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.INVOICEITEMID |
        TzPostingFrnFilter.PARTYRELID |
        TzPostingFrnFilter.POSTINGDATE |
        TzPostingFrnFilter.TAXESTYPE |
        TzPostingFrnFilter.GLACCOUNTID;
      dbm.Criteria.Add(TzPostingFilter.INVOICEITEMID, TzSQLOperator.NOT_NULL, 1);
      if (m_dataMember.Rows.Count > 0)
        dbm.Criteria.Add(new TzCriteriaItem(this.GetCriteria(TzAttributProvider.GetFullName(TzPostingFrnFilter.PARTYRELID), partyIDintervals)));
      else
        dbm.Criteria.Add(TzPostingFrnFilter.PARTYRELID, TzSQLOperator.EQUAL, -1);

      if (PersonRole != TzPersonRole.UNKNOWD)
        dbm.Criteria.Add(TzPostingFrnFilter.INVOICEROLE, TzSQLOperator.EQUAL, (int)PersonRole);
      dbm.Criteria.Add(TzPostingFrnFilter.POSTINGDATE, TzSQLOperator.LESS_OR_EQUAL, currentFEnd.Date);
      dbm.Criteria.Add(TzPostingFrnFilter.PHASE, TzSQLOperator.EQUAL, (int)TzPhaseType.CrMember);
      dbm.Criteria.Add(TzPostingFilter.SYSINFO, TzSQLOperator.IS_ZERO, 8);
      // When any period bound is set, postings must fall inside at least one period. Each
      // non-empty period becomes its own group, and the groups are joined by OR inside an outer
      // group.
      if (firstDateFrom.Date != DateTime.MinValue.Date ||
        firstDateUntil.Date != DateTime.MinValue.Date ||
        secondDateFrom.Date != DateTime.MinValue.Date ||
        secondDateUntil.Date != DateTime.MinValue.Date ||
        thirdDateFrom.Date != DateTime.MinValue.Date ||
        thirdDateUntil.Date != DateTime.MinValue.Date)
      {
        dbm.Criteria.BeginGroup();
        // The operator is threaded through the calls. The first non-empty period is added with
        // NONE, and each later one with the OR returned by AddDatesCriteria.
        TzSQLGroupOperator gOp = TzSQLGroupOperator.NONE;
        gOp = this.AddDatesCriteria(dbm, gOp, firstDateFrom, firstDateUntil);
        gOp = this.AddDatesCriteria(dbm, gOp, secondDateFrom, secondDateUntil);
        gOp = this.AddDatesCriteria(dbm, gOp, thirdDateFrom, thirdDateUntil);
        dbm.Criteria.EndGroup();
      }
      dbm.Criteria.Add(TzPostingFrnFilter.CANCELED, TzSQLOperator.EQUAL, false);
      // Sorted by party, then GL account, then posting order. The lists in the dictionaries below
      // keep this order.
      dbm.AddOrder(TzPostingFrnFilter.PARTYRELID);
      dbm.AddOrder(TzPostingFilter.GLACCOUNTID);
      dbm.AddOrder(TzPostingFilter.ORDER);
      error = dbm.dbSelect(out dtPostings);
      if (error != TzCommandError.NO_MSG)
        return error;

      // Accounts sorted by name. Iterating this table fixes the order of detail rows and recap
      // rows.
      dbm.Table = TzTable.ACCOUNT;
      dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.NUMBER | TzAccountFilter.ID;
      dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.NAME | TzAccountFrnFilter.ISDOMESTOCK | TzAccountFrnFilter.CURRENCYCODE;
      dbm.Order.Add(TzAccountFrnFilter.NAME);
      error = dbm.dbSelect(out dtAccounts);
      if (error != TzCommandError.NO_MSG)
        return error;


      DataTable dtDefaultsPart1 = null;
      dbm.Table = TzTable.IS_DEFAULT;
      dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.CUSTOMCURRENCYID;
      dbm.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
      error = dbm.dbSelect(out dtDefaultsPart1);
      if (error != TzCommandError.NO_MSG)
        return error;

      int currentCID = (int)dtDefaultsPart1.Rows[0]["defCurrencyFID"];

      bool includeVAT = (bool)m_reportFilter.Rows[0]["turnoverIncludeVAT"];

      bool includeZeroes = (bool)m_reportFilter.Rows[0]["includeZeroTurnoverParties"];

      // Clone copies the schema without rows. Result rows are collected here and m_dataMember is
      // rebuilt from it later.
      DataTable tmpDtParty = m_dataMember.Clone();

      // accByParties maps party, then account, to its postings for the detail rows. accBalance
      // maps account to postings across all parties for the recap.
      Dictionary<int, Dictionary<int, List<DataRow>>> accByParties = new Dictionary<int, Dictionary<int, List<DataRow>>>();
      Dictionary<int, List<DataRow>> accBalance = new Dictionary<int, List<DataRow>>();

      foreach (DataRow postingRow in dtPostings.Rows)
      {
        int partyRelID = (int)postingRow["partyFID"];
        int accountID = (int)postingRow["accountFID"];

        if (!accByParties.ContainsKey(partyRelID))
          accByParties.Add(partyRelID, new Dictionary<int, List<DataRow>>());

        if (!accByParties[partyRelID].ContainsKey(accountID))
          accByParties[partyRelID].Add(accountID, new List<DataRow>());

        accByParties[partyRelID][accountID].Add(postingRow);

        if (!accBalance.ContainsKey(accountID))
          accBalance.Add(accountID, new List<DataRow>());

        accBalance[accountID].Add(postingRow);

        // With VAT included, the same posting is also filed under its VAT account. The detail and
        // recap loops then switch to vatAmount when the account matches vatAccountFID.
        if (includeVAT)
        {
          int vatAccountID = (int)postingRow["vatAccountFID"];
          if (!accByParties[partyRelID].ContainsKey(vatAccountID))
            accByParties[partyRelID].Add(vatAccountID, new List<DataRow>());

          accByParties[partyRelID][vatAccountID].Add(postingRow);

          if (!accBalance.ContainsKey(vatAccountID))
            accBalance.Add(vatAccountID, new List<DataRow>());

          accBalance[vatAccountID].Add(postingRow);

          // A value of -1 means the posting has no acquisition VAT account.
          int vatAcquisitionAccountID = (int)postingRow["vatAcquisitionAccountFID"];
          if (vatAcquisitionAccountID != -1)
          {
            // NewRow gives a detached row with dtPostings' schema. It is never added to the table,
            // so the copy with the inverted isDebit only exists in the two dictionaries.
            var newRow = dtPostings.NewRow();
            newRow.ItemArray = postingRow.ItemArray;
            newRow["isDebit"] = !(bool)newRow["isDebit"];
            if (!accByParties[partyRelID].ContainsKey(vatAcquisitionAccountID))
              accByParties[partyRelID].Add(vatAcquisitionAccountID, new List<DataRow>());

            accByParties[partyRelID][vatAcquisitionAccountID].Add(newRow);

            if (!accBalance.ContainsKey(vatAcquisitionAccountID))
              accBalance.Add(vatAcquisitionAccountID, new List<DataRow>());

            accBalance[vatAcquisitionAccountID].Add(newRow);
          }
        }
      }

      foreach (DataRow partyRow in m_dataMember.Rows)
      {
        // Selects this party's invoices by its partyID, using a DataTable.Select filter string.
        DataRow[] currentInvoices = dtBalances.Select("partyFID = " + partyRow["partyID"].ToString());
        // Without includeZeroes, a party with no invoices is skipped entirely and never copied to
        // the result.
        if (!includeZeroes && currentInvoices.Length == 0)
          continue;
        bool emptyParty = true;
        // The added columns start as DBNull, so every one is zeroed before the casts and sums
        // below.
        partyRow["turnoverFirstPeriod"] = 0;
        partyRow["turnoverSecondPeriod"] = 0;
        partyRow["turnoverThirdPeriod"] = 0;
        partyRow["invoiceCountFirstPeriod"] = 0;
        partyRow["invoiceCountSecondPeriod"] = 0;
        partyRow["invoiceCountThirdPeriod"] = 0;
        partyRow["turnoverCY"] = 0;
        partyRow["turnoverPY"] = 0;
        partyRow["turnoverPPY"] = 0;
        partyRow["turnoverAY"] = 0;
        partyRow["invoiceCountCY"] = 0;
        partyRow["invoiceCountPY"] = 0;
        partyRow["invoiceCountPPY"] = 0;
        partyRow["invoiceCountAY"] = 0;
        partyRow["currentBalance"] = 0;
        partyRow["accountCode"] = string.Empty;
        partyRow["accountName"] = string.Empty;
        partyRow["currencyCode"] = string.Empty;
        partyRow["amountCY"] = 0;
        partyRow["amountPY"] = 0;
        partyRow["amountPPY"] = 0;
        partyRow["amountAY"] = 0;
        partyRow["amountFCCY"] = 0;
        partyRow["amountFCPY"] = 0;
        partyRow["amountFCPPY"] = 0;
        partyRow["amountFCAY"] = 0;
        partyRow["amountFirstPeriod"] = 0;
        partyRow["amountSecondPeriod"] = 0;
        partyRow["amountThirdPeriod"] = 0;
        partyRow["amountFCFirstPeriod"] = 0;
        partyRow["amountFCSecondPeriod"] = 0;
        partyRow["amountFCThirdPeriod"] = 0;

        foreach (DataRow invoiceRow in currentInvoices)
        {
          // Periods may overlap, so one invoice can count in several periods. A negative total
          // subtracts from the count. Example: invoices of 100 and -30 in period 1 give a turnover
          // of 70 and a count of 0.
          if (EvaluateDate((DateTime)invoiceRow["invoiceDate"], firstDateFrom, firstDateUntil))
          {
            emptyParty = false;
            partyRow["turnoverFirstPeriod"] = (decimal)partyRow["turnoverFirstPeriod"] + (decimal)invoiceRow["totalAmount"];
            if ((decimal)invoiceRow["totalAmount"] >= 0)
              partyRow["invoiceCountFirstPeriod"] = (int)partyRow["invoiceCountFirstPeriod"] + 1;
            else
              partyRow["invoiceCountFirstPeriod"] = (int)partyRow["invoiceCountFirstPeriod"] - 1;
          }
          if (EvaluateDate((DateTime)invoiceRow["invoiceDate"], secondDateFrom, secondDateUntil))
          {
            emptyParty = false;
            partyRow["turnoverSecondPeriod"] = (decimal)partyRow["turnoverSecondPeriod"] + (decimal)invoiceRow["totalAmount"];
            if ((decimal)invoiceRow["totalAmount"] >= 0)
              partyRow["invoiceCountSecondPeriod"] = (int)partyRow["invoiceCountSecondPeriod"] + 1;
            else
              partyRow["invoiceCountSecondPeriod"] = (int)partyRow["invoiceCountSecondPeriod"] - 1;
          }
          if (EvaluateDate((DateTime)invoiceRow["invoiceDate"], thirdDateFrom, thirdDateUntil))
          {
            emptyParty = false;
            partyRow["turnoverThirdPeriod"] = (decimal)partyRow["turnoverThirdPeriod"] + (decimal)invoiceRow["totalAmount"];
            if ((decimal)invoiceRow["totalAmount"] >= 0)
              partyRow["invoiceCountThirdPeriod"] = (int)partyRow["invoiceCountThirdPeriod"] + 1;
            else
              partyRow["invoiceCountThirdPeriod"] = (int)partyRow["invoiceCountThirdPeriod"] - 1;
          }
          // The fiscal-year buckets are exclusive: CY is checked first, then PY, then PPY. Only a
          // period or CY hit clears emptyParty, so a party with only older invoices counts as
          // empty.
          if (EvaluateDate((DateTime)invoiceRow["invoiceDate"], currentFStart, currentFEnd))
          {
            emptyParty = false;
            partyRow["turnoverCY"] = (decimal)partyRow["turnoverCY"] + (decimal)invoiceRow["totalAmount"];
            partyRow["invoiceCountCY"] = (int)partyRow["invoiceCountCY"] + 1;
          }
          else if (EvaluateDate((DateTime)invoiceRow["invoiceDate"], pastDateFrom, pastDateUntil))
          {
            partyRow["turnoverPY"] = (decimal)partyRow["turnoverPY"] + (decimal)invoiceRow["totalAmount"];
            partyRow["invoiceCountPY"] = (int)partyRow["invoiceCountPY"] + 1;
          }
          else if (EvaluateDate((DateTime)invoiceRow["invoiceDate"], prevPastDateFrom, prevPastDateUntil))
          {
            partyRow["turnoverPPY"] = (decimal)partyRow["turnoverPPY"] + (decimal)invoiceRow["totalAmount"];
            partyRow["invoiceCountPPY"] = (int)partyRow["invoiceCountPPY"] + 1;
          }
          // Every invoice read counts toward AY and toward the balance, whichever bucket it fell
          // into.
          partyRow["turnoverAY"] = (decimal)partyRow["turnoverAY"] + (decimal)invoiceRow["totalAmount"];
          partyRow["invoiceCountAY"] = (int)partyRow["invoiceCountAY"] + 1;
          partyRow["currentBalance"] = (decimal)partyRow["currentBalance"] + (decimal)invoiceRow["customBalance"];
        }

        // Kept when zero parties are wanted or when the party has invoices in a period or in CY.
        // The imported copy becomes the party's first row.
        if (includeZeroes || !emptyParty)
        {
          tmpDtParty.ImportRow(partyRow);
          DataRow newRow = tmpDtParty.Rows[tmpDtParty.Rows.Count - 1];
          newRow["isFirstPartyRow"] = true;

          bool isFirstDetailRow = true;

          int partyFID = (int)partyRow["partyID"];

          if (accByParties.ContainsKey(partyFID))
          {
            // Walks accounts in name order and skips those without postings for this party.
            foreach (DataRow accountRow in dtAccounts.Rows)
            {
              int accountID = (int)accountRow["accountID"];

              if (!accByParties[partyFID].ContainsKey(accountID))
                continue;

              DataRow detailRow = null;
              if (accByParties.ContainsKey((int)partyRow["partyID"]))
              {
                foreach (DataRow postingRow in accByParties[partyFID][accountID])
                {
                  // The first posting of an account picks the row it sums into. The first account
                  // uses the party's own row. With includeDetails, each later account gets a fresh
                  // copy of the party row. Without it, all accounts add into the first row, whose
                  // account fields then show the last account.
                  if (detailRow == null)
                  {
                    if (isFirstDetailRow)
                    {
                      isFirstDetailRow = false;
                      detailRow = newRow;
                      detailRow["amountFirstPeriod"] = 0;
                      detailRow["amountSecondPeriod"] = 0;
                      detailRow["amountThirdPeriod"] = 0;
                      detailRow["amountFCFirstPeriod"] = 0;
                      detailRow["amountFCSecondPeriod"] = 0;
                      detailRow["amountFCThirdPeriod"] = 0;
                      detailRow["amountCY"] = 0;
                      detailRow["amountPY"] = 0;
                      detailRow["amountPPY"] = 0;
                      detailRow["amountAY"] = 0;
                      detailRow["amountFCCY"] = 0;
                      detailRow["amountFCPY"] = 0;
                      detailRow["amountFCPPY"] = 0;
                      detailRow["amountFCAY"] = 0;
                    }
                    else if (includeDetails)
                    {
                      // ImportRow copies the party row with its invoice totals, so the detail row
                      // repeats them. Only the amount columns are reset.
                      tmpDtParty.ImportRow(partyRow);
                      detailRow = tmpDtParty.Rows[tmpDtParty.Rows.Count - 1];
                      detailRow["isFirstPartyRow"] = false;
                      detailRow["amountFirstPeriod"] = 0;
                      detailRow["amountSecondPeriod"] = 0;
                      detailRow["amountThirdPeriod"] = 0;
                      detailRow["amountFCFirstPeriod"] = 0;
                      detailRow["amountFCSecondPeriod"] = 0;
                      detailRow["amountFCThirdPeriod"] = 0;
                      detailRow["amountCY"] = 0;
                      detailRow["amountPY"] = 0;
                      detailRow["amountPPY"] = 0;
                      detailRow["amountAY"] = 0;
                      detailRow["amountFCCY"] = 0;
                      detailRow["amountFCPY"] = 0;
                      detailRow["amountFCPPY"] = 0;
                      detailRow["amountFCAY"] = 0;
                    }
                    else
                      detailRow = newRow;

                    detailRow["accountCode"] = accountRow["code"];
                    detailRow["accountName"] = accountRow["name"];
                    detailRow["currencyCode"] = accountRow["currencyCode"];
                  }

                  decimal amount = (decimal)postingRow["amount"];
                  decimal fcAmount = (decimal)postingRow["fcAmount"];
                  bool isDebit = (bool)postingRow["isDebit"];

                  // For a VAT or acquisition VAT account the VAT amounts replace the net amounts,
                  // and an acquisition posting inverts its debit flag.
                  if ((int)postingRow["vatAccountFID"] == (int)accountRow["accountID"] ||
                    (int)postingRow["vatAcquisitionAccountFID"] == (int)accountRow["accountID"])
                  {
                    amount = (decimal)postingRow["vatAmount"];
                    fcAmount = (decimal)postingRow["vatFcAmount"];
                    if ((int)postingRow["vatAcquisitionAccountFID"] == (int)accountRow["accountID"])
                      isDebit = !isDebit;
                  }

                  // Sign rule: for vendors credits are negated, for customers debits are negated.
                  // Example: a customer debit of 50 adds -50, and a credit of 50 adds 50.
                  if (PersonRole == TzPersonRole.VENDOR)
                  {
                    if (!isDebit)
                    {
                      amount = -amount;
                      fcAmount = -fcAmount;
                    }
                  }
                  else
                  {
                    if (isDebit)
                    {
                      amount = -amount;
                      fcAmount = -fcAmount;
                    }
                  }

                  // Unlike the invoice totals, CY, PY and PPY are checked independently here. A
                  // posting whose date fits several ranges is added to each.
                  if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], firstDateFrom, firstDateUntil))
                  {
                    detailRow["amountFirstPeriod"] = (decimal)detailRow["amountFirstPeriod"] + amount;
                    detailRow["amountFCFirstPeriod"] = (decimal)detailRow["amountFCFirstPeriod"] + fcAmount;
                  }
                  if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], secondDateFrom, secondDateUntil))
                  {
                    detailRow["amountSecondPeriod"] = (decimal)detailRow["amountSecondPeriod"] + amount;
                    detailRow["amountFCSecondPeriod"] = (decimal)detailRow["amountFCSecondPeriod"] + fcAmount;
                  }
                  if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], thirdDateFrom, thirdDateUntil))
                  {
                    detailRow["amountThirdPeriod"] = (decimal)detailRow["amountThirdPeriod"] + amount;
                    detailRow["amountFCThirdPeriod"] = (decimal)detailRow["amountFCThirdPeriod"] + fcAmount;
                  }

                  if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], currentFStart, currentFEnd))
                  {
                    detailRow["amountCY"] = (decimal)detailRow["amountCY"] + amount;
                    detailRow["amountFCCY"] = (decimal)detailRow["amountFCCY"] + fcAmount;
                  }
                  if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], pastDateFrom, pastDateUntil))
                  {
                    detailRow["amountPY"] = (decimal)detailRow["amountPY"] + amount;
                    detailRow["amountFCPY"] = (decimal)detailRow["amountFCPY"] + fcAmount;
                  }
                  if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], prevPastDateFrom, prevPastDateUntil))
                  {
                    detailRow["amountPPY"] = (decimal)detailRow["amountPPY"] + amount;
                    detailRow["amountFCPPY"] = (decimal)detailRow["amountFCPPY"] + fcAmount;
                  }
                  detailRow["amountAY"] = (decimal)detailRow["amountAY"] + amount;
                  detailRow["amountFCAY"] = (decimal)detailRow["amountFCAY"] + fcAmount;
                }
              }
            }
          }
        }
      }

      // Maps the stored order value to a sort column. Unknown values leave the rows in their
      // collected order.
      string orderBy;
      switch ((int)FilterRow["orderBy"])
      {
        case (int)TzInvoiceTuroverOrder.CurrentYearTurnover:
          orderBy = "turnoverCY";
          break;
        case (int)TzInvoiceTuroverOrder.CurrentBalance:
          orderBy = "currentBalance";
          break;
        case (int)TzInvoiceTuroverOrder.Name:
          orderBy = "name";
          break;
        default:
          orderBy = string.Empty;
          break;
      }
      if (!string.IsNullOrWhiteSpace(orderBy))
      {
        // Select with an empty filter returns all rows in sort order, ascending by default. They
        // are imported into an empty clone in that order.
        m_dataMember = tmpDtParty.Clone();
        DataRow[] parties = tmpDtParty.Select(string.Empty, orderBy);
        foreach (DataRow newRow in parties)
        {
          m_dataMember.ImportRow(newRow);
        }
      }
      else
        m_dataMember = tmpDtParty;

      // Renames the key column after sorting, so code reading m_dataMember from here on uses
      // partyRel.
      m_dataMember.Columns["partyID"].ColumnName = "partyRel";

      // One recap row per account, holding only the three period sums in local currency.
      var dtRecapData = new DataTable("AccountRecap");
      dtRecapData.Columns.Add("code", typeof(string));
      dtRecapData.Columns.Add("name", typeof(string));
      dtRecapData.Columns.Add("currencyCode", typeof(string));
      dtRecapData.Columns.Add("amountFirstPeriod", typeof(decimal));
      dtRecapData.Columns.Add("amountSecondPeriod", typeof(decimal));
      dtRecapData.Columns.Add("amountThirdPeriod", typeof(decimal));
      dtRecapData.Columns.Add("isVat", typeof(bool));
      dtRecapData.Columns.Add("recapRel", typeof(int));
      m_dataMember.Columns.Add("recapRel", typeof(int));

      // Party rows get 1-based recapRel values, while every recap row gets 1. Through the
      // relation, all recap rows therefore belong to the first party row.
      int recapCounter = 0;
      foreach(DataRow partyRow in m_dataMember.Rows)
      {
        partyRow["recapRel"] = ++recapCounter;
      }
      
      foreach (DataRow accountRow in dtAccounts.Rows)
      {
        // The row is built for every account but is added only once the account has a posting.
        DataRow recapRow = dtRecapData.NewRow();

        recapRow["amountFirstPeriod"] = 0;
        recapRow["amountSecondPeriod"] = 0;
        recapRow["amountThirdPeriod"] = 0;

        recapRow["code"] = accountRow["code"];
        recapRow["name"] = accountRow["name"];
        recapRow["currencyCode"] = accountRow["currencyCode"];
        recapRow["recapRel"] = 1;

        int accountID = (int)accountRow["accountID"];
        bool isFirst = false;
        if (accBalance.ContainsKey(accountID))
        {

          foreach (DataRow postingRow in accBalance[accountID])
          {
            if (!isFirst)
            {
              // Adds the row on its first posting. Later changes still reach it, because the same
              // DataRow object stays in the table.
              dtRecapData.Rows.Add(recapRow);
              isFirst = true;
            }
            decimal amount = (decimal)postingRow["amount"];
            decimal fcAmount = (decimal)postingRow["fcAmount"];
            bool isDebit = (bool)postingRow["isDebit"];

            if ((int)postingRow["vatAccountFID"] == (int)accountRow["accountID"] ||
              (int)postingRow["vatAcquisitionAccountFID"] == (int)accountRow["accountID"])
            {
              amount = (decimal)postingRow["vatAmount"];
              fcAmount = (decimal)postingRow["vatFcAmount"];
              // isVat is set on every posting, so the row ends with the value from the account's
              // last posting.
              recapRow["isVat"] = true;
              if ((int)postingRow["vatAcquisitionAccountFID"] != -1 &&
                (int)postingRow["vatAcquisitionAccountFID"] == (int)accountRow["accountID"])
                isDebit = !isDebit;
            }
            else
              recapRow["isVat"] = false;

            if (PersonRole == TzPersonRole.VENDOR)
            {
              if (!isDebit)
              {
                amount = -amount;
                fcAmount = -fcAmount;
              }
            }
            else
            {
              if (isDebit)
              {
                amount = -amount;
                fcAmount = -fcAmount;
              }
            }

            // Recap sums use the three filter periods only. Overlapping periods add the same
            // posting to each.
            if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], firstDateFrom, firstDateUntil))
            {
              recapRow["amountFirstPeriod"] = (decimal)recapRow["amountFirstPeriod"] + amount;
            }
            if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], secondDateFrom, secondDateUntil))
            {
              recapRow["amountSecondPeriod"] = (decimal)recapRow["amountSecondPeriod"] + amount;
            }
            if (this.EvaluateDate((DateTime)postingRow["invoiceDate"], thirdDateFrom, thirdDateUntil))
            {
              recapRow["amountThirdPeriod"] = (decimal)recapRow["amountThirdPeriod"] + amount;
            }
          }
        }
      }

      // Links party rows to recap rows through recapRel and adds the recap table to the report
      // output.
      AddRelation(m_dataMember.Columns["recapRel"], dtRecapData.Columns["recapRel"]);
      AddOutReportTable(TZ_CI, dtRecapData);
      return TzCommandError.NO_MSG;
    }

    /// <summary>
    /// Adds one date group for a period to the posting query and returns the operator for the next
    /// group. A period with both bounds unset adds nothing and passes gop through unchanged.
    /// </summary>
    private TzSQLGroupOperator AddDatesCriteria(TzDBManager dbm, TzSQLGroupOperator gop, DateTime dateFrom, DateTime dateUntil)
    {
      if (dateFrom.Date == DateTime.MinValue.Date &&
        dateUntil.Date == DateTime.MinValue.Date)
        return gop;
      dbm.Criteria.GroupOperator(gop);
      dbm.Criteria.BeginGroup();
      if (dateFrom.Date != DateTime.MinValue.Date)
      {
        // Greater than the day before the start means the start date itself is included. The end
        // bound is inclusive.
        dbm.Criteria.Add(TzPostingFrnFilter.POSTINGDATE, TzSQLOperator.GREATHER_THAN, dateFrom.Date.AddDays(-1));
        if (dateUntil != DateTime.MinValue.Date)
          dbm.Criteria.Add(TzPostingFrnFilter.POSTINGDATE, TzSQLOperator.LESS_OR_EQUAL, dateUntil.Date);
      }
      else if (dateUntil.Date != DateTime.MinValue.Date)
        dbm.Criteria.Add(TzPostingFrnFilter.POSTINGDATE, TzSQLOperator.LESS_THAN, dateUntil.Date);
      dbm.Criteria.EndGroup();

      // Any later period is joined with OR, so postings from any period match.
      return TzSQLGroupOperator.OR;

    }
    ///<summary>Evaluates whether the date lies within the filter range.</summary>
    ///<param name="date">Date to be validated.</param>
    ///<param name="dateFrom">Date From filter parameter.</param>
    ///<param name="dateUntil">Date Until filter parameter.</param>
    private bool EvaluateDate(DateTime date, DateTime dateFrom, DateTime dateUntil)
    {
      // Both bounds unset means an unset period, which matches nothing. One set bound gives an
      // open-ended range, and two give an inclusive range; only the date parts are compared.
      // Example: from unset and until on day 10 accepts day 10 and anything earlier.
      if (dateFrom.Date == DateTime.MinValue.Date && dateUntil.Date == DateTime.MinValue.Date)
        return false;

      if (dateFrom.Date == DateTime.MinValue.Date && dateUntil.Date != DateTime.MinValue.Date &&
        date.Date <= dateUntil.Date)
        return true;
      if (dateFrom.Date != DateTime.MinValue.Date && dateUntil.Date != DateTime.MinValue.Date &&
        date.Date >= dateFrom.Date && date.Date <= dateUntil.Date)
        return true;
      if (dateUntil.Date == DateTime.MinValue.Date && dateFrom.Date != DateTime.MinValue.Date &&
        date.Date >= dateFrom.Date)
        return true;
      return false;
    }

    /// <summary>
    /// Runs the base filter loading first. It then adds columns the loaded filter lacks, with false
    /// defaults, and outputs the fiscal-year span and the period-selected flags.
    /// </summary>
    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
      TzCommandError error = base.GetFilter(TZ_CI, dtFilter);
      if (error != TzCommandError.NO_MSG)
        return error;
      if (!m_reportFilter.Columns.Contains("turnoverIncludeVAT"))
      {
        m_reportFilter.Columns.Add("turnoverIncludeVAT", typeof(bool));
        m_reportFilter.Rows[0]["turnoverIncludeVAT"] = false;
      }
      if (!m_reportFilter.Columns.Contains("includeZeroTurnoverParties"))
      {
        m_reportFilter.Columns.Add("includeZeroTurnoverParties", typeof(bool));
        m_reportFilter.Rows[0]["includeZeroTurnoverParties"] = false;
      }

      if (!m_reportFilter.Columns.Contains("showRecap"))
      {
        m_reportFilter.Columns.Add("showRecap", typeof(bool));
        m_reportFilter.Rows[0]["showRecap"] = false;
      }

      // Same fiscal-year query as in CreateFilter, used here only to find the overall date span.
      TzDataTable fys = null;
      var dbm = new TzDBManager(TZ_CI, false, null) { Table = TzTable.FISCAL_YEAR };
      dbm.SelFlt = dbm.SelFlt.Empty |
       TzFiscalYearFilter.ID |
       TzFiscalYearFilter.STARTDATE |
       TzFiscalYearFilter.ENDDATE;
      dbm.Criteria.Add(TzFiscalYearFilter.PARTYRELID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
      dbm.Order.Add(TzFiscalYearFilter.STARTDATE);
      error = dbm.dbSelect(out fys);
      if (error != TzCommandError.NO_MSG)
        return error;

      DateTime lowerRange = DateTime.MinValue;
      DateTime upperRange = DateTime.MaxValue;
      foreach (TzDataRow fy in fys.Rows)
      {
        // lowerRange takes the start of the earliest fiscal year, which is the first row in
        // ascending order. upperRange is the end of the selected year, or MaxValue if none
        // matches.
        if (lowerRange == DateTime.MinValue)
          lowerRange = fy[TzFiscalYearFilter.STARTDATE].DateValue;
        if (fy[TzFiscalYearFilter.ID].IntValue == TZ_CI.FiscalYearID)
        {
          upperRange = fy[TzFiscalYearFilter.ENDDATE].DateValue;
          break;
        }
      }

      // A one-row table with that span, added to the report output below.
      DataTable fyRanges = new DataTable("FiscalYearRange");
      fyRanges.Columns.Add("dateFrom", typeof(DateTime));
      fyRanges.Columns.Add("dateUntil", typeof(DateTime));
      fyRanges.Rows.Add(fyRanges.NewRow());

      fyRanges.Rows[0]["dateFrom"] = lowerRange;
      fyRanges.Rows[0]["dateUntil"] = upperRange;

      // A missing orderBy is derived from orderByRevenue: current-year turnover when it is true,
      // name otherwise. This reads orderByRevenue, so that column must be in the filter.
      if (!m_reportFilter.Columns.Contains("orderBy"))
      {
        m_reportFilter.Columns.Add("orderBy", typeof(int));
        if ((bool)m_reportFilter.Rows[0]["orderByRevenue"])
        {
          FilterRow["orderBy"] = (int)TzInvoiceTuroverOrder.CurrentYearTurnover;
        }
        else
        {
          FilterRow["orderBy"] = (int)TzInvoiceTuroverOrder.Name;
        }

      }

      if (!m_reportFilter.Columns.Contains("isFirstPeriodSelected"))
        m_reportFilter.Columns.Add("isFirstPeriodSelected", typeof(bool));
      if (!m_reportFilter.Columns.Contains("isSecondPeriodSelected"))
        m_reportFilter.Columns.Add("isSecondPeriodSelected", typeof(bool));
      if (!m_reportFilter.Columns.Contains("isThirdPeriodSelected"))
        m_reportFilter.Columns.Add("isThirdPeriodSelected", typeof(bool));

      // A period counts as selected only when both of its bounds are set, even though EvaluateDate
      // also accepts a single bound.
      m_reportFilter.Rows[0]["isFirstPeriodSelected"] = ((DateTime)m_reportFilter.Rows[0]["dateFrom1"]).Date != DateTime.MinValue.Date &&
        ((DateTime)m_reportFilter.Rows[0]["dateUntil1"]).Date != DateTime.MinValue.Date;
      m_reportFilter.Rows[0]["isSecondPeriodSelected"] = ((DateTime)m_reportFilter.Rows[0]["dateFrom2"]).Date != DateTime.MinValue.Date &&
        ((DateTime)m_reportFilter.Rows[0]["dateUntil2"]).Date != DateTime.MinValue.Date;
      m_reportFilter.Rows[0]["isThirdPeriodSelected"] = ((DateTime)m_reportFilter.Rows[0]["dateFrom3"]).Date != DateTime.MinValue.Date &&
        ((DateTime)m_reportFilter.Rows[0]["dateUntil3"]).Date != DateTime.MinValue.Date;

      // Publishes the fiscal-year span table alongside the filter.
      AddOutReportFilterTable(TZ_CI, fyRanges);
      return TzCommandError.NO_MSG;

    }
  }

}
