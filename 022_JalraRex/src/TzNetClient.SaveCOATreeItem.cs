/*
 * Validates one chart-of-accounts tree item taken from the first "COATreeView" row of ds_in and
 * saves it. A tree id of -1 creates a new item; any other id updates an existing item. The method
 * first checks the input shape, the caller's rights for the item type, and that the chart header
 * belongs to the current client. It then reads context from the source and parent items, checks
 * the account type and the uniqueness of the code, and does type-specific work: creating or
 * updating the account record with its starting balances, and guarding subgroups and total
 * accounts. Next it writes the tree row, puts the affected rows into ds_out, may clear debtor and
 * creditor links for customer accounts, computes a balance and syncs the Assignment row. A single
 * TzDBManager instance serves every query, and its Table, filter flags and Criteria are set again
 * before each database call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Returns TzCommandError.NONE when every step succeeds. Otherwise it returns the error of
        /// the first check or database call that fails, so later steps do not run after a failure.
        /// </summary>
        internal TzCommandError bllSaveCOATreeItem()
        {
            TzCommandError e;
            // The same table name is used to validate the input and to fetch it from ds_in.
            string tableName = "COATreeView";

            // Describes the expected columns as name and type pairs, and string columns also carry
            // a length limit. This must pass before any row is read: the code below indexes
            // Rows[0] directly and unboxes columns with plain casts such as (int) and (bool),
            // which throw on DBNull or on a different type.
            if ((e = CheckOnInputValues(ds_in, tableName,
                1, new object[] {
                "coaTreeViewID_Src", "System.Int32",
                "coaTreeViewID_Dst", "System.Int32",
                "action", "System.Boolean",
                "coaFID", "System.Int32",
                "accAreaFID", "System.Int32",
                "accountFID", "System.Int32",
                "name", "System.String", 255, 1,
                "name2", "System.String", 255,
                "name2usage", "System.Boolean",
                "code", "System.String", 22,
                "remarks", "System.String", 256,
                "type", "System.Byte",
                "linesBefore", "System.Int32",
                "isInvisible", "System.Boolean",
                "pageBefore", "System.Boolean",
                "isCredit", "System.Boolean",
                "compareFID", "System.Int32",
                "noAccBalance", "System.Boolean"

            })) != TzCommandError.NONE)
                return e;

            DataTable dt = ds_in.Tables[tableName];
            DataRow inrow = dt.Rows[0];
            // row holds the account record that the Account branch saves or links. For other item
            // types it stays the Account row built here.
            TzDataRow row = new TzDataRow(TzTable.Account);
            // inData wraps the same input row with typed access. It is changed along the way
            // (accountFID, accAreaFID, coaTreeViewID, userFID, updateTime) and is the row finally
            // written to the tree table.
            TzDataRow inData = new TzDataRow(dt.Rows[0]);
            TzDBManager dbManager = new TzDBManager(this, TzTable.Zin_COA_Tree_View);

            // Source and destination ids and the insert-position flag are read straight from the
            // input row. The destination id becomes newParentID, which drives the parent lookup
            // and the insert.
            int coaTreeViewIdSrc = (int)inrow["coaTreeViewID_Src"];
            int newParentID = (int)inrow["coaTreeViewID_Dst"];
            bool insAfterActTreeItem = (bool)inrow["action"];
            // A tree id of -1 marks a new item. bAcc then selects Create rights and the insert
            // path further down; otherwise the existing row is updated.
            bool bAcc = inData[TzCOATreeViewFilter.coaTreeViewID].IntValue == -1;
            int coaHeaderID = inData[TzCOATreeViewFilter.coaFID].IntValue;

            // The stored byte becomes the item type. A value not handled in the switch below falls
            // to default and ends the call with dbInvalidCOANewParentItem.
            TzTreeItemType treeItemType = (TzTreeItemType)(byte)inrow["type"];

            TzAccessMethod accessMode = bAcc ? TzAccessMethod.Create : TzAccessMethod.Write;

            // Only an upper bound is enforced on linesBefore here. A value above MAX_LINE_BEFORE
            // is rejected before any database access.
            if (inData[TzCOATreeViewFilter.linesBefore].IntValue > MAX_LINE_BEFORE)
                return TzCommandError.dbIllegalQuantity;

            // Each item type is checked against its own access area. SubGroup and Group share
            // ACCOUNT_GROUP, and TotAcc1 and TotAcc2 share COUNTER. For example, a new Spacer
            // needs Create on COMMENTARY_LINE, while editing an existing Total needs Write on
            // RESULT.
            switch (treeItemType)
            {
                case TzTreeItemType.Account:
                    if (!Access(TzAccessArea.ACCOUNT, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                case TzTreeItemType.SubGroup:
                    if (!Access(TzAccessArea.ACCOUNT_GROUP, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                case TzTreeItemType.TotAcc2:
                    if (!Access(TzAccessArea.COUNTER, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                case TzTreeItemType.Group:
                    if (!Access(TzAccessArea.ACCOUNT_GROUP, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                case TzTreeItemType.Total:
                    if (!Access(TzAccessArea.RESULT, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                case TzTreeItemType.Spacer:
                    if (!Access(TzAccessArea.COMMENTARY_LINE, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                case TzTreeItemType.TotAcc1:
                    if (!Access(TzAccessArea.COUNTER, accessMode))
                        return TzCommandError.dbAccessDenied;
                    break;
                default:
                    return TzCommandError.dbInvalidCOANewParentItem;
            }

            TzDataTable pdt = null;

            // Loads the chart header named by coaFID, reading only the isTameCOA flag and the
            // owning client.
            dbManager.Table = TzTable.COAHeader;
            dbManager.SelFlt = dbManager.SelFlt.Empty
                | TzCOAFilter.isTameCOA
                | TzCOAFilter.clientFID;

            dbManager.Criteria.Add(TzCOAFilter.coaHeaderID,
                TzSQLOperator.Equal, coaHeaderID);

            if ((e = dbManager.dbSelect(out pdt)) != TzCommandError.NONE)
                return e;

            // A missing header, or one that belongs to another client, yields dbNoSuchPosition.
            // This stops items from being saved into a chart the current client does not own.
            if (pdt.Rows.Count == 0
                || pdt.Rows[0][TzCOAFilter.clientFID].IntValue != ClientID)
                return TzCommandError.dbNoSuchPosition;

            TzDataTable fdt = null;

            // bTameCOA decides whether an Account item creates or updates the account record
            // itself (true) or only links to an already stored account (false). SubGroup items are
            // refused under a tame chart.
            bool bTameCOA = pdt.Rows[0][TzCOAFilter.isTameCOA].BooleanValue;

            // Stays -1 unless a new account is inserted in the tame branch. In that case it holds
            // the new account id, which is later linked to the new tree item.
            int accountBefore = -1;
            #region treeItemType 1: Account

            if (treeItemType == TzTreeItemType.Account)
            {
                // Account items also need a one-row "Account" table in ds_in, which carries the
                // account's own fields.
                if ((e = CheckOnInputValues(ds_in, "Account",
                    1, new object[] {
                    "accTypeFID", "System.Int32",
                    "currencyFID", "System.Int32",
                    "vatFID", "System.Int32",
                    "costCenterFID", "System.Int32",
                    "noAccDetails", "System.Boolean",
                    "isCcRequired", "System.Boolean",
                    "noZeroPrint", "System.Boolean",
                    "noDirectPosting", "System.Boolean",
                    "startingBalance", "System.Decimal",
                    "startingBalanceFC", "System.Decimal",
                    "inclInValuation", "System.Boolean"})) != TzCommandError.NONE)
                    return e;

                // Copies the submitted account fields into row. They are used as they are in a
                // tame chart and replaced by the stored record in a non-tame chart.
                row.Import(ds_in.Tables["Account"].Rows[0], false);

                // In a non-tame chart the item must point to an existing account of this client. A
                // tree accountFID other than -1 overrides the id from the Account table. For
                // example, accountFID 57 sets row.ID to 57; if neither source gives an id, the
                // call fails with dbInvalidCOAAccountFID.
                if (!bTameCOA)
                {
                    if (inData[TzCOATreeViewFilter.accountFID].IntValue != -1)
                        row.ID = inData[TzCOATreeViewFilter.accountFID].IntValue;

                    if (row.ID == -1)
                        return TzCommandError.dbInvalidCOAAccountFID;

                    dbManager.Table = TzTable.Account;
                    dbManager.SelFlt = dbManager.SelFlt.All;
                    dbManager.Criteria.Add(TzAccountFilter.accID,
                        TzSQLOperator.Equal, row.ID);
                    dbManager.Criteria.Add(TzAccountFrnFilter.accClientFID,
                        TzSQLOperator.Equal, TZ_CI.ClientID);

                    TzDataTable fvDt;
                    e = dbManager.dbSelect(out fvDt);

                    if (e != TzCommandError.NONE)
                        return e;

                    if (fvDt.Rows.Count == 0)
                        return TzCommandError.dbNoSuchGA;

                    // The stored account replaces the submitted values, so account fields sent by
                    // the client are not used in this branch.
                    row = fvDt.Rows[0];
                    // Writes the resolved id back so the tree row stores the account it links to.
                    inData[TzCOATreeViewFilter.accountFID].Value = row.ID;
                }
            }
            #endregion

            int accCurrencyFID = -1;
            // A negative account type, such as an unset -1, is mapped to 0. Zero later counts as
            // "no type", may be filled from the source item, and fails the type check for
            // accounts.
            TzAccountTypeEnum accType = (TzAccountTypeEnum)(row[TzAccountFilter.accTypeFID].IntValue < 0 ? 0 : row[TzAccountFilter.accTypeFID].IntValue);
            bool isBalanceAc = true;

            // When a source item is given, its current currency, balance/nominal flag and account
            // type are read. These are the values before the edit: accCurrencyFID is compared with
            // the new currency, and isBalanceAc with accType decides whether balances are
            // recalculated.
            if (coaTreeViewIdSrc != -1)
            {
                TzDataTable sumDt = null;

                dbManager.Table = TzTable.Zin_COA_Tree_View;
                dbManager.FrnFlt = dbManager.FrnFlt.Empty
                    | TzCOATreeViewFrnFilter.currencyFID
                    | TzCOATreeViewFrnFilter.balanceOrNominal
                    | TzCOATreeViewFrnFilter.accTypeFID;
                dbManager.Criteria.Add(TzCOATreeViewFilter.coaTreeViewID,
                    TzSQLOperator.Equal, coaTreeViewIdSrc);
                dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                    TzSQLOperator.Equal, coaHeaderID);

                if ((e = dbManager.dbSelect(out sumDt)) != TzCommandError.NONE)
                    return e;

                // A source id that is not found in this chart stops the save with VALUE_NOT_FOUND.
                if (sumDt.Rows.Count == 0)
                    return TzCommandError.VALUE_NOT_FOUND;

                accCurrencyFID = sumDt.Rows[0]["currencyFID"].IntValue;
                // The source type only fills in a missing type. A type sent with the account wins.
                if (accType == 0)
                    accType = (TzAccountTypeEnum)sumDt.Rows[0]["accTypeFID"].IntValue;

                isBalanceAc = sumDt.Rows[0]["balanceOrNominal"].BooleanValue;
            }

            // A positive parent id must name an item of the same chart, and the child takes that
            // parent's account area whatever the input said. For example, a parent in area 3 sets
            // accAreaFID to 3. When the parent id is 0 or less, the submitted area is kept.
            if (newParentID > 0)
            {
                dbManager.Table = TzTable.Zin_COA_Tree_View;
                dbManager.SelFlt = dbManager.SelFlt.Empty
                    | TzCOATreeViewFilter.accAreaFID;

                dbManager.Criteria.Add(TzCOATreeViewFilter.coaTreeViewID,
                    TzSQLOperator.Equal, newParentID);
                dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                    TzSQLOperator.Equal, coaHeaderID);

                if ((e = dbManager.dbSelect(out fdt)) != TzCommandError.NONE)
                    return e;

                if (fdt.Rows.Count == 0)
                    return TzCommandError.dbInvalidCOANewParentItem;

                inData[TzCOATreeViewFilter.accAreaFID].Value = fdt.Rows[0][TzCOATreeViewFilter.accAreaFID].Value;
            }
            // For account items, the class-8 flag of the item's account area limits which account
            // types are allowed.
            if (treeItemType == TzTreeItemType.Account)
            {
                dbManager.Table = TzTable.AccountArea;
                dbManager.SelFlt = dbManager.SelFlt.Empty
                    | TzAccountAreaFilter.aaIsClass8;

                dbManager.Criteria.Add(TzAccountAreaFilter.accountAreaID,
                    TzSQLOperator.Equal, inData[TzCOATreeViewFilter.accAreaFID].IntValue);

                TzDataTable cdt;
                dbManager.dbSelect(out cdt);

                if (e != TzCommandError.NONE)
                    return e;

                if (cdt.Rows.Count == 0)
                    return TzCommandError.dbInconsistency;

                // The type must be non-zero and a defined enum value. A class-8 area rejects
                // RevenueLiquidity and ExpencesLiquidity, and any other area rejects Revenue and
                // Expences. For example, Revenue in a class-8 area passes, while Revenue in a
                // normal area returns dbWrongAccTypeParam.
                if (accType == 0
                    || !Enum.IsDefined(typeof(TzAccountTypeEnum), accType)
                    || (cdt.Rows[0][TzAccountAreaFilter.aaIsClass8].BooleanValue
                    && (accType == TzAccountTypeEnum.RevenueLiquidity
                    || accType == TzAccountTypeEnum.ExpencesLiquidity))
                    || (!cdt.Rows[0][TzAccountAreaFilter.aaIsClass8].BooleanValue
                    && (accType == TzAccountTypeEnum.Revenue
                    || accType == TzAccountTypeEnum.Expences)))
                {
                    return (TzCommandError.dbWrongAccTypeParam);
                }
            }

            // A Spacer with a blank code goes through CheckCode instead of being rejected. Any
            // other type with a blank or whitespace-only code fails with VALUE_CONTENT, and a
            // Spacer that has a code skips both.
            if (treeItemType == TzTreeItemType.Spacer
                && String.IsNullOrEmpty(inData[TzCOATreeViewFilter.code].StringTrimValue))
            {
                if ((e = CheckCode(inData)) != TzCommandError.NONE)
                    return e;
            }
            else if (String.IsNullOrEmpty(inData[TzCOATreeViewFilter.code].StringTrimValue))
                return TzCommandError.VALUE_CONTENT;

            // The code must be unique within the chart for all types except SubGroup, TotAcc2 and
            // TotAcc1. Existing SubGroup and TotAcc2 rows are ignored as rivals, and on an edit
            // the item's own id is excluded. For example, saving an Account with code 1000 fails
            // when a Group already has 1000, but not when only a SubGroup has it.
            if (treeItemType != TzTreeItemType.SubGroup
                && treeItemType != TzTreeItemType.TotAcc2
                && treeItemType != TzTreeItemType.TotAcc1)
            {
                int recCount = 0;

                if ((e = dbManager.SetTable(TzTable.Zin_COA_Tree_View)
                    .AddCriteria(TzCOATreeViewFilter.code,
                        TzSQLOperator.Equal, inData[TzCOATreeViewFilter.code].Value)
                    .AddCriteria(TzCOATreeViewFilter.coaFID,
                        TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaFID].Value)
                    .AddCriteria(TzCOATreeViewFilter.type,
                        TzSQLOperator.NotEqual, (int)TzTreeItemType.SubGroup)
                    .AddCriteria(TzCOATreeViewFilter.type,
                        TzSQLOperator.NotEqual, (int)TzTreeItemType.TotAcc2)
                    .AddCriteria(!(inData.ID == -1),
                        TzCOATreeViewFilter.coaTreeViewID,
                        TzSQLOperator.NotEqual, inData.ID)
                    .dbCount(out recCount)) != TzCommandError.NONE)
                    return e;

                if (recCount > 0)
                    return TzCommandError.dbCOACodeAlreadyDefined;
            }

            switch (treeItemType)
            {
                // An account needs the client's default currency. If there is none, the save stops
                // with dbCommonDefCurrency.
                case TzTreeItemType.Account:
                    dbManager.Table = TzTable.Currency;
                    dbManager.SelFlt = dbManager.SelFlt.Empty
                        | TzCurrencyFilter.currencyID;
                    dbManager.Criteria.Add(TzCurrencyFrnFilter.defaultCurrency,
                        TzSQLOperator.Equal, true);
                    dbManager.Criteria.Add(TzCurrencyFilter.clientFID,
                        TzSQLOperator.Equal, TZ_CI.ClientID);

                    TzDataTable dt1;
                    dbManager.dbSelect(out dt1);
                    if (e != TzCommandError.NONE)
                        return e;

                    if (dt1.Rows.Count == 0)
                        return TzCommandError.dbCommonDefCurrency;

                    // An explicit currency must belong to this client. When none is given, the
                    // default currency is filled in.
                    if (row[TzAccountFilter.currencyFID].IntValue > 0)
                    {
                        dbManager.Table = TzTable.Currency;
                        dbManager.Criteria.Add(TzCurrencyFilter.currencyID,
                            TzSQLOperator.Equal, row[TzAccountFilter.currencyFID].IntValue);
                        dbManager.Criteria.Add(TzCurrencyFilter.clientFID,
                            TzSQLOperator.Equal, TZ_CI.ClientID);

                        int fc;
                        dbManager.dbCount(out fc);
                        if (e != TzCommandError.NONE)
                            return e;
                        if (fc == 0)
                            return TzCommandError.dbCommonDefCurrency;
                    }
                    else
                        row[TzAccountFilter.currencyFID].Value = dt1.Rows[0].ID;

                    // An account in the default currency is marked as not a foreign-currency
                    // account. Other currencies keep the imported flag.
                    if (row[TzAccountFilter.currencyFID].IntValue == dt1.Rows[0].ID)
                        row[TzAccountFilter.accFrnIsFCAcc].Value = false;

                    // A VAT id of -1 means no VAT code. Any other id must exist for this client,
                    // or the save fails with dbCommonVAT.
                    if (row[TzAccountFilter.vatFID].IntValue != -1)
                    {
                        dbManager.Table = TzTable.VAT;
                        dbManager.Criteria.Add(TzVATFilter.vatID,
                            TzSQLOperator.Equal, row[TzAccountFilter.vatFID].IntValue);
                        dbManager.Criteria.Add(TzVATFilter.clientFID,
                            TzSQLOperator.Equal, TZ_CI.ClientID);

                        int fv;
                        dbManager.dbCount(out fv);
                        if (e != TzCommandError.NONE)
                            return e;

                        if (fv == 0)
                            return TzCommandError.dbCommonVAT;
                    }

                    // In a tame chart an accountFID of -1 creates a new account. Otherwise the
                    // linked account is updated.
                    if (bTameCOA)
                    {
                        if (inData[TzCOATreeViewFilter.accountFID].IntValue == -1)
                        {
                            // The account is inserted with a zero starting balance, and the real
                            // amount is then applied through SetStartingBalance under the new id.
                            // For example, an input of 500 is inserted as 0, set to 500 by
                            // SetStartingBalance, and restored on row so that the returned data
                            // shows 500.
                            decimal startBal = row[TzAccountFilter.sbBalance].DecimalValue;
                            row[TzAccountFilter.sbBalance].Value = 0;

                            dbManager.DataRow = row;
                            dbManager.SelFlt = dbManager.SelFlt.All;

                            if ((e = dbManager.dbInsert(out dt1)) != TzCommandError.NONE)
                                return e;

                            row = dt1.Rows[0];

                            if ((e = TzResultManager.SetStartingBalance(this, row[TzAccountFilter.accID].IntValue, startBal, ClientID)) != TzCommandError.NONE)
                                return e;

                            row[TzAccountFilter.sbBalance].Value = startBal;
                            // Records the new account id so it can be linked to the tree item once
                            // that item exists, and stores it on the tree row as well.
                            accountBefore = row[TzAccountFilter.accID].IntValue;

                            inData[TzCOATreeViewFilter.accountFID].Value = row.ID;

                            // Reads the client's fiscal years, ordered by eyFrom ascending, so
                            // that the new account can be given a balance row in each one.
                            dbManager.Table = TzTable.FiscalYear;
                            dbManager.SelFlt = dbManager.SelFlt.Empty
                                | TzFiscalYearFilter.fiscalYearID;
                            dbManager.Criteria.Add(TzFiscalYearFilter.fyuTntClientFID,
                                TzSQLOperator.Equal, ClientID);
                            dbManager.Order.Add(TzFiscalYearFilter.eyFrom, SortOrder.Ascending);

                            System.Data.DataTable fyuDt = null;
                            if ((e = dbManager.dbSelect(out fyuDt)) != TzCommandError.NONE)
                                return e;

                            // The balance columns are zeroed once. Each loop pass changes only
                            // fiscalYearFID and inserts, so three fiscal years give three zeroed
                            // balance rows.
                            dbManager.Table = TzTable.BalanceSheet;
                            dbManager.DataRow[TzBalanceFilter.accFID].Value = row[TzAccountFilter.accID].IntValue;
                            dbManager.DataRow[TzBalanceFilter.accSoll].Value = 0;
                            dbManager.DataRow[TzBalanceFilter.accHaben].Value = 0;
                            dbManager.DataRow[TzBalanceFilter.valueDateSoll].Value = 0;
                            dbManager.DataRow[TzBalanceFilter.valueDateHaben].Value = 0;
                            dbManager.DataRow[TzBalanceFilter.accSollFC].Value = 0;
                            dbManager.DataRow[TzBalanceFilter.accHabenFC].Value = 0;

                            System.Data.DataTable bdt = null;
                            for (int i = 0; i < fyuDt.Rows.Count; i++)
                            {
                                dbManager.DataRow[TzBalanceFilter.fiscalYearFID].Value = (int)fyuDt.Rows[i]["fiscalYearID"];
                                if ((e = dbManager.dbInsert(out bdt)) != TzCommandError.NONE)
                                    return e;
                            }
                        }
                        else
                        {
                            TzDataTable ftvdt;

                            // When the stored account's type is not Expences, the save is refused
                            // with dbCommonAccType if any fiscal year row matches both this client
                            // and the account id under clientFID.
                            if (row[TzAccountFilter.accTypeFID].IntValue != (int)TzAccountTypeEnum.Expences)
                            {
                                int cfyCount = 0;
                                dbManager.Table = TzTable.FiscalYear;
                                dbManager.Criteria.Add(TzFiscalYearFilter.fyuTntClientFID,
                                    TzSQLOperator.Equal, ClientID);
                                dbManager.Criteria.Add(TzFiscalYearFilter.clientFID,
                                    TzSQLOperator.Equal,
                                    inData[TzCOATreeViewFilter.accountFID].IntValue);

                                if ((e = dbManager.dbCount(out cfyCount)) != TzCommandError.NONE)
                                    return e;

                                if (cfyCount != 0)
                                    return TzCommandError.dbCommonAccType;
                            }

                            // Changing the currency away from the source item's currency is
                            // refused with VALUE_NOT_FOUND while the account appears in postings.
                            // For example, a source currency of 1 and a new currency of 2 with
                            // existing postings fails; keeping the same currency skips this check.
                            if (accCurrencyFID != row[TzAccountFilter.currencyFID].IntValue)
                            {
                                bool isInPostings = false;
                                System.Data.DataTable accountsInPostingsDt = null;

                                ArrayList accountIDsToCheck = new ArrayList();
                                accountIDsToCheck.Add(inData[TzCOATreeViewFilter.accountFID].IntValue);

                                e = JalraRex.SqlQueries.TransactionCommon.Posting.dbIsAccountsUsedInPostings(this,
                                    ref accountsInPostingsDt,
                                    ref isInPostings,
                                    accountIDsToCheck,
                                    String.Empty);

                                if (e != TzCommandError.NONE)
                                    return e;

                                if (isInPostings)
                                    return TzCommandError.VALUE_NOT_FOUND;
                            }

                            // Reads the stored account type to compare it with the new one. The
                            // stored account is expected to exist, since Rows[0] is read without a
                            // count check.
                            ftvdt = null;

                            dbManager.Table = TzTable.Account;
                            dbManager.SelFlt = dbManager.SelFlt.Empty
                                | TzAccountFilter.accTypeFID;
                            dbManager.Criteria.Add(TzAccountFilter.accID,
                                TzSQLOperator.Equal, row[TzAccountFilter.accID].IntValue);

                            dbManager.dbSelect(out ftvdt);
                            if (e != TzCommandError.NONE)
                                return e;

                            // When the account type changes, the starting balance is first reset
                            // to zero, before the update and before the new balance is applied.
                            if (ftvdt.Rows[0][TzAccountFilter.accTypeFID].IntValue != row[TzAccountFilter.accTypeFID].IntValue)
                            {
                                TzResultManager.SetStartingBalance(this,
                                row[TzAccountFilter.accID].IntValue, decimal.Zero);
                                if (e != TzCommandError.NONE)
                                    return e;
                            }

                            // Updates every account column except the id, the tree link and the
                            // starting balance. XOR removes each of those flags from All, and the
                            // balance is applied separately right after.
                            dbManager.DataRow = row;
                            dbManager.SelFlt = dbManager.SelFlt.Empty;
                            dbManager.UpdFlt = dbManager.UpdFlt.All
                                ^ TzAccountFilter.accID
                                ^ TzAccountFilter.accCOAFID
                                ^ TzAccountFilter.sbBalance;
                            dbManager.Criteria.Add(TzAccountFilter.accID,
                                TzSQLOperator.Equal, row[TzAccountFilter.accID].IntValue);
                            e = dbManager.dbUpdate(out dt1);
                            if (e != TzCommandError.NONE)
                                return e;

                            e = TzResultManager.SetStartingBalance(this,
                                row[TzAccountFilter.accID].IntValue,
                                row[TzAccountFilter.sbBalance].DecimalValue);

                            if (e != TzCommandError.NONE)
                                return e;
                        }
                    }
                    break;

                // Subgroups are refused under a tame chart. A new subgroup is also refused with
                // dbCOASubAfterSubFound when a SubGroup item already exists for the same chart and
                // account.
                case TzTreeItemType.SubGroup:
                    {
                        if (bTameCOA)
                            return TzCommandError.VALUE_NOT_IMPLEMENTED;

                        if (inData.PKey.IntValue == -1)
                        {
                            dbManager.Table = TzTable.Zin_COA_Tree_View;
                            dbManager.SelFlt = dbManager.SelFlt.Empty
                                | TzCOATreeViewFilter.coaTreeViewID;
                            dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                                TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaFID].IntValue);
                            dbManager.Criteria.Add(TzCOATreeViewFilter.accountFID,
                                TzSQLOperator.Equal, inData[TzCOATreeViewFilter.accountFID].IntValue);
                            dbManager.Criteria.Add(TzCOATreeViewFilter.type,
                                TzSQLOperator.Equal, (byte)TzTreeItemType.SubGroup);

                            System.Data.DataTable dtSubGroups = null;
                            if ((e = dbManager.dbSelect(out dtSubGroups)) != TzCommandError.NONE)
                                return e;

                            if (dtSubGroups != null && dtSubGroups.Rows.Count != 0)
                                return TzCommandError.dbCOASubAfterSubFound;
                        }
                    }
                    break;

                // A total account needs a non-blank codeTill. A new one is refused with
                // dbCOATotAccAlreadyDefined if the same chart and account area already hold a
                // TotAcc1 item.
                case TzTreeItemType.TotAcc1:
                    if (String.IsNullOrWhiteSpace(inData[TzCOATreeViewFilter.codeTill].StringTrimValue))
                        return TzCommandError.VALUE_CONTENT;

                    if (bAcc)
                    {
                        dbManager.Table = TzTable.Zin_COA_Tree_View;
                        dbManager.SelFlt = dbManager.SelFlt.Empty
                            | TzCOATreeViewFilter.coaTreeViewID;
                        dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                            TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaFID].IntValue);
                        dbManager.Criteria.Add(TzCOATreeViewFilter.accAreaFID,
                            TzSQLOperator.Equal, inData[TzCOATreeViewFilter.accAreaFID].IntValue);
                        dbManager.Criteria.Add(TzCOATreeViewFilter.type,
                            TzSQLOperator.Equal, (byte)TzTreeItemType.TotAcc1);
                        dbManager.Order.Add(TzCOATreeViewFilter.code, SortOrder.Ascending);

                        int ac_count_TotAC1 = 0;

                        if ((e = dbManager.dbCount(out ac_count_TotAC1)) != TzCommandError.NONE)
                            return e;

                        if (ac_count_TotAC1 > 0)
                            return TzCommandError.dbCOATotAccAlreadyDefined;
                    }
                    break;
            }
            // The tree row takes the source id as its own, which selects the row read and written
            // on the update path. The user and the time are stamped on it as well.
            inData[TzCOATreeViewFilter.coaTreeViewID].Value = coaTreeViewIdSrc;
            inData[TzCOATreeViewFilter.userFID].Value = UserID;
            inData[TzCOATreeViewFilter.updateTime].Value = DateTime.Now;

            // Collects the tree ids whose rows are returned in ds_out. The saved item is inserted
            // at the front after both paths.
            List<int> idList = new List<int>();

            if (bAcc)
            {
                // Inserts the new tree item under newParentID, and insAfterActTreeItem controls
                // where among its siblings. inData is passed by ref, and its coaTreeViewID is read
                // next to link a newly created account.
                if ((e = bllNewCOATreeView(ref inData, newParentID, insAfterActTreeItem)) != TzCommandError.NONE)
                    return e;

                // A new account created in the tame branch gets its accCOAFID pointed at the new
                // tree item. Only that one column is updated.
                if (accountBefore != -1)
                {
                    dbManager.Table = TzTable.Account;
                    dbManager.DataRow[TzAccountFilter.accCOAFID].Value = inData[TzCOATreeViewFilter.coaTreeViewID].IntValue;
                    dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzAccountFilter.accCOAFID;
                    dbManager.Criteria.Add(TzAccountFilter.accID, TzSQLOperator.Equal, accountBefore);

                    TzDataTable fldDt;
                    e = dbManager.dbUpdate(out fldDt);
                    if (e != TzCommandError.NONE)
                        return e;
                }

                // For a new TotAcc2, the first Account-type item with the same account in this
                // chart is also returned, so the caller receives the matching account line.
                if (treeItemType == TzTreeItemType.TotAcc2)
                {
                    int accountFid = inData[TzCOATreeViewFilter.accountFID].IntValue;

                    dbManager.Table = TzTable.Zin_COA_Tree_View;
                    dbManager.SelFlt = dbManager.SelFlt.Empty
                        | TzCOATreeViewFilter.coaTreeViewID;
                    dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                        TzSQLOperator.Equal, coaHeaderID);
                    dbManager.Criteria.Add(TzCOATreeViewFilter.accountFID,
                        TzSQLOperator.Equal, accountFid);
                    dbManager.Criteria.Add(TzCOATreeViewFilter.type,
                        TzSQLOperator.Equal, (int)TzTreeItemType.Account);

                    TzDataTable dtAccountItems = null;
                    if ((e = dbManager.dbSelect(out dtAccountItems)) != TzCommandError.NONE)
                        return e;

                    if (dtAccountItems.Rows.Count > 0)
                        idList.Add(dtAccountItems.Rows[0].ID);
                }
            }
            else
            {
                // Reads the item's old code, codeFrom and codeTill before the update overwrites
                // them. The old values are compared against the TotAcc2 rows further down.
                TzDataTable bdt = null;

                dbManager.Table = TzTable.Zin_COA_Tree_View;
                dbManager.SelFlt = dbManager.SelFlt.Empty
                    | TzCOATreeViewFilter.coaTreeViewID
                    | TzCOATreeViewFilter.code
                    | TzCOATreeViewFilter.codeFrom
                    | TzCOATreeViewFilter.codeTill;
                dbManager.Criteria.Add(TzCOATreeViewFilter.coaTreeViewID,
                    TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaTreeViewID].IntValue);

                if ((e = dbManager.dbSelect(out bdt)) != TzCommandError.NONE)
                    return e;

                dbManager.DataRow = inData;
                dbManager.SelFlt = dbManager.SelFlt.Empty
                    | TzCOATreeViewFilter.accountFID
                    | TzCOATreeViewFilter.coaFID;
                dbManager.FrnFlt = dbManager.FrnFlt.Empty
                    | TzCOATreeViewFrnFilter.hasSubCodes
                    | TzCOATreeViewFrnFilter.balanceOrNominal
                    | TzCOATreeViewFrnFilter.accTypeFID;
                // Identity and placement columns are kept out of the update (id, type, parent,
                // client, area and chart), so an edit cannot move an item or change its type. fdt
                // receives the row together with its hasSubCodes, balanceOrNominal and accTypeFID
                // foreign fields.
                dbManager.UpdFlt = dbManager.UpdFlt.All
                    ^ TzCOATreeViewFilter.coaTreeViewID
                    ^ TzCOATreeViewFilter.type
                    ^ TzCOATreeViewFilter.parentFID
                    ^ TzCOATreeViewFilter.clientFID
                    ^ TzCOATreeViewFilter.accAreaFID
                    ^ TzCOATreeViewFilter.coaFID;
                dbManager.Criteria.Add(TzCOATreeViewFilter.coaTreeViewID,
                    TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaTreeViewID].IntValue);

                if ((e = dbManager.dbUpdate(out fdt)) != TzCommandError.NONE)
                    return e;

                TzAccountTypeEnum fdtAccTyType = (TzAccountTypeEnum)fdt.Rows[0][TzCOATreeViewFrnFilter.accTypeFID].IntValue;
                bool fBalanceOrNominal = fdt.Rows[0][TzCOATreeViewFrnFilter.balanceOrNominal].BooleanValue;

                // The whole client balance is recalculated when the item moves between balance and
                // nominal handling. Before the edit this means nominal with Revenue or Expences,
                // or balance with a liquidity type, taking accType from the account or the source
                // item. After the edit, fdt must show the opposite pairing. For example, nominal
                // Revenue becoming balance Revenue triggers the recalculation.
                if ((!isBalanceAc && (accType == TzAccountTypeEnum.Revenue || accType == TzAccountTypeEnum.Expences))
                    || (isBalanceAc && (accType == TzAccountTypeEnum.ExpencesLiquidity || accType == TzAccountTypeEnum.RevenueLiquidity))
                    )
                {
                    if ((fBalanceOrNominal && (fdtAccTyType == TzAccountTypeEnum.Revenue || fdtAccTyType == TzAccountTypeEnum.Expences))
                        || (!fBalanceOrNominal && (fdtAccTyType == TzAccountTypeEnum.ExpencesLiquidity || fdtAccTyType == TzAccountTypeEnum.RevenueLiquidity))
                        )
                    {
                        TzBalanceRecalculator balanceRecalculator = new TzBalanceRecalculator(TZ_CI);
                        bool hasErrors;
                        if ((e = balanceRecalculator.UpdateClientBalance(TZ_CI.ClientID, out hasErrors)) != TzCommandError.NONE)
                            return e;
                    }
                }

                // For an item with sub codes, each TotAcc2 row of the same account and chart takes
                // the new code. Its codeFrom and codeTill are updated only where they equalled the
                // item's old values after trimming. For example, an old range 1000 to 1999 and a
                // TotAcc2 range 1000 to 1500 update codeFrom but keep codeTill.
                if (fdt.Rows[0][TzCOATreeViewFrnFilter.hasSubCodes].BooleanValue)
                {
                    TzDataTable fdt6 = null;

                    dbManager.Table = TzTable.Zin_COA_Tree_View;
                    dbManager.SelFlt = dbManager.SelFlt.Empty
                        | TzCOATreeViewFilter.coaTreeViewID
                        | TzCOATreeViewFilter.code
                        | TzCOATreeViewFilter.codeFrom
                        | TzCOATreeViewFilter.codeTill;
                    dbManager.Criteria.Add(TzCOATreeViewFilter.accountFID,
                        TzSQLOperator.Equal, fdt.Rows[0][TzCOATreeViewFilter.accountFID].IntValue);
                    dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                        TzSQLOperator.Equal, fdt.Rows[0][TzCOATreeViewFilter.coaFID].IntValue);
                    dbManager.Criteria.Add(TzCOATreeViewFilter.type,
                        TzSQLOperator.Equal, (int)TzTreeItemType.TotAcc2);

                    if ((e = dbManager.dbSelect(out fdt6)) != TzCommandError.NONE)
                        return e;

                    for (int i = 0; i < fdt6.Rows.Count; i++)
                    {
                        dbManager.DataRow = inData;
                        dbManager.SelFlt = dbManager.SelFlt.Empty
                            | TzCOATreeViewFilter.coaTreeViewID
                            | TzCOATreeViewFilter.code;
                        dbManager.UpdFlt = dbManager.UpdFlt.Empty
                            | TzCOATreeViewFilter.code;

                        if (fdt6.Rows[i][TzCOATreeViewFilter.codeFrom].StringTrimValue
                            == bdt.Rows[0][TzCOATreeViewFilter.codeFrom].StringTrimValue)
                        {
                            dbManager.UpdFlt |= TzCOATreeViewFilter.codeFrom;
                        }
                        if (fdt6.Rows[i][TzCOATreeViewFilter.codeTill].StringTrimValue
                            == bdt.Rows[0][TzCOATreeViewFilter.codeTill].StringTrimValue)
                        {
                            dbManager.UpdFlt |= TzCOATreeViewFilter.codeTill;
                        }
                        dbManager.Criteria.Add(TzCOATreeViewFilter.coaTreeViewID,
                            TzSQLOperator.Equal, fdt6.Rows[i].ID);

                        if ((e = dbManager.dbUpdate(out fdt)) != TzCommandError.NONE)
                            return e;

                        idList.Add(fdt6.Rows[i].ID);
                    }
                }
            }
            // The saved item goes first in the list, ahead of any related TotAcc2 or account
            // items.
            idList.Insert(0, inData.ID);

            // Re-reads every collected item with its reporting and sub-code flags, limited to this
            // client, and adds the table to ds_out.
            dbManager.Table = TzTable.Zin_COA_Tree_View;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty
              | TzCOATreeViewFrnFilter.isForReporting
              | TzCOATreeViewFrnFilter.hasSubCodes;
            dbManager.Criteria.Add(TzCOATreeViewFilter.coaTreeViewID,
                TzSQLOperator.In, idList);
            dbManager.Criteria.Add(TzCOATreeViewFrnFilter.accClientFID,
                TzSQLOperator.Equal, ClientID);

            if ((e = dbManager.dbSelect(out pdt)) != TzCommandError.NONE)
                return e;
            ds_out.Tables.Add(pdt);

            // The saved item's key later identifies its Assignment row.
            int nextItemID = inData.PKey.IntValue;

            // For an account in a tame chart, the account is reloaded with its instalment counts,
            // open amounts, source and recipient and BIC fields, using the client and current
            // fiscal year as query parameters.
            if (row.ID != -1
                && bTameCOA)
            {
                dbManager.Table = TzTable.Account;
                dbManager.SelFlt = dbManager.SelFlt.All;
                dbManager.FrnFlt = dbManager.FrnFlt.Empty
                    | TzAccountFrnFilter.debitNumOfInstalments
                    | TzAccountFrnFilter.creditNumOfInstalments
                    | TzAccountFrnFilter.debOpenAmount
                    | TzAccountFrnFilter.creOpenAmount
                    | TzAccountFrnFilter.creAccSource
                    | TzAccountFrnFilter.creAccRecipient
                    | TzAccountFrnFilter.debSepaBIC
                    | TzAccountFrnFilter.creSepaBIC;
                dbManager.SetParam(TzFieldParam.clientFID, ClientID);
                dbManager.SetParam(TzFieldParam.refFiscalYearFID, FiscalYearID);
                dbManager.Criteria.Add(TzAccountFilter.accID,
                    TzSQLOperator.Equal, row.ID);

                TzDataTable accDt = null;
                if ((e = dbManager.dbSelect(out accDt)) != TzCommandError.NONE)
                    return e;

                // A customer account must have no open debit or credit amount. Otherwise the save
                // stops with dbAccountHasOpenItems.
                if (accDt.Rows[0][TzAccountFilter.accIsCustAcc].BooleanValue)
                {
                    if (accDt.Rows[0][TzAccountFrnFilter.debOpenAmount].DecimalValue != decimal.Zero
                        || accDt.Rows[0][TzAccountFrnFilter.creOpenAmount].DecimalValue != decimal.Zero)
                        return TzCommandError.dbAccountHasOpenItems;

                    // The allowance for dbIsDeleteDebError decides what happens when debtors or
                    // creditors still reference the account. A value other than NONE is returned
                    // at once; NONE lets their account field be rewritten.
                    TzCommandError ignoreDebError = readQuery.IsAllowError(TzCommandError.dbIsDeleteDebError);
                    dbManager.Table = TzTable.Debtor;
                    dbManager.SelFlt = dbManager.SelFlt.Empty
                        | TzDebtorFilter.debID;
                    dbManager.Criteria.Add(TzDebtorFilter.debAccFID,
                        TzSQLOperator.Equal, row.ID);
                    dbManager.Criteria.Add(TzDebtorFrnFilter.debClientFID,
                        TzSQLOperator.Equal, TZ_CI.ClientID);

                    System.Data.DataTable debtDt = null;
                    if ((e = dbManager.dbSelect(out debtDt)) != TzCommandError.NONE)
                        return e;

                    if (debtDt.Rows.Count > 0)
                    {
                        if (ignoreDebError != TzCommandError.NONE)
                            return ignoreDebError;

                        dbManager.Table = TzTable.Debtor;
                        dbManager.UpdFlt = dbManager.UpdFlt.Empty
                            | TzDebtorFilter.debAccFID;
                        dbManager.Criteria.Add(TzDebtorFilter.debID,
                            TzSQLOperator.In, TzIxtaVikHelper.ToIntList(debtDt));
                        if ((e = dbManager.dbUpdate()) != TzCommandError.NONE)
                            return e;
                    }

                    // Creditors are handled exactly like the debtors above and use the same debtor
                    // error allowance.
                    dbManager.Table = TzTable.Creditor;
                    dbManager.SelFlt = dbManager.SelFlt.Empty
                        | TzCreditorFilter.creID;
                    dbManager.Criteria.Add(TzCreditorFilter.creAccFID,
                        TzSQLOperator.Equal, row.ID);
                    dbManager.Criteria.Add(TzCreditorFrnFilter.creClientFID,
                        TzSQLOperator.Equal, TZ_CI.ClientID);

                    System.Data.DataTable credDt = null;
                    if ((e = dbManager.dbSelect(out credDt)) != TzCommandError.NONE)
                        return e;

                    if (credDt.Rows.Count > 0)
                    {
                        if (ignoreDebError != TzCommandError.NONE)
                            return ignoreDebError;

                        dbManager.Table = TzTable.Creditor;
                        dbManager.UpdFlt = dbManager.UpdFlt.Empty
                            | TzCreditorFilter.creAccFID;
                        dbManager.Criteria.Add(TzCreditorFilter.creID,
                            TzSQLOperator.In, TzIxtaVikHelper.ToIntList(credDt));
                        if ((e = dbManager.dbUpdate()) != TzCommandError.NONE)
                            return e;
                    }

                    // The remover receives the exported account rows and this list of tables and
                    // default-flag filters. With ShowTopItem false, its results are written into
                    // ds_out.
                    List<Enum> del_level = new List<Enum>();
                    del_level.Add(TzTable.Zin_COA_Tree_View);
                    del_level.Add(TzTable.RemunerationAccount);
                    del_level.Add(TzTable.Debtor);
                    del_level.Add(TzTable.Creditor);
                    del_level.Add(TzTable.CreditorAddress);
                    del_level.Add(TzTable.BankAccount);
                    del_level.Add(TzTable.DebtorAddress);
                    del_level.Add(TzTable.DebtorBankAccount);
                    del_level.Add(TzIsDefaultFilter.debID);
                    del_level.Add(TzIsDefaultFilter.creID);
                    TzRemover remover = new TzRemover(accDt.Export(), del_level);
                    remover.ShowTopItem = false;
                    if ((e = remover.Remove(this, ds_out, false)) != TzCommandError.NONE)
                        return e;

                    // After removal, any bank account for this account that has baidNoAccSetup
                    // false stops the save with dbZinBankAccount.
                    dbManager.Table = TzTable.BankAccount;
                    dbManager.SelFlt = dbManager.SelFlt.All;
                    dbManager.Criteria.Add(TzBankAccountFilter.baAccFID,
                        TzSQLOperator.Equal, accDt.Rows[0].ID);
                    dbManager.Criteria.Add(TzBankAccountFilter.baidNoAccSetup,
                        TzSQLOperator.Equal, false);
                    int accid;
                    if ((e = dbManager.dbCount(out accid)) != TzCommandError.NONE)
                        return e;

                    if (accid > 0)
                        return TzCommandError.dbZinBankAccount;
                }

                // The reloaded account table is added to the output.
                AddOutTable(accDt);
            }

            // A one-row Balance table with decimal columns balance and balanceFC; vdr is filled
            // with the computed amounts below.
            DataTable vdt = new DataTable("Balance") {
                Columns = {
                    { "balance", typeof(decimal) },
                    { "balanceFC", typeof(decimal) }
                } 
            };
            DataRow vdr = vdt.NewRow();
            
            // Stays empty unless a TotAcc1 item gathers its accounts. While it is empty, no
            // balance query by account list is run.
            string accounts = String.Empty;

            if (treeItemType == TzTreeItemType.Group
                && e != TzCommandError.NONE)
                return e;

            // A total account sums the Account-type items that share its chart and account area;
            // their accountFID values are turned into the string passed to the balance query.
            if (treeItemType == TzTreeItemType.TotAcc1)
            {
                dbManager.Table = TzTable.Zin_COA_Tree_View;
                dbManager.SelFlt = dbManager.SelFlt.Empty
                    | TzCOATreeViewFilter.accountFID;
                dbManager.Criteria.Add(TzCOATreeViewFilter.coaFID,
                    TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaFID].IntValue);
                dbManager.Criteria.Add(TzCOATreeViewFilter.accAreaFID,
                    TzSQLOperator.Equal, inData[TzCOATreeViewFilter.accAreaFID].IntValue);
                dbManager.Criteria.Add(TzCOATreeViewFilter.type,
                    TzSQLOperator.Equal, (byte)TzTreeItemType.Account);

                System.Data.DataTable ldt1 = null;
                if ((e = dbManager.dbSelect(out ldt1)) != TzCommandError.NONE)
                    return e;

                accounts = TableRowsToList(ldt1, "accountFID");
            }

            #region getting Balance

            decimal balance = 0;
            decimal balanceFC = 0;

            // A Total item takes its balance from its counter detail rows for the current fiscal
            // year. With no detail rows both amounts stay 0.
            if (treeItemType == TzTreeItemType.Total)
            {
                dbManager.Table = TzTable.CounterDetail;
                dbManager.SelFlt = dbManager.SelFlt
                    | TzCounterDetailFilter.acdSum
                    | TzCounterDetailFilter.acdSumFC;
                dbManager.Criteria.Add(TzCounterDetailFilter.accTreeViewFID,
                    TzSQLOperator.Equal, inData[TzCOATreeViewFilter.coaTreeViewID].IntValue);

                System.Data.DataTable ldt1 = null;
                if ((e = dbManager.dbSelect(out ldt1)) != TzCommandError.NONE)
                    return e;

                if (ldt1.Rows.Count != 0)
                    e = JalraRex.SqlQueries.Balance.CalculateBalance(this, ref balance, ref balanceFC, ldt1, FiscalYearID);
                else
                {
                    vdr["balance"] = 0;
                    vdr["balanceFC"] = 0;
                }
            }
            else
            {
                balance = 0;
                // Other types are summed over the gathered account list. Since only TotAcc1 fills
                // the list, every other type keeps 0 and 0.
                if (accounts.Length != 0)
                {
                    e = JalraRex.SqlQueries.Balance.CalculateBalanceByAccountListAndFiscalYearFID(this,
                        ref balance,
                        ref balanceFC,
                        accounts,
                        FiscalYearID);

                    if (e != TzCommandError.NONE)
                        return e;
                }
                vdr["balance"] = balance;
                vdr["balanceFC"] = balanceFC;
            }
            // Whichever branch ran, the row ends up holding the final balance and balanceFC
            // values.
            vdr["balance"] = balance;
            vdr["balanceFC"] = balanceFC;
            #endregion

            // Only Account, Group, TotAcc1, Total and TotAcc2 items carry an Assignment, and it
            // comes from a one-row "Assignment" table in ds_in. SubGroup and Spacer items skip
            // this step.
            if (treeItemType == TzTreeItemType.Account
                || treeItemType == TzTreeItemType.Group
                || treeItemType == TzTreeItemType.TotAcc1
                || treeItemType == TzTreeItemType.Total
                || treeItemType == TzTreeItemType.TotAcc2)
            {
                if ((e = CheckOnInputValues(ds_in, "Assignment",
                    1, new object[] {
                    "capitalPartnerFID", "System.Int32",
                    "interestFID", "System.Int32",
                    "liquidityGroupFID", "System.Int32",
                    "privatePartnerFID", "System.Int32",
                    "depreciationFID", "System.Int32"})) != TzCommandError.NONE)
                    return e;

                TzDataRow AssRow = new TzDataRow(TzTable.Assignment);
                AssRow.Import(ds_in.Tables["Assignment"].Rows[0], false);
                // The key is cleared first and then taken from the existing assignment of this
                // tree item, if one exists. The first match decides between insert and update.
                AssRow.PKey.Value = -1;
                AssRow[TzAssignmentFilter.accTreeViewID].Value = nextItemID;

                System.Data.DataTable dtAssignment = null;
                dbManager.Table = TzTable.Assignment;
                dbManager.SelFlt = dbManager.SelFlt.Empty
                    | TzAssignmentFilter.assignmentID;
                dbManager.Criteria.Add(TzAssignmentFilter.accTreeViewID,
                    TzSQLOperator.Equal, AssRow[TzAssignmentFilter.accTreeViewID].IntValue);

                if ((e = dbManager.dbSelect(out dtAssignment)) != TzCommandError.NONE)
                    return e;

                if (dtAssignment.Rows.Count > 0)
                    AssRow.PKey.Value = (int)dtAssignment.Rows[0]["assignmentID"];

                // When all five references are -1 the assignment is deleted if it exists; nothing
                // happens if it does not. Otherwise it is inserted when new, or updated without
                // its id and tree link. For example, all -1 with existing assignment 12 deletes
                // 12, while interestFID 4 with no assignment inserts a new row.
                if (AssRow[TzAssignmentFilter.capitalPartnerFID].IntValue == -1
                    && AssRow[TzAssignmentFilter.privatePartnerFID].IntValue == -1
                    && AssRow[TzAssignmentFilter.depreciationFID].IntValue == -1
                    && AssRow[TzAssignmentFilter.interestFID].IntValue == -1
                    && AssRow[TzAssignmentFilter.liquidityGroupFID].IntValue == -1)
                {
                    if (AssRow.PKey.IntValue != -1)
                    {
                        dbManager.Criteria.Add(TzAssignmentFilter.assignmentID,
                            TzSQLOperator.Equal, AssRow.PKey.IntValue);
                        e = dbManager.dbDelete();
                        return e;
                    }
                }
                else
                {
                    dbManager.DataRow = AssRow;
                    if (AssRow.PKey.IntValue == -1)
                    {
                        e = dbManager.dbInsert();
                        return e;
                    }
                    dbManager.UpdFlt = dbManager.UpdFlt.All
                        ^ TzAssignmentFilter.assignmentID
                        ^ TzAssignmentFilter.accTreeViewID;
                    dbManager.Criteria.Add(TzAssignmentFilter.assignmentID,
                        TzSQLOperator.Equal, AssRow.PKey.IntValue);
                    e = dbManager.dbUpdate();
                    return e;
                }
            }
            // Reached by SubGroup and Spacer items, and by assignment-bearing items whose
            // references are all -1 with no stored row. It returns the last status recorded.
            return e;
        }
    }
}
