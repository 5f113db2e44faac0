/*
 * Builds the general-ledger account statement and an extended variant that carries budget figures.
 * CreateFilter adds the filter columns and their defaults. GetFilter adds any columns missing from
 * a filter and publishes charts of accounts and account areas for selection. GetDataMember reads
 * the filter, chooses the accounts and asks OnAT.GetStatement to fill m_dataMember. It then calls
 * the OnGetCustomDataMemeber hook, which the budget variant uses to publish per-account budget
 * totals linked to the statement by account code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

using Set = System.Collections.Generic.List<int>;

namespace JalraRex
{
    class TzAccountStatementReport : TzGLReport
    {
        override internal TzReportType Type { get { return TzReportType.AccountStatement; } }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError err = base.CreateFilter(TZ_CI);
            if (err != TzCommandError.None)
                return err;

            // Zeitraum
            DateTime dateFrom = DateTime.Now, dateUntil = DateTime.Now;
            // Both DateTime.Now seeds are passed by reference, and the values GetDates leaves in
            // them become the default dateFrom and dateUntil; on error no filter columns are
            // added.
            err = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
            if (err != TzCommandError.None)
                return err;

            // Selektion definieren
            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("newPagePerAccount", typeof(bool));
            m_reportFilter.Columns.Add("includeEmpty", typeof(bool));
            m_reportFilter.Columns.Add("suppressDetail", typeof(bool));
            m_reportFilter.Columns.Add("suppressInvisible", typeof(bool));
            m_reportFilter.Columns.Add("allCoaTreeItems", typeof(bool));
            // This holds the chosen chart-tree item codes as a string array; GetDataMember only
            // uses it when allCoaTreeItems is false.
            m_reportFilter.Columns.Add("coaTreeItemCodes", typeof(string[]));
            m_reportFilter.Columns.Add("includeInactive", typeof(bool));
            m_reportFilter.Columns.Add("coaFID", typeof(int));
            m_reportFilter.Columns.Add("useDCPresentation", typeof(bool));
            m_reportFilter.Columns.Add("includeCCPostings", typeof(bool));

            // default Werte
            DataRow drow = m_reportFilter.Rows[0];
            drow["dateFrom"] = dateFrom;
            drow["dateUntil"] = dateUntil;
            drow["newPagePerAccount"] = true;
            drow["includeEmpty"] = false;
            drow["suppressDetail"] = false;
            drow["suppressInvisible"] = true;
            drow["includeInactive"] = false;
            drow["includeCCPostings"] = false;
            // -1 means no chart of accounts is chosen yet; GetFilter replaces it with the chart of
            // lowest code if one exists.
            drow["coaFID"] = -1;
            drow["useDCPresentation"] = false;
            drow["allCoaTreeItems"] = true;
            drow["coaTreeItemCodes"] = new string[0];

            return TzCommandError.None;
        }

        /// <summary>
        /// Null means the plain statement never restricts by cost center; the cost-center statement
        /// overrides this with its filter code.
        /// </summary>
        internal virtual string CostCenterCode
        {
            get
            {
                return null;
            }
        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.Unknown;
            DateTime dateFrom = (DateTime)m_reportFilter.Rows[0]["dateFrom"];
            DateTime dateUntil = (DateTime)m_reportFilter.Rows[0]["dateUntil"];
            // includeCCPostings is passed to GetStatement as the allowCountercharge argument in
            // both branches below.
            bool allowCountercharge = (bool)FilterRow["includeCCPostings"];
            string[] coaTreeItemCodes = (string[])FilterRow["coaTreeItemCodes"];
            bool allCoaTreeItems = (bool)FilterRow["allCoaTreeItems"];

            // Stays -1 when CostCenterCode is empty or when no cost center of this client carries
            // that code.
            int costCenterID = -1;

            IList accountList = null;
            TzDBManager dbMan = new TzDBManager(TZ_CI, false);

            //H62Y7 start
            if (!String.IsNullOrEmpty(CostCenterCode))
            {
                // Looks up the cost center by code, limited to the current client.
                TzDataTable costCenterTable = null;
                dbMan.Table = TzTable.COSTCENTER;
                dbMan.SelFlt = dbMan.SelFlt.AppendFlag(TzCostCenterFilter.ID);
                dbMan.Criteria.Add(TzCostCenterFilter.Code, TzSQLOperator.Equal, CostCenterCode);
                dbMan.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

                err = dbMan.dbSelect(out costCenterTable);
                if (err != TzCommandError.None)
                    return err;

                // If several rows match the code, the ID of the first row returned is used.
                if (costCenterTable.Rows.Count > 0)
                    costCenterID = costCenterTable.Rows[0].ID;
            }
            //H62Y7 end

            //H40P44 start
            if (m_reportFilter.Columns.Contains("coaTreeViewID"))
            {
                // A filter that has a coaTreeViewID column takes its accounts straight from that
                // tree view through COAItemManager. It skips the coaFID, tree-item, active and
                // inactive filtering of the other branch.
                int coaId = (int)m_reportFilter.Rows[0]["coaTreeViewID"];

                TzNetClient.COAItemManager coaMan = new TzNetClient.COAItemManager(TZ_CI);
                err = coaMan.GetAccountIDList(coaId, out accountList);

                if (err != TzCommandError.None)
                    return err;

                // Unlike the call in the other branch, the eighth argument is false and an empty
                // set of inactive account IDs is passed.
                err = OnAT.GetStatement(TZ_CI, 0, accountList, costCenterID, dateFrom, dateUntil, m_reportFilter, false, allowCountercharge, true, new Set(), ref m_dataMember);
                if (err != TzCommandError.None)
                    return err;
            }
            else
            {
                bool inclInactive = (bool)m_reportFilter.Rows[0]["includeInactive"];  //FR80C7
                int coaFID = (int)FilterRow["coaFID"];

                TzDataTable dtCOATreeView = null;
                dbMan.Table = TzTable.COATreeView;
                // Reads distinct tree-view rows with account, active flag, ID offset, ID, combined
                // child codes and type; these rows feed both the tree-item code matching and the
                // set of active accounts below.
                dbMan.SelFlt = dbMan.SelFlt.Empty.AppendFlag(TzCOATreeViewFilter.AccountFID)
                    .AppendFlag(TzCOATreeViewFilter.IsActive)
                    .AppendFlag(TzCOATreeViewFilter.IDOffset)
                    .AppendFlag(TzCOATreeViewFilter.ID)
                    .AppendFlag(TzCOATreeViewFilter.CombinedChildCodes)
                    .AppendFlag(TzCOATreeViewFilter.Type);
                dbMan.FrnFlt = dbMan.FrnFlt.Empty.AppendFlag(TzCOATreeViewFrnFilter.Assignment);
                // With a chosen chart only its tree-view rows are read; with coaFID -1 the rows
                // are limited by TzCOATreeViewFrnFilter.IsActive instead.
                if (coaFID != -1)
                {
                    dbMan.Criteria.Add(TzCOATreeViewFilter.ManTreeViewFID, TzSQLOperator.Equal, coaFID);
                }
                else  //FR80C7
                {
                    dbMan.Criteria.Add(TzCOATreeViewFrnFilter.IsActive, TzSQLOperator.Equal, true);
                }
                err = dbMan.dbSelectDistinct(out dtCOATreeView);
                if (err != TzCommandError.None)
                    return err;

                DataTable dtAccounts = null;
                dbMan.Table = TzTable.Account;
                // Selects this client's accounts, with fiscal-year data tied to the FiscalYearID
                // parameter set below.
                dbMan.SelFlt = dbMan.SelFlt.Empty.AppendFlag(TzAccountFilter.ID).AppendFlag(TzAccountFilter.ControlGroup);
                dbMan.FrnFlt = dbMan.FrnFlt.Empty.AppendFlag(TzAccountFrnFilter.FiscalYear);

                //H57P2
                dbMan.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

                if (!allCoaTreeItems)
                {
                    // When specific tree items are chosen, the account IDs are narrowed to those
                    // items; an empty result still adds a criterion, ID equal to -1, rather than
                    // leaving the accounts unrestricted.
                    IList<int> relevantAccountIds = TzReportHelper.GetAccountIdsOfCoaTreeItems(dtCOATreeView, coaTreeItemCodes);
                    if (relevantAccountIds.Count > 0)
                        dbMan.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.In, relevantAccountIds);
                    else
                        dbMan.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, -1);
                }

                // The current fiscal year of the client connection is used as the parameter.
                dbMan.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);

                err = dbMan.dbSelect(out dtAccounts);
                if (err != TzCommandError.None)
                    return err;

                //H40P44 start
                Set activeCOAItems = new Set(dtCOATreeView.Rows.Where(x => x[TzCOATreeViewFilter.IsActive].IntValue == 1).Select<TzDataRow, int>(x => x[TzCOATreeViewFilter.AccountFID].IntValue).Distinct());
                // RemoveAt(i--) steps the index back so that the row shifted into position i is
                // checked next; without the decrement, the row after each removed one would be
                // skipped.
                for (int i = 0; i < dtAccounts.Rows.Count; i++)
                {
                    if (!activeCOAItems.Contains((int)dtAccounts.Rows[i]["accountID"]))
                        dtAccounts.Rows.RemoveAt(i--);
                }

                //H40P44 end
                //FR80C7 start
                Set inactiveAccountIDs = new Set();
                // Excluding inactive accounts removes only those with a balance of exactly 0; an
                // inactive account with a balance of 120.00 stays in the list.
                if (!inclInactive)
                {
                    for (int i = 0; i < dtAccounts.Rows.Count; i++)
                    {
                        if ((bool)dtAccounts.Rows[i]["isInactiv"] && (decimal)dtAccounts.Rows[i]["balance"] == 0)
                            dtAccounts.Rows.RemoveAt(i--);
                    }
                }
                else
                {
                    // When inactive accounts are included, their IDs are collected and handed to
                    // GetStatement; in the excluding branch the set stays empty.
                    inactiveAccountIDs = new Set(dtAccounts.Rows.OfType<DataRow>().Where(x => (bool)x["isInactiv"]).Select(x => (int)x["accountID"]));
                }
                //FR80C7 end

                accountList = SQLTransaction.TableColumnToArray(dtAccounts, "accountID");

                if (err != TzCommandError.None)
                    return err;

                //H40P11
                err = OnAT.GetStatement(TZ_CI, 0, accountList, costCenterID, dateFrom, dateUntil, m_reportFilter, true, allowCountercharge, true, inactiveAccountIDs, ref m_dataMember);
                if (err != TzCommandError.None)
                    return err;
            }

            // The hook runs only after m_dataMember has been filled and receives the same
            // accountList, which in the tree-view branch is the list from GetAccountIDList.
            return OnGetCustomDataMemeber(TZ_CI, accountList, dateFrom, dateUntil);
        }

        /// <summary>
        /// The default hook does nothing and returns None; overrides add extra output tables.
        /// </summary>
        virtual protected TzCommandError OnGetCustomDataMemeber(TzNetClient TZ_CI, IList accountList, DateTime dateFrom, DateTime dateUntil)
        {
            return TzCommandError.None;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError err = base.GetFilter(TZ_CI, dtFilter);
            if (err != TzCommandError.None)
                return err;

            //H40P44 start
            if (!m_reportFilter.Columns.Contains("coaTreeItemCodes"))
            {
                // A filter that lacks these columns gets them here with the same defaults
                // CreateFilter uses, so the casts in GetDataMember find values.
                m_reportFilter.Columns.Add("coaTreeItemCodes", typeof(string[]));
                m_reportFilter.Rows[0]["coaTreeItemCodes"] = new string[0];
            }
            if (!m_reportFilter.Columns.Contains("allCoaTreeItems"))
            {
                m_reportFilter.Columns.Add("allCoaTreeItems", typeof(bool));
                m_reportFilter.Rows[0]["allCoaTreeItems"] = true;
            }
            //H40P44 end

            //FR80C7 start
            if (!m_reportFilter.Columns.Contains("includeInactive"))
            {
                m_reportFilter.Columns.Add("includeInactive", typeof(bool));
                m_reportFilter.Rows[0]["includeInactive"] = false;
            }
            //FR80C7 end

            TzDBManager dbMan = new TzDBManager(TZ_CI, false);

            DataTable dtAccountArea = null;
            // The account table is fetched with -1 as its last argument and published unchanged as
            // a filter table.
            err = OnAT.GetAccountTable(TZ_CI, ref dtAccountArea, -1);
            if (err != TzCommandError.None)
                return err;

            DataTable dtCoa = null;
            dbMan.Table = TzTable.COA;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.Criteria.Add(TzCOAFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            // Sorting by code ascending means that when coaFID is still -1, the chart with the
            // lowest code becomes the default below.
            dbMan.Order.Add(TzCOAFilter.Code, SortOrder.Ascending);

            err = dbMan.dbSelect(out dtCoa);
            if (err != TzCommandError.None)
                return err;

            if ((int)FilterRow["coaFID"] == -1 && dtCoa.Rows.Count > 0)
                FilterRow["coaFID"] = dtCoa.Rows[0]["coaID"];

            TzReportBase.AddOutReportFilterTable(TZ_CI, dtCoa);
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtAccountArea);

            return TzCommandError.None;
        }
    }

    /// <summary>
    /// Adds a budgetFID choice to the statement, where -1 means the budget periods are taken from
    /// the active budget instead of a named one.
    /// </summary>
    class TzAccountStatementReportWithBudget : TzAccountStatementReport
    {
        override internal TzReportType Type { get { return TzReportType.AccountStatementExtended; } }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError err = base.CreateFilter(TZ_CI);
            if (err != TzCommandError.None)
                return err;

            // Selektion definieren
            m_reportFilter.Columns.Add("budgetFID", typeof(int));

            // default Werte
            m_reportFilter.Rows[0]["budgetFID"] = -1;

            return TzCommandError.None;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError err = base.GetFilter(TZ_CI, dtFilter);
            if (err != TzCommandError.None)
                return err;

            TzDBManager dbMan = new TzDBManager(TZ_CI, false);

            DataTable dtBudget = null;
            dbMan.Table = TzTable.Budget;
            dbMan.SelFlt = dbMan.SelFlt.All;
            // Only budgets of the client connection's current fiscal year are offered for
            // selection.
            dbMan.Criteria.Add(TzBudgetFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
            err = dbMan.dbSelect(out dtBudget);
            if (err != TzCommandError.None)
                return err;

            TzReportBase.AddOutReportFilterTable(TZ_CI, dtBudget);

            return TzCommandError.None;
        }

        protected override TzCommandError OnGetCustomDataMemeber(TzNetClient TZ_CI, IList accountList, DateTime dateFrom, DateTime dateUntil)
        {
            int budgetFID = (int)FilterRow["budgetFID"];

            DataTable dtBudgetPeriods = null;
            TzDBManager dbMan = new TzDBManager(TZ_CI, false);
            dbMan.Table = TzTable.BudgetPeriod;
            dbMan.SelFlt = dbMan.SelFlt.All;
            // Restricts budget periods to the accounts that GetDataMember chose for the statement.
            dbMan.Criteria.Add(TzBudgetPeriodFilter.AccountFID, TzSQLOperator.In, accountList);
            dbMan.Criteria.Add(TzBudgetPeriodFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            if (budgetFID != -1)
            {
                dbMan.Criteria.Add(TzBudgetPeriodFilter.BudgetFID, TzSQLOperator.Equal, budgetFID);
            }
            else
            {
                //ist die gleiche Bedingung wie bei den Accounts
                dbMan.Criteria.Add(TzBudgetPeriodFrnFilter.IsActiveBudget, TzSQLOperator.Equal, true);
            }

            TzCommandError err = dbMan.dbSelect(out dtBudgetPeriods);
            if (err != TzCommandError.None)
                return err;

            dbMan.Table = TzTable.Account;
            dbMan.SelFlt = dbMan.SelFlt.Empty.AppendFlag(TzAccountFilter.ID);
            dbMan.FrnFlt = dbMan.FrnFlt.Empty.AppendFlag(TzAccountFrnFilter.Code)
                .AppendFlag(TzAccountFrnFilter.Name);
            dbMan.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.In, accountList);

            DataTable dtAccounts;

            err = dbMan.dbSelect(out dtAccounts);
            if (err != TzCommandError.None)
                return err;

            dtAccounts.Columns.Add("budget", typeof(decimal));
            dtAccounts.Columns.Add("budgetToDate", typeof(decimal));

            foreach (DataRow drAccount in dtAccounts.Rows)
            {
                int accountId = (int)drAccount["accountID"];
                decimal budget, budgetToDate;
                // Both totals start at zero, so an account without budget periods shows 0 rather
                // than an empty value.
                budget = budgetToDate = 0; //H94P1

                // budget sums every period of the account, while budgetToDate sums only periods
                // dated within dateFrom through dateUntil inclusive. For example, periods dated
                // Jan 1 (100), Feb 1 (150) and Mar 1 (200) with a range of Jan 1 to Feb 28 give
                // 450 and 250.
                foreach (DataRow drPeriod in dtBudgetPeriods.Select("accountFID = " + accountId))
                {
                    budget += (decimal)drPeriod["amount"];
                    if ((DateTime)drPeriod["periodDate"] >= dateFrom && (DateTime)drPeriod["periodDate"] <= dateUntil)
                        budgetToDate += (decimal)drPeriod["amount"];
                }

                drAccount["budget"] = budget;
                drAccount["budgetToDate"] = budgetToDate;
            }

            // Links budget rows to statement rows by matching code with accountCode, so
            // m_dataMember must already hold an accountCode column when this runs.
            AddRelation(dtAccounts.Columns["code"], m_dataMember.Columns["accountCode"]);
            TzReportBase.AddOutReportTable(TZ_CI, dtAccounts);

            // The base hook is called last and returns None.
            return base.OnGetCustomDataMemeber(TZ_CI, accountList, dateFrom, dateUntil);
        }
    }
}
