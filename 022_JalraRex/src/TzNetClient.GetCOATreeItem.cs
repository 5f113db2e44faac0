/*
 * Builds the reply for one node of a chart-of-accounts tree: it reads the node's ID and a
 * withElements flag from the single input row, reloads that node, and fills ds_out with the tables
 * the reply needs. Control runs through numbered steps: load the node, optionally load every node
 * of its client and account area, check that it belongs to the session's client, then branch on
 * the node's item type. Each type branch has its own access check and gathers figures into one
 * TzCOABalanceTable and one settings object. Shared tables follow: Compare, Settings, the node
 * row, Balance, the report list and, for most types, the associated lookup tables. One TzDBManager
 * is reused for every query by resetting its table and field filters. Each failed query returns
 * its error code at once, and tables already added to ds_out are not removed here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;

using static JalraRex.SqlQueries.TransactionCommon;

using IxtaVik;

namespace JalraRex
{
    ///
    /// Client and counterpart object that represents the connection
    ///
    public partial class TzNetClient : INetClient
    {
        #region bllGetCOATreeViewItem

        ///
        /// DataSet ds_out = CommandExecute(DataSet ds_in)
        ///
        /// ds_in.Table["COATreeView"].Columns["coaTreeViewID"]  -   COATreeView.ID
        /// ds_in.Table["COATreeView"].Columns["withElements"] -   true or false
        ///
        /// ds_out.Table["Settings"]
        /// ds_out.Table["COATreeView"]
        /// ds_out.Table["MasterAccount"].Count > 0
        /// ds_out.Table["COATreeView2"].Count > 0
        /// ds_out.Table["Compare"].Count > 0
        /// ds_out.Table["Balance"]
        /// ds_out.Table["Costcenter"]
        /// ds_out.Table["VATCode"]
        /// ds_out.Table["AccountType"]
        /// ds_out.Table["Report"]
        /// ds_out.Table["Assignment"]
        /// ds_out.Table["Partner"]
        /// ds_out.Table["Depreciation"]
        /// ds_out.Table["Interest"]
        /// ds_out.Table["LiquidityGroup"] 
        ///

        internal TzCommandError bllGetCOATreeItem()
        {
            // 1) проверка ДатаСет входящего
            TzCommandError retvat = TzCommandError.NoError;
            // The input table is found by the provider's name for COATreeView, so the caller must
            // use that same name for its input table.
            TzTable tvtab = TzTable.COATreeView;
            string tvname = TzTableProvider.Instance.GetTableName(tvtab);
            // Requires exactly one row with an Int32 coaTreeViewID and a Boolean withElements, and
            // returns the check's error otherwise.
            if ((retvat = this.CheckOnInputValues(this.ds_in, tvname, 1, new object[] { "coaTreeViewID", typeof(Int32), "withElements", typeof(Boolean) })) != TzCommandError.NoError)
                return retvat;
            DataTable itab = this.ds_in.Tables[tvname];
            // The input row is wrapped so its ID can feed the query below; the database values are
            // then imported into this same object.
            TzDataRow itvrow = new TzDataRow(itab.Rows[0]);
            // Taken from the raw row because withElements is not a column of the tree table
            // itself.
            bool withelt = (bool)itab.Rows[0]["withElements"];

            // 2) запрос данных о тек. позиции дерева
            TzDBManager sldata = new TzDBManager(this, tvtab);
            sldata.SelFlt = sldata.SelFlt.All;
            // The joined fields give the master account, the lock flag, the owning client and the
            // action, which later steps read from this row.
            sldata.FrnFlt = sldata.FrnFlt.Empty | TzCOATreeViewFrnFilter.MasterAccount | TzCOATreeViewFrnFilter.Locked
                | TzCOATreeViewFrnFilter.ClientID | TzCOATreeViewFrnFilter.Action;
            sldata.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.ID].IntValue);
            DataTable odata;
            if ((retvat = sldata.dbSelect(out odata)) != TzCommandError.NoError)
                return retvat;
            // Anything but exactly one matching row, including no row for an unknown ID, is
            // reported as UnknWhileEx.
            if (odata == null || odata.Rows.Count != 1)
                return TzCommandError.UnknWhileEx;
            // After this import, itvrow holds the stored node, and every later query takes its
            // client, area, master account and type from it.
            itvrow.Import(odata.Rows[0], false);

            // With withElements the caller also gets every tree node of the same client and
            // account area, sorted by FolderOrder, as COATreeView2.
            if (withelt)
            {
                // 3) получение под-элементов для текущего item
                sldata.Table = tvtab;
                sldata.SelFlt = sldata.SelFlt.All;
                sldata.Criteria.Add(TzCOATreeViewFilter.ClientID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.ClientID].IntValue);
                sldata.Criteria.Add(TzCOATreeViewFilter.AccountArea, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.AccountArea].IntValue);
                sldata.Order.Add(TzCOATreeViewFilter.FolderOrder);

                DataTable ndata = null;
                if ((retvat = sldata.dbSelect(out ndata)) != TzCommandError.NoError)
                    return retvat;
                // The table is renamed before it is added so the caller can find it as
                // COATreeView2.
                ndata.TableName = "COATreeView2";
                this.AddOutTable(ndata, null, true);
                // конец 3 шага
            }

            // 4) данные по items
            if (itvrow[TzCOATreeViewFrnFilter.ClientID].IntValue != this.ClientID
                || (itvrow[TzCOATreeViewFilter.ClientID].IntValue <= 0 || itvrow[TzCOATreeViewFilter.AccountArea].IntValue <= 0))
                return TzCommandError.UnknWhileEx;
            // Only a node whose joined client equals the session's ClientID, and whose own
            // ClientID and AccountArea are both positive, gets past the check above; any other
            // node ends with UnknWhileEx.
            TzTreeItemType pitype = (TzTreeItemType)itvrow[TzCOATreeViewFilter.ItemType].IntValue;
            // Every type branch writes its figures into this one object, which step 8 exports as
            // the Balance table.
            TzCOABalanceTable sedata = new TzCOABalanceTable();
            // Only the Account branch changes these settings, so every other type sends them with
            // their defaults.
            TzCOATreeViewSettingsConfig treeConfig = new TzCOATreeViewSettingsConfig();

            // Each type has its own access area to check; a type not listed here returns
            // UnknWhileEx before any type data is added.
            switch (pitype)
            {
                case TzTreeItemType.Account:
                    if (!this.Access(TzAccessArea.ACCOUNT, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    // запрос данных для счета
                    sldata.Table = TzTable.Account;
                    sldata.SelFlt = sldata.SelFlt.All;
                    sldata.FrnFlt = sldata.FrnFlt.Empty | TzAccountFrnFilter.AccType | TzAccountFrnFilter.AccountArea
                        | TzAccountFrnFilter.AccountDescription;
                    // The tree node points at its account through MasterAccount, and the
                    // FiscalYear parameter makes the balance columns refer to the session's fiscal
                    // year.
                    sldata.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                    sldata.SetParam(TzFieldParam.FiscalYear, this.FiscalYearID);
                    DataTable dsacc = null;
                    if ((retvat = sldata.dbSelect(out dsacc)) != TzCommandError.NoError)
                        return retvat;
                    // The account must exist exactly once, or the call fails with UnknWhileEx.
                    if (dsacc == null || dsacc.Rows.Count != 1)
                        return TzCommandError.UnknWhileEx;
                    // An account flagged noAccBalance is only shown to users who also have view
                    // rights on balance authorization.
                    if ((bool)dsacc.Rows[0]["noAccBalance"] && !this.Access(TzAccessArea.BALANCE_AUTHORIZATION, TzAccessMethod.View) )
                        return TzCommandError.AccessUserEx;
                    sedata.Balance = Convert.ToDecimal(dsacc.Rows[0]["balance"]); //баланс
                    sedata.BalanceFC = Convert.ToDecimal(dsacc.Rows[0]["balanceFC"]); //баланс вал
                    // запрос из Balance
                    sldata.Table = TzTable.Balance;
                    // Selects this account's Balance row for the current fiscal year; the code
                    // reads only its first row.
                    sldata.SelFlt = sldata.SelFlt.Empty | TzBalanceFilter.AmountDebit | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountDebitFC
                        | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.NumDebit | TzBalanceFilter.NumCredit | TzBalanceFilter.StartBalance
                        | TzBalanceFilter.ResultCF;
                    sldata.Criteria.Add(TzBalanceFilter.FiscalYearID, TzSQLOperator.Equal, this.FiscalYearID);
                    sldata.Criteria.Add(TzBalanceFilter.AccountID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                    DataTable dsbal = null;
                    if ((retvat = sldata.dbSelect(out dsbal)) != TzCommandError.NoError)
                        return retvat;
                    // получение данных из Balance за посл. период
                    DataRow vbalrow = null;
                    DataRow pbalrow = null;
                    // With no Balance row the turnovers and booking counts keep their defaults,
                    // and both vbalrow and pbalrow stay null, which later skips the carry-forward
                    // figures.
                    if (dsbal.Rows.Count != 0)
                    {
                        vbalrow = dsbal.Rows[0];
                        sedata.AmountDebit = Convert.ToDecimal(dsbal.Rows[0]["amountDebit"]); //оборот по дебету
                        sedata.AmountCredit = Convert.ToDecimal(dsbal.Rows[0]["amountCredit"]); //оборот по кредиту
                        sedata.NumDebit = (int)dsbal.Rows[0]["numDebit"]; //Number of debit bookings
                        sedata.NumCredit = (int)dsbal.Rows[0]["numCredit"]; //Number of credit bookings
                        // The total is computed from the unadjusted counts, so the subtraction
                        // below does not change it: with 4 debit and 6 credit bookings it stays
                        // 10.
                        sedata.NumBalance = (int)dsbal.Rows[0]["numDebit"] + (int)dsbal.Rows[0]["numCredit"]; //Number of balance bookings
                        // получение данных из Balance for previous fiscal year
                        sedata.StartingBalance = Convert.ToDecimal(dsacc.Rows[0]["startingBalance"]);
                        TzAccountTypeEnum acctype = (TzAccountTypeEnum)(int)dsacc.Rows[0]["accTypeFID"];
                        // Only Assets and Liability accounts get the previous year's figures taken
                        // off; other account types keep the current row's values as they are.
                        if (acctype == TzAccountTypeEnum.Assets || acctype == TzAccountTypeEnum.Liability)
                        {
                            // previous fiscal year exist
                            if (this.PreviousFiscalYearID != this.FiscalYearID)
                            {
                                // запрос из Balance for Previous Fiscal Year
                                sldata.Table = TzTable.Balance;
                                // Runs only when a previous fiscal year differs from the current
                                // one, and reads the same account's Balance row for that year.
                                sldata.SelFlt = sldata.SelFlt.Empty | TzBalanceFilter.AmountDebit | TzBalanceFilter.AmountCredit
                                    | TzBalanceFilter.NumDebit | TzBalanceFilter.NumCredit | TzBalanceFilter.AmountDebitFC
                                    | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.StartBalance | TzBalanceFilter.ResultCF;
                                sldata.Criteria.Add(TzBalanceFilter.FiscalYearID, TzSQLOperator.Equal, this.PreviousFiscalYearID);
                                sldata.Criteria.Add(TzBalanceFilter.AccountID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                                if ((retvat = sldata.dbSelect(out dsbal)) != TzCommandError.NoError)
                                    return retvat;
                                if (dsbal.Rows.Count != 0)
                                {
                                    pbalrow = dsbal.Rows[0];
                                    // Worked case: a current debit turnover of 800 with a
                                    // previous-year row of 300 leaves 500; the credit turnover and
                                    // both booking counts are reduced the same way.
                                    sedata.AmountDebit -= Convert.ToDecimal(dsbal.Rows[0]["amountDebit"]); //оборот по дебету
                                    sedata.AmountCredit -= Convert.ToDecimal(dsbal.Rows[0]["amountCredit"]); //оборот по кредиту
                                    sedata.NumDebit -= Convert.ToInt32(dsbal.Rows[0]["numDebit"]); //Number of debit bookings
                                    sedata.NumCredit -= Convert.ToInt32(dsbal.Rows[0]["numCredit"]); //Number of credit bookings
                                }
                            }
                        }
                    }
                    // получение данных из Account for Previous Fiscal Year
                    sldata.Table = TzTable.Account;
                    // Reads the account again with the FiscalYear parameter set to the previous
                    // year, to get that year's balance and starting balance.
                    sldata.SelFlt = sldata.SelFlt.Empty | TzAccountFilter.StartBalance | TzAccountFilter.StartBalanceFC;
                    sldata.FrnFlt = sldata.FrnFlt.Empty | TzAccountFrnFilter.AccType | TzAccountFrnFilter.AccountArea;
                    sldata.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                    sldata.SetParam(TzFieldParam.FiscalYear, this.PreviousFiscalYearID);
                    DataTable dsprevacc;
                    if ((retvat = sldata.dbSelect(out dsprevacc)) != TzCommandError.NoError)
                        return retvat;
                    // If this second read does not find exactly one row, the call returns
                    // AccessAnotherEx instead of UnknWhileEx.
                    if (dsprevacc == null || dsprevacc.Rows.Count != 1)
                        return TzCommandError.AccessAnotherEx;
                    // With a separate previous year, BalancePY is that year's balance; when the
                    // previous year is the current one, BalancePY is the account's starting
                    // balance.
                    if (this.PreviousFiscalYearID != this.FiscalYearID)
                    {
                        TzAccountTypeEnum acctype = (TzAccountTypeEnum)(int)dsacc.Rows[0]["accTypeFID"];
                        sedata.BalancePY = (decimal)dsprevacc.Rows[0]["balance"]; //баланс
                        // The carry-forward balance needs both a current and a previous-year
                        // Balance row, and is not computed for income or expense accounts.
                        if (acctype != TzAccountTypeEnum.Incomes && acctype != TzAccountTypeEnum.Expenses && vbalrow != null && pbalrow != null)
                        {
                            // Each side adds the previous year's turnover to the current row's
                            // carry-forward amounts of the same side.
                            decimal debitam = (decimal)pbalrow["amountDebit"] + (decimal)vbalrow["resultCFDebitAmount"];
                            decimal creditam = (decimal)pbalrow["amountCredit"] + (decimal)vbalrow["resultCFCreditAmount"];
                            decimal debitamfc = (decimal)pbalrow["amountDebitFC"] + (decimal)vbalrow["resultCFDebitAmount"];
                            decimal creditamfc = (decimal)pbalrow["amountCreditFC"] + (decimal)vbalrow["resultCFCreditAmount"];
                            // Assets count debit minus credit: with debit 300 plus 200, credit 100
                            // plus 20 and a starting balance of 1000, BalanceCF is 500 minus 120
                            // plus 1000, or 1380.
                            if (acctype == TzAccountTypeEnum.Assets)
                            {
                                sedata.BalanceCF = debitam - creditam + (decimal)dsacc.Rows[0]["startingBalance"];
                                sedata.BalanceCFFC = debitamfc - creditamfc + (decimal)dsacc.Rows[0]["startingBalanceFC"];
                            }
                            else
                            {
                                // Every other account type counts credit minus debit; with the
                                // same numbers BalanceCF is 120 minus 500 plus 1000, or 620.
                                sedata.BalanceCF = creditam - debitam + (decimal)dsacc.Rows[0]["startingBalance"];
                                sedata.BalanceCFFC = creditamfc - debitamfc + (decimal)dsacc.Rows[0]["startingBalanceFC"];
                            }
                        }
                    }
                    else
                        sedata.BalancePY = (decimal)dsprevacc.Rows[0]["startingBalance"]; //баланс

                    // Filled by the posting query below and true when the account appears in
                    // postings.
                    bool check = false;
                    DataTable ptables = null;
                    ArrayList accids = new ArrayList();
                    accids.Add(itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                    // The list holds the single master account, so only that account's use in
                    // postings is checked.
                    if ((retvat = Posting.dbIsAccountsUsedInPostings(this, ref ptables, ref check, accids, String.Empty)) != TzCommandError.NoError)
                        return retvat;

                    // An account already used in postings is sent as not modifiable in the
                    // Settings table.
                    treeConfig.isModifiable = (!check);

                    // получение Budget.ID для FiscalYear
                    sldata.Table = TzTable.Budget;
                    // Looks up the budgets of the current fiscal year ordered by entry date, and
                    // the first row is the one used.
                    sldata.SelFlt = sldata.SelFlt.Empty | TzBudgetFilter.ID;
                    sldata.Criteria.Add(TzBudgetFilter.FiscalYearID, TzSQLOperator.Equal, this.FiscalYearID);
                    sldata.Order.Add(TzBudgetFrnFilter.EntryDate);
                    DataTable bdate;
                    if ((retvat = sldata.dbSelect(out bdate)) != TzCommandError.NoError)
                        return retvat;
                    // Without a budget for the year, Budget keeps its default value.
                    if (bdate.Rows.Count > 0)
                    {
                        // получение общей суммы по бюджету
                        sldata.Table = TzTable.BudgetPeriod;
                        sldata.SelFlt = sldata.SelFlt.Empty | TzBudgetPeriodFilter.Amount;
                        sldata.Criteria.Add(TzBudgetPeriodFilter.BudgetID, TzSQLOperator.Equal, (int)bdate.Rows[0]["budgetID"]);
                        sldata.Criteria.Add(TzBudgetPeriodFilter.AccountID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                        DataTable dbp;
                        if ((retvat = sldata.dbSelect(out dbp)) != TzCommandError.NoError)
                            return retvat;
                        // The budget figure is the sum of all period amounts of that budget for
                        // this account.
                        foreach (DataRow dr in dbp.Rows)
                            sedata.Budget += (decimal)dr["amount"];
                    }

                    // A locked node gets no MasterAccount table from this branch.
                    if (!itvrow[TzCOATreeViewFrnFilter.Locked].BooleanValue)
                    {
                        DataTable aaadt = null;
                        // The second argument is false here, while the subsidiary account branch
                        // calls the same helper with true.
                        if ((retvat = dbSelectAAA(ref aaadt, false, itvrow[TzCOATreeViewFilter.AccountArea].IntValue,
                            itvrow[TzCOATreeViewFilter.ClientID].IntValue, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue)) != TzCommandError.NoError)
                            return retvat;
                        // The table name MasterAccount is the one the caller reads, and the
                        // DataSet rejects a second table of the same name, which the branches
                        // avoid by adding it at most once per call.
                        aaadt.TableName = "MasterAccount";
                        this.ds_out.Tables.Add(aaadt);
                    }

                    // Currency
                    sldata.Table = TzTable.Currency;
                    // The client's currencies are sorted by their number of decimal places.
                    sldata.SelFlt = sldata.SelFlt.Empty | TzCurrencyFilter.Symbol | TzCurrencyFilter.DecimalPlaces | TzCurrencyFilter.Decimalsfx;
                    sldata.Criteria.Add(TzCurrencyFilter.ClientID, TzSQLOperator.Equal, this.ClientID);
                    sldata.Order.Add(TzCurrencyFilter.DecimalPlaces);
                    DataTable curTable;
                    if ((retvat = sldata.dbSelect(out curTable)) != TzCommandError.NoError)
                        return retvat;

                    DataTable ccdt = null;
                    // Loads only the cost center that the account row points to through
                    // costCenterFID.
                    if ((retvat = GetCostCenterTable(true, new List<int>(new int[] { (int)dsacc.Rows[0]["costCenterFID"] }), null, false, true, ref ccdt)) != TzCommandError.NoError)
                        return retvat;

                    // VATCode
                    sldata.Table = TzTable.VAT;
                    sldata.SelFlt = sldata.SelFlt.Empty | TzVATFilter.Description | TzVATFilter.Percent;
                    sldata.Criteria.Add(TzVATFilter.ClientID, TzSQLOperator.Equal, this.ClientID);
                    sldata.Order.Add(TzVATFilter.Percent);
                    DataTable vatTable;
                    if ((retvat = sldata.dbSelect(out vatTable)) != TzCommandError.NoError)
                        return retvat;


                    // AccountArea
                    sldata.Table = TzTable.AccountArea;
                    // The account area's balanceOrNominal flag decides which account types the
                    // caller is offered below.
                    sldata.SelFlt = sldata.SelFlt.Empty | TzAccountAreaFilter.BalanceOrNominal;
                    sldata.Criteria.Add(TzAccountAreaFilter.ID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.AccountArea].IntValue);
                    DataTable dsaccarea;
                    if ((retvat = sldata.dbSelect(out dsaccarea)) != TzCommandError.NoError)
                        return retvat;
                    if (dsaccarea == null || dsaccarea.Rows.Count != 1)
                        return TzCommandError.UnknWhileEx;

                    ArrayList acctypeids = new ArrayList();
                    // True selects Assets and Liability; false selects Incomes and Expenses.
                    if ((bool)dsaccarea.Rows[0]["balanceOrNominal"])
                    {
                        acctypeids.Add((int)TzAccountTypeEnum.Assets);
                        acctypeids.Add((int)TzAccountTypeEnum.Liability);
                    }
                    else
                    {
                        acctypeids.Add((int)TzAccountTypeEnum.Incomes);
                        acctypeids.Add((int)TzAccountTypeEnum.Expenses);
                    }

                    // AccountType
                    sldata.Table = TzTable.AccountType;
                    // Reads all account types whose ID is in the two-item list built above.
                    sldata.SelFlt = sldata.SelFlt.All;
                    sldata.FrnFlt = sldata.FrnFlt.Empty | TzAccountTypeFrnFilter.BalOrNominal;
                    sldata.Criteria.Add(TzAccountTypeFilter.ID, TzSQLOperator.In, acctypeids);
                    DataTable acctypetable;
                    if ((retvat = sldata.dbSelect(out acctypetable)) != TzCommandError.NoError)
                        return retvat;

                    // These names must be set before the tables are added, as the caller finds
                    // them by name.
                    ccdt.TableName = "Costcenter";
                    vatTable.TableName = "VATCode";
                    acctypetable.TableName = "AccountType";

                    // A null currency table ends the call before any of these lookup tables are
                    // added.
                    if (curTable == null)
                        return TzCommandError.UnknWhileEx;
                    AddOutTable(curTable, null, true);
                    AddOutTable(ccdt, null, true);
                    AddOutTable(vatTable, null, true);
                    AddOutTable(acctypetable, null, true);

                    // The account row read at the start of this branch goes out as well, with its
                    // balance and description fields.
                    AddOutTable(dsacc, null, true);
                    break;
                case TzTreeItemType.MasterAccount:
                    if (!this.Access(TzAccessArea.COA, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    // For master accounts the balances come from a COAItemManager rooted at this
                    // node instead of from direct queries.
                    COAItemManager aciracc = new COAItemManager(this);
                    if ((retvat = aciracc.SetRootItem(itvrow.ID)) != TzCommandError.NoError)
                        return retvat;
                    // Only Balance and BalancePY are filled here; the other figures keep their
                    // defaults.
                    sedata.Balance = aciracc.Balance;
                    sedata.BalancePY = aciracc.BalancePY;
                    break;
                // A cluster uses the same manager as a master account, with the COA_TREE_VIEW
                // access area instead of COA.
                case TzTreeItemType.Cluster:
                    if (!this.Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    COAItemManager iaciracc = new COAItemManager(this);
                    if ((retvat = iaciracc.SetRootItem(itvrow.ID)) != TzCommandError.NoError)
                        return retvat;
                    sedata.Balance = iaciracc.Balance;
                    sedata.BalancePY = iaciracc.BalancePY;
                    break;
                // Subsidiary accounts need view rights on PARTY and read their account like the
                // Account branch.
                case TzTreeItemType.SubsidiaryAccount:
                    if (!this.Access(TzAccessArea.PARTY, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    // запрос данных для счета
                    sldata.Table = TzTable.Account;
                    sldata.SelFlt = sldata.SelFlt.Empty;
                    sldata.FrnFlt = sldata.FrnFlt.Empty | TzAccountFrnFilter.AccType | TzAccountFrnFilter.AccountArea
                        | TzAccountFrnFilter.AccountDescription;
                    sldata.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                    sldata.SetParam(TzFieldParam.FiscalYear, this.FiscalYearID);
                    DataTable dssubsacc = null;
                    if ((retvat = sldata.dbSelect(out dssubsacc)) != TzCommandError.NoError)
                        return retvat;
                    if (dssubsacc == null || dssubsacc.Rows.Count != 1)
                        return TzCommandError.UnknWhileEx;
                    if ((bool)dssubsacc.Rows[0]["noAccBalance"] && !this.Access(TzAccessArea.BALANCE_AUTHORIZATION, TzAccessMethod.View) )
                        return TzCommandError.AccessUserEx;
                    // The sign is flipped, so a stored balance of 250 is sent as minus 250, and
                    // the foreign-currency balance likewise.
                    sedata.Balance = decimal.MinusOne * Convert.ToDecimal(dssubsacc.Rows[0]["balance"]); //баланс
                    sedata.BalanceFC = decimal.MinusOne * Convert.ToDecimal(dssubsacc.Rows[0]["balanceFC"]); //баланс вал
                    DataTable sahdt = null;
                    // Passing true here selects the helper's other mode; the result is sent as
                    // MasterAccount like in the Account branch.
                    if ((retvat = dbSelectAAA(ref sahdt, true, itvrow[TzCOATreeViewFilter.AccountArea].IntValue,
                        itvrow[TzCOATreeViewFilter.ClientID].IntValue, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue)) != TzCommandError.NoError)
                        return retvat;
                    sahdt.TableName = "MasterAccount";
                    this.ds_out.Tables.Add(sahdt);
                    break;
                // A highlighted item only needs its access check; it skips Compare, the report
                // list and the associated tables below.
                case TzTreeItemType.HighLightedItem:
                    if (!this.Access(TzAccessArea.COA_VIEW, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    break;
                // Sorted items read their account like the Account branch, without the starting
                // balance or the previous year's figures.
                case TzTreeItemType.SortedItems:
                    if (!this.Access(TzAccessArea.COA_VIEW, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    // запрос данных для счета
                    sldata.Table = TzTable.Account;
                    sldata.SelFlt = sldata.SelFlt.Empty;
                    sldata.FrnFlt = sldata.FrnFlt.Empty | TzAccountFrnFilter.AccType | TzAccountFrnFilter.AccountArea
                        | TzAccountFrnFilter.AccountDescription;
                    sldata.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.MasterAccount].IntValue);
                    sldata.SetParam(TzFieldParam.FiscalYear, this.FiscalYearID);
                    DataTable dssortacc = null;
                    if ((retvat = sldata.dbSelect(out dssortacc)) != TzCommandError.NoError)
                        return retvat;
                    if (dssortacc == null || dssortacc.Rows.Count != 1)
                        return TzCommandError.UnknWhileEx;
                    if ((bool)dssortacc.Rows[0]["noAccBalance"] && !this.Access(TzAccessArea.BALANCE_AUTHORIZATION, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    sedata.Balance = Convert.ToDecimal(dssortacc.Rows[0]["balance"]); //баланс
                    sedata.BalanceFC = Convert.ToDecimal(dssortacc.Rows[0]["balanceFC"]); //баланс вал
                    // счета в той же области
                    sldata.Table = TzTable.COATreeView;
                    sldata.SelFlt = sldata.SelFlt.Empty | TzCOATreeViewFilter.MasterAccount | TzCOATreeViewFilter.FolderOrder | TzCOATreeViewFilter.BackColor;
                    sldata.Criteria.Add(TzCOATreeViewFilter.ClientID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.ClientID].IntValue);
                    sldata.Criteria.Add(TzCOATreeViewFilter.AccountArea, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.AccountArea].IntValue);
                    // Lists the account nodes of the same client and area with their order and
                    // color, and sends them as MasterAccount.
                    sldata.Criteria.Add(TzCOATreeViewFilter.ItemType, TzSQLOperator.Equal, (byte)TzTreeItemType.Account);
                    DataTable sortdt = null;
                    if ((retvat = sldata.dbSelect(out sortdt)) != TzCommandError.NoError)
                        return retvat;
                    sortdt.TableName = "MasterAccount";
                    this.ds_out.Tables.Add(sortdt);
                    break;
                // Reports take their balances from a COAItemManager rooted at this node, like
                // master accounts and clusters.
                case TzTreeItemType.Report:
                    if (!this.Access(TzAccessArea.COA_VIEW, TzAccessMethod.View))
                        return TzCommandError.AccessUserEx;
                    COAItemManager iarepo = new COAItemManager(this);
                    if ((retvat = iarepo.SetRootItem(itvrow.ID)) != TzCommandError.NoError)
                        return retvat;
                    sedata.Balance = iarepo.Balance;
                    sedata.BalancePY = iarepo.BalancePY;
                    break;
                // Reached when the stored item type is not one of the handled values.
                default:
                    return TzCommandError.UnknWhileEx;
            }

            if (pitype != TzTreeItemType.HighLightedItem)
            {
                // 5) данные в таблице Compare для item
                sldata.Table = TzTable.COATreeView;
                // Compare holds the ID, FolderOrder and color of the other nodes in this client
                // and area.
                sldata.SelFlt = sldata.SelFlt.Empty | TzCOATreeViewFilter.ID | TzCOATreeViewFilter.FolderOrder | TzCOATreeViewFilter.BackColor;
                sldata.Criteria.Add(TzCOATreeViewFilter.ClientID, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.ClientID].IntValue);
                sldata.Criteria.Add(TzCOATreeViewFilter.AccountArea, TzSQLOperator.Equal, itvrow[TzCOATreeViewFilter.AccountArea].IntValue);
                // Highlighted items are left out of Compare, and the list runs from the highest
                // FolderOrder down.
                sldata.Criteria.Add(TzCOATreeViewFilter.ItemType, TzSQLOperator.NotEqual, (byte)TzTreeItemType.HighLightedItem);
                sldata.Order.Add(TzCOATreeViewFilter.FolderOrder, SortOrder.Descending);

                DataTable cmpdata = null;
                if ((retvat = sldata.dbSelect(out cmpdata)) != TzCommandError.NoError)
                    return retvat;
                cmpdata.TableName = "Compare";
                this.ds_out.Tables.Add(cmpdata);
                // конец 5 шага
            }

            // 6) данные в Settings
            DataTable settable = TzConfigManager.Serialize(treeConfig, "Settings");
            // Settings always goes out, with isModifiable only set by the Account branch.
            this.ds_out.Tables.Add(settable);

            // 7) данные в COATreeView
            this.ds_out.Tables.Add(itvrow.ExportToDataTable());

            // 8) данные в Balance table
            DataTable baldt = sedata.Export();
            baldt.TableName = "Balance";
            this.ds_out.Tables.Add(baldt);

            if (pitype != TzTreeItemType.HighLightedItem)
            {
                DataTable reptable = null;
                // Only reports of the PlanBalanceReport type are listed.
                if ((retvat = TzReportsManager.SelectReportList(this,new TzReportType[] { TzReportType.PlanBalanceReport },ref reptable)) != TzCommandError.NoError)
                    return retvat;

                AddOutTable(reptable, null, true);
            }

            // 9) ассоциированные данные
            if (pitype == TzTreeItemType.Account || pitype == TzTreeItemType.MasterAccount || pitype == TzTreeItemType.SubsidiaryAccount
                || pitype == TzTreeItemType.Cluster || pitype == TzTreeItemType.Report)
            {
                // Assignment
                DataTable sahdt = null;
                // Assignment, Partner, Depreciation, Interest and LiquidityGroup are loaded for
                // every type except HighLightedItem and SortedItems.
                sldata.Table = TzTable.Assignment;
                sldata.SelFlt = sldata.SelFlt.Empty | TzAssignmentFilter.USTV | TzAssignmentFilter.PTULevel |
                     TzAssignmentFilter.ClusterNr | TzAssignmentFilter.ClusterText | TzAssignmentFilter.ClusterDescription;
                sldata.Criteria.Add(TzAssignmentFilter.ClientID, TzSQLOperator.Equal, itvrow.PKey.Value);
                if ((retvat = sldata.dbSelect(out sahdt)) != TzCommandError.NoError)
                    return retvat;

                // Partner
                DataTable odt = null;
                sldata.Table = TzTable.Partner;
                sldata.SelFlt = sldata.SelFlt.Empty | TzPartnerFilter.Nr | TzPartnerFilter.IsCustomer | TzPartnerFilter.IsVendor
                    | TzPartnerFilter.Descr;
                sldata.Criteria.Add(TzPartnerFilter.AutoPartner, TzSQLOperator.Equal, this.ClientID);
                if ((retvat = sldata.dbSelect(out odt)) != TzCommandError.NoError)
                    return retvat;

                // Depreciation
                DataTable ndt = null;
                sldata.Table = TzTable.Depreciation;
                sldata.SelFlt = sldata.SelFlt.Empty | TzDepreciationFilter.Name | TzDepreciationFilter.Description
                    | TzDepreciationFilter.ID;
                sldata.Criteria.Add(TzDepreciationFilter.AutoPartner, TzSQLOperator.Equal, this.ClientID);
                if ((retvat = sldata.dbSelect(out ndt)) != TzCommandError.NoError)
                    return retvat;

                // Interest
                DataTable inttable = null;
                sldata.Table = TzTable.Interest;
                sldata.SelFlt = sldata.SelFlt.Empty | TzInterestFilter.Name | TzInterestFilter.Description;
                sldata.Criteria.Add(TzInterestFilter.AutoPartner, TzSQLOperator.Equal, this.ClientID);
                if ((retvat = sldata.dbSelect(out inttable)) != TzCommandError.NoError)
                    return retvat;

                // Liquidity Group
                DataTable liqtable = null;
                // The liquidity groups are read with no criteria, so every group is returned
                // together with its joined text.
                sldata.Table = TzTable.LiquidityGroup;
                sldata.SelFlt = sldata.SelFlt.Empty | TzLiquidityGroupTypeFilter.Nr;
                sldata.FrnFlt = sldata.FrnFlt.Empty | TzLiquidityGroupTypeFrnFilter.Text;
                if ((retvat = sldata.dbSelect(out liqtable)) != TzCommandError.NoError)
                    return retvat;

                // All five tables are added only after every query has succeeded, so a failure in
                // this step adds none of them.
                AddOutTable(sahdt, null, true);
                AddOutTable(odt, null, true);
                AddOutTable(ndt, null, true);
                AddOutTable(inttable, null, true);
                AddOutTable(liqtable, null, true);
            }
            // Reached only when every step above has succeeded.
            return TzCommandError.NoError;
        }

        #endregion

    }
}
