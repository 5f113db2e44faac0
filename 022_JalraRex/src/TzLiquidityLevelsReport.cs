/*
 * Builds a liquidity levels report that places assigned chart-of-accounts items into four
 * liquidity groups and shows each item's balance for the current and previous period. CreateFilter
 * stores both periods and the display switches in the filter row. GetFilter adds the COA level
 * filters and, when no level is chosen, picks the one with the lowest ID. GetDataMember reads
 * these values back, loads the assigned accounts for the chosen level, and queries balances for
 * both periods plus a per-account isEmpty list. It then fills a LiquidityGroup parent table and a
 * COAItem child table linked by liquidityGroupRel, removing the item rows that the switches
 * exclude.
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
    internal class TzLiquidityLevelsReport : TzGLReport
    {
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError retval = base.CreateFilter(TZ_CI);

            if (retval != TzCommandError.None)
                return retval;

            DateTime dateFrom = DateTime.Now;
            DateTime dateUntil = DateTime.Now;

            retval = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
            if (retval != TzCommandError.None)
                return retval;

            DateTime prevDateFrom = DateTime.Now;
            DateTime prevDateUntil = DateTime.Now;

            // This second call gets the range for PreviousFiscalYearID, and an error stops the
            // whole filter setup.
            retval = SQLTransaction.GetDates(TZ_CI, ref prevDateFrom, ref prevDateUntil, TZ_CI.PreviousFiscalYearID);
            if (retval != TzCommandError.None)
                return retval;


            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("prevDateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("prevDateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("hasPreviousYear", typeof(Boolean));
            m_reportFilter.Columns.Add("includeEmpty", typeof(bool));
            m_reportFilter.Columns.Add("includeZero", typeof(bool));
            m_reportFilter.Columns.Add("inclInvisibleItem", typeof(bool));
            m_reportFilter.Columns.Add("includeInactive", typeof(bool));
            m_reportFilter.Columns.Add("coaFID", typeof(int));

            // As in the other filter setups, Rows[0] must already exist from the base filter.
            DataRow newRow = m_reportFilter.Rows[0];

            newRow["dateFrom"] = dateFrom;
            newRow["dateUntil"] = dateUntil;
            newRow["prevDateFrom"] = prevDateFrom;
            newRow["prevDateUntil"] = prevDateUntil;

            // This call runs once the period columns exist and are filled. An error stops the
            // setup before the switches get their defaults.
            retval = SetPreviousYearFilter(TZ_CI);
            if (retval != TzCommandError.None)
                return retval;

            newRow["includeEmpty"] = false;
            newRow["includeZero"] = false;
            newRow["inclInvisibleItem"] = false;
            newRow["includeInactive"] = false;
            // The value -1 means no COA level has been chosen yet, and GetFilter replaces it with
            // the first level it finds.
            newRow["coaFID"] = -1;

            return TzCommandError.None;

        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError retval = TzCommandError.None;

            TzDBManager DB = new TzDBManager(TZ_CI);

            DateTime dateFrom = DateTime.Now;
            DateTime dateUntil = DateTime.Now;

            // Only this call's error code is used, because both dates are replaced by the filter
            // values just below.
            retval = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
            if (retval != TzCommandError.None)
                return retval;

            dateFrom = (DateTime)FilterRow["dateFrom"];
            dateUntil = (DateTime)FilterRow["dateUntil"];

            bool includeEmpty = (bool)FilterRow["includeEmpty"];
            bool includeZero = (bool)FilterRow["includeZero"];

            bool inclInvisibleItem = (bool)FilterRow["inclInvisibleItem"];
            bool includeInactive = (bool)FilterRow["includeInactive"];

            // This call runs again before the previous-period dates are read back from FilterRow.
            retval = SetPreviousYearFilter(TZ_CI);
            if (retval != TzCommandError.None)
                return retval;

            DateTime prevDateFrom = (DateTime)FilterRow["prevDateFrom"];
            DateTime prevDateUntil = (DateTime)FilterRow["prevDateUntil"];

            //-----------------------
            //get assignment account
            //-----------------------
            DataTable dtCOATreeView = null;
            DB.Table = TzTable.COATreeView;

            DB.SelFlt = DB.SelFlt.Empty | TzCOATreeViewFilter.ID;
            DB.Criteria.Add(TzCOATreeViewFrnFilter.AccountFID, TzSQLOperator.NotEqual, -1, true);
            DB.Criteria.Add(TzCOATreeViewFrnFilter.IsAssignmentEnabled, TzSQLOperator.Equal, true, true);
            DB.Criteria.Add(TzCOATreeViewFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            // The tree is limited to nodes of the chosen COA level that carry an account and have
            // assignment enabled, for the current client.
            DB.Criteria.Add(TzCOATreeViewFilter.CoaLevelFilterFID, TzSQLOperator.Equal, (int)FilterRow["coaFID"], true);

            // When inclInvisibleItem is off, nodes whose InBalanceSh flag is true are left out.
            if (!inclInvisibleItem)
                DB.Criteria.Add(TzCOATreeViewFilter.InBalanceSh, TzSQLOperator.NotEqual, true, true);

            retval = DB.dbSelect(out dtCOATreeView);
            if (retval != TzCommandError.None)
                return retval;

            // loadding assignment
            TzLiquidityGroup[] groupTypes = { TzLiquidityGroup.CashInHand, TzLiquidityGroup.InterestedIn, TzLiquidityGroup.ImmediatePayable, TzLiquidityGroup.DeferredLiabilities };
            // The array order sets the order of the parent rows: CashInHand, InterestedIn,
            // ImmediatePayable, DeferredLiabilities, with one group object per type.
            List<TzNetClient.COAAssignmentGroup> assignmentGroupList = new List<TzNetClient.COAAssignmentGroup>();

            foreach (TzLiquidityGroup groupType in groupTypes)
                assignmentGroupList.Add(new TzNetClient.LiquidityCOAGroup(groupType));

            ArrayList assignmentItemList = new ArrayList();

            TzNetClient.COAItemManager cim = new TzNetClient.COAItemManager(TZ_CI);
            retval = cim.GetAssignmentItems(SQLTransaction.TableColumnToArray(dtCOATreeView, TzCOATreeViewFilter.ID), assignmentGroupList, out assignmentItemList);
            if (retval != TzCommandError.None)
                return retval;

            DataTable dtBalanceReport = null;

            // These are current-period balances per assigned account. Each item below looks up its
            // row by accountID through [0], so every account must appear here.
            retval = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, assignmentItemList, dateFrom, dateUntil, false, false, ref dtBalanceReport);
            if (retval != TzCommandError.None)
                return retval;

            DataTable dtPrevBalanceReport = null;
            // In the first fiscal year both previous dates become DateTime.MinValue, so the
            // previous-period query uses that range instead of the stored dates.
            if (TZ_CI.IsFirstFiscalYear)
            {
                prevDateFrom = DateTime.MinValue;
                prevDateUntil = DateTime.MinValue;
            }
            retval = TzReportCalculator.GetAccountsBalanceWithDataView(TZ_CI, assignmentItemList, prevDateFrom, prevDateUntil, true, false, ref dtPrevBalanceReport);
            if (retval != TzCommandError.None)
                return retval;

            DataTable dtEmptyList = null;
            bool isEmptyListOnly = false;
            // Every accountID from the current balances and the current and previous fiscal year
            // IDs, joined by a comma, are passed in. dtEmptyList is later read for an isEmpty flag
            // per account.
            JalraRex.SqlQueries.TransactionCommon.Posting.dbIsAccountsUsedInPostings(TZ_CI, ref dtEmptyList, ref isEmptyListOnly, SQLTransaction.TableColumnToArray(dtBalanceReport, "accountID"), TZ_CI.FiscalYearID.ToString() + "," + TZ_CI.PreviousFiscalYearID.ToString());

            m_dataMember = new DataTable("LiquidityGroup");
            m_dataMember.Columns.Add("liquidityGroupRel", typeof(int));
            m_dataMember.Columns.Add("name", typeof(string));

            DataTable dtCOAItem = new DataTable("COAItem");
            dtCOAItem.Columns.Add("liquidityGroupRel", typeof(int));
            dtCOAItem.Columns.Add("code", typeof(string));
            dtCOAItem.Columns.Add("name", typeof(string));
            dtCOAItem.Columns.Add("balance", typeof(decimal));
            dtCOAItem.Columns.Add("prevBalance", typeof(decimal));

            foreach (TzNetClient.LiquidityCOAGroup assignmentGroup in assignmentGroupList)
            {
                DataRow nRow = m_dataMember.NewRow();
                m_dataMember.Rows.Add(nRow);

                nRow["liquidityGroupRel"] = assignmentGroup.LiquidityGroupType;
                // The group name is localized from the group's StringID in the report language.
                nRow["name"] = TZ_CI.LocalizeString(LocLanguage, assignmentGroup.StringID);

                ArrayList assignmentItems = assignmentGroup.GetAssignmentItems();
                assignmentItems.Sort();

                foreach (TzNetClient.COAItem coaItem in assignmentItems)
                {
                    // Each item row is added first and removed at the end of the loop body, unless
                    // one of the keep checks below skips the removal with continue.
                    DataRow dr = dtCOAItem.NewRow();
                    dtCOAItem.Rows.Add(dr);

                    dr["liquidityGroupRel"] = assignmentGroup.LiquidityGroupType;
                    dr["code"] = coaItem.Code;
                    dr["name"] = coaItem.Name;

                    // Asset balances keep their sign and every other account type is negated. Both
                    // lookups use [0] and expect the account to be in the result.
                    decimal balance = coaItem.DBAccountType == TzAccountTypeEnum.Asset ? (decimal)dtBalanceReport.Select("accountID = " + coaItem.AccountID)[0]["balance"] : -(decimal)dtBalanceReport.Select("accountID = " + coaItem.AccountID)[0]["balance"];
                    decimal prevbalance = 0;
                    if (dtPrevBalanceReport != null)
                        prevbalance = coaItem.DBAccountType == TzAccountTypeEnum.Asset ? (decimal)dtPrevBalanceReport.Select("accountID = " + coaItem.AccountID)[0]["balance"] : -(decimal)dtPrevBalanceReport.Select("accountID = " + coaItem.AccountID)[0]["balance"];

                    // After the sign step, a liability above zero or an asset below zero is on the
                    // unexpected side. That balance is set to 0 for a mirrored account but negated
                    // for a Chart node, while a balance on the expected side is kept for a
                    // mirrored account and set to 0 for a Chart node. For example, an asset Chart
                    // node at -200 shows 200, and at 200 shows 0.
                    if (coaItem.HasMirror || coaItem.Type == TzTreeItemType.Chart)
                    {
                        if (coaItem.DBAccountType == TzAccountTypeEnum.Liabilities && balance > 0 ||
                            coaItem.DBAccountType == TzAccountTypeEnum.Asset && balance < 0)
                        {
                            if (coaItem.Type != TzTreeItemType.Chart)
                                balance = 0;
                            else
                                balance = balance * -1;
                        }
                        else if (coaItem.Type == TzTreeItemType.Chart)
                            balance = 0;

                        // The same rules apply to the previous-period balance.
                        if (coaItem.DBAccountType == TzAccountTypeEnum.Liabilities && prevbalance > 0 ||
                            coaItem.DBAccountType == TzAccountTypeEnum.Asset && prevbalance < 0)
                        {
                            if (coaItem.Type != TzTreeItemType.Chart)
                                prevbalance = 0;
                            else
                                prevbalance = prevbalance * -1;
                        }
                        else if (coaItem.Type == TzTreeItemType.Chart)
                            prevbalance = 0;
                    }

                    dr["balance"] = balance;
                    dr["prevBalance"] = prevbalance;

                    // A row is kept when it has a balance in either period or includeZero is on,
                    // it is not an excluded empty account, and it is active or includeInactive is
                    // on. isEmpty is only checked when includeEmpty is off.
                    if (includeZero || balance != 0 || prevbalance != 0)
                    {
                        bool isEmptyAccount = !includeEmpty && (bool)dtEmptyList.Select("accountID = " + coaItem.AccountID)[0]["isEmpty"];
                        if (!isEmptyAccount && (includeInactive || !(bool)dtBalanceReport.Select("accountID = " + coaItem.AccountID)[0]["isInactiv"]))
                            continue;
                    }

                    // With includeInactive on, an inactive account is kept even if the first check
                    // rejected it, for example for zero balances or for being empty.
                    if (includeInactive)
                    {
                        if ((bool)dtBalanceReport.Select("accountID = " + coaItem.AccountID)[0]["isInactiv"])
                            continue;
                    }

                    // Every row that no continue above kept is removed here.
                    dtCOAItem.Rows.Remove(dr);
                }
            }

            // Each COAItem row is linked to its group row by liquidityGroupRel. A group row stays
            // in place even when all of its items were removed.
            AddRelation(m_dataMember.Columns["liquidityGroupRel"], dtCOAItem.Columns["liquidityGroupRel"]);
            AddOutReportTable(TZ_CI, dtCOAItem);

            return TzCommandError.None;
        }

        internal override TzReportType Type
        {
            get { return TzReportType.LiquidityLevels; }
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError retval = base.GetFilter(TZ_CI, dtFilter);

            if (retval != TzCommandError.None)
                return retval;

            DataTable dtCOALevel = null;
            TzDBManager DB = new TzDBManager(TZ_CI);

            DB.Table = TzTable.COALevelFilter;
            DB.SelFlt = DB.SelFlt.All;
            DB.Criteria.Add(TzCOAFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            DB.Order.Add(TzCOAFilter.ID, SortOrder.Ascending);

            retval = DB.dbSelect(out dtCOALevel);
            if (retval != TzCommandError.None)
                return retval;

            if ((int)FilterRow["coaFID"] == -1 && dtCOALevel.Rows.Count > 0)
            {
                // The ascending ID order makes Rows[0] the lowest-ID level, which becomes the
                // default when none is chosen. With no levels, coaFID stays -1 and GetDataMember
                // then filters the tree by level -1.
                FilterRow["coaFID"] = dtCOALevel.Rows[0]["coaID"];
            }

            AddOutReportFilterTable(TZ_CI, dtCOALevel);
            return TzCommandError.None;
        }
    }
}
