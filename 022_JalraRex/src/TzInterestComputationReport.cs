/*
 * Builds an interest computation report for accounts assigned to interest definitions.
 * CreateFilter fills the filter row with the period dates, an all-accounts marker and a
 * local-currency flag. GetFilter adds the account table so one account can be chosen.
 * GetDataMember reads these values back and loads interest definitions, rate history, accounts and
 * statements. It then writes one Account row per assigned account and child InterestPosting rows
 * linked by accountRel. Each posting row carries a running balance, a 30/360 day count to the next
 * row and the rounded interest number for that span.
 */
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using JalraRex;
using JalraRex.SqlQueries.Admin;
using JalraRex.SqlQueries.ClaimWare;
using JalraRex.SqlQueries.DataBaseAdmin;
using JalraRex.SqlQueries.IntegrityMgmt;
using JalraRex.SqlQueries.Reporting;
using static JalraRex.SqlQueries.TransactionCommon;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// GetDataMember casts the FilterRow columns that CreateFilter adds, so the filter must be
    /// created before the data member is built.
    /// </summary>
    internal class TzInterestComputationReport : TzGLReport
    {
        #region Public Methods

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError retval = base.CreateFilter(TZ_CI);

            if (retval != TzCommandError.None)
                return retval;

            // These values are only placeholders. GetDates overwrites both by ref, and any error
            // returns before a filter column is added.
            DateTime dateFrom = DateTime.Now;
            DateTime dateUntil = DateTime.Now;

            retval = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
            if (retval != TzCommandError.None)
                return retval;

            //-----------------------
            //set filter parameters
            //-----------------------
            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("accountFID", typeof(int));
            m_reportFilter.Columns.Add("showFCAmount", typeof(bool));

            // Indexing Rows[0] requires the base filter to have created a row already. The new
            // columns are filled on that same row, not on a new one.
            DataRow newRow = m_reportFilter.Rows[0];

            newRow["showFCAmount"] = false;
            newRow["dateFrom"] = dateFrom;
            newRow["dateUntil"] = dateUntil;
            // The value -1 means all accounts, because GetDataMember skips an account only when
            // accountFID differs from -1. With showFCAmount set to false, statement amounts stay
            // in local currency.
            newRow["accountFID"] = -1;

            return TzCommandError.None;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError retval = base.GetFilter(TZ_CI, dtFilter);
            if (retval != TzCommandError.None)
                return retval;

            TzDBManager DB = new TzDBManager(TZ_CI);

            DataTable dtCOAItem = null;
            // The -1 argument is passed straight to GetAccountTable. The returned accounts are
            // published as a filter table through AddOutReportFilterTable.
            retval = OnAT.GetAccountTable(TZ_CI, ref dtCOAItem, -1);
            if (retval != TzCommandError.None)
                return retval;
            AddOutReportFilterTable(TZ_CI, dtCOAItem);

            return retval;
        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError retval = TzCommandError.None;

            TzDBManager DB = new TzDBManager(TZ_CI);

            // All four casts expect the columns created in CreateFilter to hold non-null values of
            // these exact types.
            int accountFilter = (int)FilterRow["accountFID"];
            DateTime dateFrom = (DateTime)FilterRow["dateFrom"];
            DateTime dateUntil = (DateTime)FilterRow["dateUntil"];
            bool showFCamount = (bool)FilterRow["showFCAmount"];

            //---------------------
            //get interest
            //---------------------
            DataTable dtInterest = null;
            DB.Table = TzTable.Interest;
            DB.SelFlt = DB.SelFlt.All;
            // Each of the following queries is limited to the current client's ID.
            DB.Criteria.Add(TzInterestFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            retval = DB.dbSelect(out dtInterest);
            if (retval != TzCommandError.None)
                return retval;

            //---------------------
            //get interest history
            //---------------------
            DataTable dtInterestHistory = null;
            DB.Table = TzTable.InterestRateHistory;
            DB.SelFlt = DB.SelFlt.All;
            DB.Criteria.Add(TzInterestRateFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

            retval = DB.dbSelect(out dtInterestHistory);
            if (retval != TzCommandError.None)
                return retval;

            //---------------------
            //get account list
            //---------------------
            DataTable dtAccount = null;
            DB.Table = TzTable.Account;
            DB.SelFlt = DB.SelFlt.All;
            // The InterestCurrencyRateFID foreign filter is requested, but from these rows only
            // accountID and currencyCode are read later.
            DB.FrnFlt = DB.FrnFlt.Empty | TzAccountFrnFilter.InterestCurrencyRateFID;
            DB.Criteria.Add(TzAccountFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            retval = DB.dbSelect(out dtAccount);
            if (retval != TzCommandError.None)
                return retval;

            // Every rate change date is cut to the day and moved back one day. Both the split-row
            // insertion and the rate lookup below compare against these shifted dates, so a rate
            // stored from 10 March is treated as starting on 9 March.
            foreach (DataRow dr in dtInterestHistory.Rows)
                dr["fromDate"] = ((DateTime)dr["fromDate"]).Date.AddDays(-1);

            // get the tree
            DataTable dtAssignment = null;
            DB.Table = TzTable.COATreeView;
            DB.SelFlt = DB.SelFlt.Empty | TzCOATreeViewFilter.ID;
            DB.FrnFlt = DB.FrnFlt.Empty;
            // Only tree nodes that have a parent are taken. Their IDs are what GetAssignmentItems
            // resolves into assigned accounts.
            DB.Criteria.Add(TzCOATreeViewFrnFilter.ParentFID, TzSQLOperator.NotEqual, -1, true);
            DB.Criteria.Add(TzCOATreeViewFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            retval = DB.dbSelect(out dtAssignment);
            if (retval != TzCommandError.None)
                return retval;

            List<TzNetClient.COAAssignmentGroup> assignmentGroupList = new List<TzNetClient.COAAssignmentGroup>();

            // One group is built per interest definition, keyed by interestID. The list is passed
            // to GetAssignmentItems, and each group's items are read back per group below.
            foreach (DataRow dr in dtInterest.Rows)
                assignmentGroupList.Add(new TzNetClient.InterestCOAGroup((int)dr["interestID"]));

            // get the assigned acounts
            ArrayList assignmentItemList = new ArrayList();
            TzNetClient.COAItemManager cim = new TzNetClient.COAItemManager(TZ_CI);
            retval = cim.GetAssignmentItems(SQLTransaction.TableColumnToArray(dtAssignment, TzCOATreeViewFilter.ID), assignmentGroupList, out assignmentItemList);
            if (retval != TzCommandError.None)
                return retval;

            //----------------------------
            // get statement for accounts
            //----------------------------
            // the report will calculate the basle, I not need the db balance an time windows
            DataTable dtStatement = null;
            // One statement query covers dateFrom to dateUntil for all assigned accounts. Its rows
            // are later split per account by accountFID.
            retval = OnAT.GetStatement(TZ_CI, 0, assignmentItemList, -1, dateFrom, dateUntil, null, true, false, true, new List<int>(), ref dtStatement, false);
            if (retval != TzCommandError.None)
                return retval;

            //---------------------
            //setup dataTable
            //---------------------
            m_dataMember = new DataTable("Account");
            m_dataMember.Columns.Add("accountRel", typeof(int));
            m_dataMember.Columns.Add("code", typeof(string));
            m_dataMember.Columns.Add("name", typeof(string));
            m_dataMember.Columns.Add("interestName", typeof(string));
            m_dataMember.Columns.Add("currencyCode", typeof(string));

            DataTable dt = new DataTable("InterestPosting");
            dt.Columns.Add("accountRel", typeof(int));
            dt.Columns.Add("docDate", typeof(DateTime));
            dt.Columns.Add("docNum", typeof(int));
            dt.Columns.Add("text", typeof(string));
            dt.Columns.Add("amount", typeof(decimal));
            dt.Columns.Add("balance", typeof(decimal));
            dt.Columns.Add("days", typeof(int));
            dt.Columns.Add("numbers", typeof(decimal));
            dt.Columns.Add("debitInterest", typeof(decimal));
            dt.Columns.Add("creditInterest", typeof(decimal));

            foreach (TzNetClient.InterestCOAGroup assignmentGroup in assignmentGroupList)
            {
                // The [0] index expects an interest row whose interestID equals the group's
                // GroupType.
                DataRow interestRow = dtInterest.Select("interestID = " + assignmentGroup.GroupType)[0];
                ArrayList assignmentItems = assignmentGroup.GetAssignmentItems();
                assignmentItems.Sort();

                // The history rows for this interest are ordered oldest first, which lets the rate
                // lookup further down stop at the first change later than a row's date.
                DataRow[] interestHistoryRows = dtInterestHistory.Select("interestFID = " + assignmentGroup.GroupType, "fromDate ASC");

                List<DataRow> interestHistoryList = new List<DataRow>(interestHistoryRows);

                foreach (TzNetClient.COAItem coaItem in assignmentItems)
                {
                    // With the default of -1, every assigned account is reported; otherwise only
                    // the chosen account is reported.
                    if (accountFilter != -1 && coaItem.AccountID != accountFilter)
                        continue;

                    // Rows are ordered by date and then by document number, so the running balance
                    // and the day spans follow posting order.
                    DataRow[] statementRows = dtStatement.Select("accountFID = " + coaItem.AccountID, "docDate, docNum");

                    DataRow nRow = m_dataMember.NewRow();
                    m_dataMember.Rows.Add(nRow);

                    // The account must be present in dtAccount, or the [0] index throws.
                    DataRow accountRow = dtAccount.Select("accountID = " + coaItem.AccountID)[0];
                    nRow["accountRel"] = coaItem.AccountID;
                    nRow["code"] = coaItem.Code;
                    nRow["name"] = coaItem.Name;
                    nRow["interestName"] = interestRow["name"];
                    nRow["currencyCode"] = accountRow["currencyCode"];

                    decimal statementBalance = 0;
                    // interestHistoryItems collects, in date order, the real statement rows plus
                    // synthetic rows at rate changes. lastHystoryItem remembers the last change
                    // inserted so the next scan resumes from it.
                    List<DataRow> interestHistoryItems = new List<DataRow>();
                    DataRow lastHystoryItem = null;

                    for (int i = 0; i < statementRows.Length; i++)
                    {
                        DataRow statementRow = statementRows[i];

                        // For foreign-currency accounts the FC values overwrite the local columns
                        // in place, so everything below works in the account's own currency
                        // without further checks.
                        if (showFCamount && !(bool)statementRow["isKCAccount"])
                        {
                            statementRow["balance"] = statementRow["balanceFC"];
                            statementRow["amount"] = statementRow["fcAmount"];
                            statementRow["debitAmount"] = statementRow["debitFCAmount"];
                            statementRow["creditAmount"] = statementRow["creditFCAmount"];
                        }

                        // The first row is moved back one day, so the first span starts a day
                        // earlier than its document date.
                        if (i == 0)
                            statementRow["docDate"] = ((DateTime)statementRow["docDate"]).AddDays(-1);

                        DateTime statementRowBegin = (DateTime)statementRow["docDate"];
                        DateTime statementRowEnd = (DateTime)statementRow["docDate"];

                        interestHistoryItems.Add(statementRow);

                        // The span of this statement row ends at the next statement row's date, or
                        // at dateUntil for the last row.
                        if (i + 1 < statementRows.Length)
                            statementRowEnd = (DateTime)statementRows[i + 1]["docDate"];
                        else
                            statementRowEnd = dateUntil;

                        //--------------
                        // add history
                        //--------------
                        for (int j = lastHystoryItem == null ? 0 : interestHistoryList.IndexOf(lastHystoryItem); j < interestHistoryList.Count; j++)
                        {
                            DateTime interestFromDate = (DateTime)interestHistoryList[j]["fromDate"];

                            // Only a change that falls strictly inside the span, after its start
                            // and before its end, creates a split. A change on either boundary
                            // date adds no row.
                            if (interestFromDate <= statementRowBegin || interestFromDate >= statementRowEnd)
                                continue;

                            lastHystoryItem = interestHistoryList[j];

                            // The synthetic row takes the statement table's schema but is never
                            // added to that table. Its zero amounts leave the running balance
                            // unchanged, so it only splits the span where the rate changes, and
                            // its docNum and text stay empty.
                            DataRow historyItemrow = statementRow.Table.NewRow();
                            historyItemrow["amount"] = 0;
                            historyItemrow["creditAmount"] = 0;
                            historyItemrow["debitAmount"] = 0;
                            historyItemrow["docDate"] = interestFromDate;

                            interestHistoryItems.Add(historyItemrow);
                        }
                    }
                    // This second pass turns the collected rows into report rows. Index 0 is
                    // always a real statement row, because each statement row is added before any
                    // synthetic row that follows it.
                    for (int i = 0; i < interestHistoryItems.Count; i++)
                    {
                        DataRow statementRow = interestHistoryItems[i];

                        DataRow reportRow = dt.NewRow();
                        // The first row sets the opening balance from the statement. Later rows
                        // add debit minus credit to it. On equity and liability accounts the sign
                        // is flipped, so their normal credit balance shows as positive. The later
                        // movements are flipped the same way.
                        if (i == 0)
                        {
                            statementBalance = (decimal)statementRow["balance"];
                            if (coaItem.DBAccountType == TzAccountTypeEnum.Equity || coaItem.DBAccountType == TzAccountTypeEnum.Liabilities)
                                statementBalance = statementBalance * (-1);
                        }
                        else
                        {
                            reportRow["amount"] = (decimal)statementRow["debitAmount"] - (decimal)statementRow["creditAmount"];
                            if (coaItem.DBAccountType == TzAccountTypeEnum.Equity || coaItem.DBAccountType == TzAccountTypeEnum.Liabilities)
                                reportRow["amount"] = (decimal)reportRow["amount"] * (-1);
                            statementBalance += (decimal)reportRow["amount"];
                        }
                        // On the opening row, amount is never set, so that row shows a balance but
                        // no movement.
                        reportRow["docDate"] = statementRow["docDate"];

                        // The row is added to dt before its remaining columns are written, and the
                        // later assignments still go to this same row object.
                        dt.Rows.Add(reportRow);

                        reportRow["accountRel"] = coaItem.AccountID;
                        reportRow["docNum"] = statementRow["docNum"];
                        reportRow["text"] = statementRow["text"];
                        reportRow["debitInterest"] = 0;
                        reportRow["creditInterest"] = 0;
                        reportRow["balance"] = statementBalance;

                        DateTime dateBegin = (DateTime)reportRow["docDate"];
                        DateTime dateEnd = dateBegin;

                        // Each row's span runs to the next collected row's date or, for the last
                        // row, to dateUntil. For example, rows on 5 and 20 March give the first
                        // row 15 days.
                        if (i + 1 < interestHistoryItems.Count)
                            dateEnd = (DateTime)interestHistoryItems[i + 1]["docDate"];
                        else
                            dateEnd = dateUntil;

                        // days
                        int days = GetDays(dateBegin.Date, dateEnd.Date);

                        // The day count feeds the interest number computed after the rate lookup:
                        // balance × days × rate / 100, using debitInterest for a positive balance
                        // and creditInterest otherwise, then rounded to whole units away from
                        // zero. For example, 1000 × 30 × 5 / 100 = 1500.
                        reportRow["days"] = days;

                        // The loop walks the sorted history and keeps the rates of the last change
                        // dated on or before this row, stopping at the first later change. If no
                        // change precedes the row, both rates stay 0 and so does its number.
                        foreach (DataRow hisroryrow in interestHistoryRows)
                        {
                            if (((DateTime)hisroryrow["fromDate"]).Date > ((DateTime)(reportRow["docDate"])).Date)
                                break;

                            // which zins
                            reportRow["debitInterest"] = hisroryrow["debitInterest"];
                            reportRow["creditInterest"] = hisroryrow["creditInterest"];
                        }
                        // Zinsen
                        if (statementBalance > 0)
                            reportRow["numbers"] = statementBalance * (int)reportRow["days"] * (decimal)reportRow["debitInterest"] / 100;
                        else
                            reportRow["numbers"] = statementBalance * (int)reportRow["days"] * (decimal)reportRow["creditInterest"] / 100;

                        //round number
                        reportRow["numbers"] = Decimal.Round((decimal)reportRow["numbers"], 0, MidpointRounding.AwayFromZero);
                    }
                }
            }
            // Each InterestPosting row is linked to its Account row through accountRel, and only
            // the child table is passed to AddOutReportTable.
            AddRelation(m_dataMember.Columns["accountRel"], dt.Columns["accountRel"]);

            AddOutReportTable(TZ_CI, dt);

            return TzCommandError.None;
        }

        internal override TzReportType Type
        {
            get { return TzReportType.InterestComputation; }
        }

        /// <summary>
        /// This is a 30/360 day count in which every month counts as 30 days and a year as 360. A
        /// 31st is pulled back to the 30th, since only day 31 exceeds 30, while February keeps its
        /// real last day.
        /// </summary>
        private int GetDays(DateTime dateFrom, DateTime dateUntil)
        {
            if (dateFrom.Day > 30)
                dateFrom = dateFrom.AddDays(-1);

            if (dateUntil.Day > 30)
                dateUntil = dateUntil.AddDays(-1);

            // For example, 28 Feb to 1 Mar gives 0×360 + 1×30 + (1 − 28) = 3. For 31 Jan to 1 Mar,
            // the start becomes 30 Jan, giving 2×30 + (1 − 30) = 31. If dateUntil comes before
            // dateFrom, the result is negative.
            return (dateUntil.Year - dateFrom.Year) * 360 + (dateUntil.Month - dateFrom.Month) * 30 + (dateUntil.Day - dateFrom.Day);
        }
        #endregion
    }
}
