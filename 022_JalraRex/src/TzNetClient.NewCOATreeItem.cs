/*
 * Gathers the data a client needs to open an editor for a new chart-of-accounts tree item. The
 * method validates the single input row, checks the caller's add right for the item's type and
 * confirms that the chart belongs to the current client. It then runs a series of selects through
 * one TzDBManager, reassigning its Table and SelFlt and adding criteria before each query. Lookup
 * tables that depend on the type, a serialized settings table and the input row with its ID reset
 * to -1 are added to ds_out. Any failing step returns its error code at once, and tables already
 * added stay in ds_out.
 */
namespace JalraRex;

using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared;

public partial class TzNetClient
{
    /// <summary>
    /// Reads the request from ds_in and fills ds_out. Returns NoError only when every check and
    /// select for the requested type succeeds, and otherwise returns the first error code met.
    /// </summary>
    internal TzCommandError bllNewCOATreeItem()
    {
        // The initial value is never returned, because the input check below always overwrites it.
        TzCommandError iErrCode = TzCommandError.OtherError;

        const string tableName = "COATreeView";
        // CheckOnInputValues is given the table name, the argument 1 and four column-name/type
        // pairs. Any result other than NoError is passed straight back to the caller.
        if ((iErrCode = CheckOnInputValues(ds_in, tableName, 1, "coaFID", typeof(int), "accAreaFID", typeof(int), "type", typeof(byte), "coaTreeViewID", typeof(int))) != TzCommandError.NoError)
            return iErrCode;

        DataTable dtCTreeItem = ds_in.Tables[tableName];
        // The stored value is unboxed as byte before the enum cast, so a type column that holds a
        // boxed value of another integer type throws InvalidCastException here.
        TzTreeItemType treeItemType = (TzTreeItemType)(byte)dtCTreeItem.Rows[0]["type"];

        // drT wraps the first input row. Its fields are read by filter key for the rest of the
        // method, and the same row is exported at the end.
        TzDataRow drT = new(dtCTreeItem.Rows[0]);

        // Balance and ElementCompare need add rights on ACCOUNT_AREA, Nominal on ACCOUNT_GROUP,
        // Account on ACCOUNT, and Compare, CompareLink and Group on COUNTER. A type with no case
        // passes here unchecked and is only rejected by the default branch of the second switch.
        switch (treeItemType)
        {
            case TzTreeItemType.Balance:
                if (!Access(TzAccessArea.ACCOUNT_AREA, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
            case TzTreeItemType.ElementCompare:
                if (!Access(TzAccessArea.ACCOUNT_AREA, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
            case TzTreeItemType.Nominal:
                if (!Access(TzAccessArea.ACCOUNT_GROUP, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
            case TzTreeItemType.Account:
                if (!Access(TzAccessArea.ACCOUNT, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
            case TzTreeItemType.Compare:
                if (!Access(TzAccessArea.COUNTER, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
            case TzTreeItemType.CompareLink:
                if (!Access(TzAccessArea.COUNTER, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
            case TzTreeItemType.Group:
                if (!Access(TzAccessArea.COUNTER, TzAccessMethod.Add)) { return TzCommandError.NoAccess; }
                break;
        }

        TzDBManager conn = new(this, TzTable.COATreeView);
        TzDataTable dtbTemp = null;

        // Looks up the chart named by coaFID to get its owner and its root-visibility flag.
        conn.Table = TzTable.KeyAccountArea; conn.SelFlt = conn.SelFlt.Empty | TzCOAFilter.rootVisibility | TzCOAFilter.clientID;
        conn.Criteria.Add(TzCOAFilter.ID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.coaFID].IntValue); 
        if ((iErrCode = conn.dbSelect(out dtbTemp)) != TzCommandError.NoError)
            return iErrCode;

        // An unknown coaFID and a chart owned by another client both yield InvalidInput. For
        // example, coaFID 7 whose clientID is 3, requested while ClientID is 5, is rejected here.
        if (dtbTemp.Rows.Count == 0 || dtbTemp.Rows[0][TzCOAFilter.clientID].IntValue != this.ClientID)
            return TzCommandError.InvalidInput;

        // isCOARoot is used only in the Balance branch, where it decides whether master accounts
        // are sent.
        bool isCOARoot = dtbTemp.Rows[0][TzCOAFilter.rootVisibility].BooleanValue;

        TzCOATreeViewSettingsConfig cotswConfig = new TzCOATreeViewSettingsConfig();
        // An ID of -1 means there is no existing tree item to copy from. Any other ID loads that
        // item's compareFID and isCredit as defaults, and if no row matches, the defaults keep
        // their constructed values.
        if (drT[TzCOATreeViewFilter.ID].IntValue != -1)
        {
            conn.Table = TzTable.COATreeView; conn.SelFlt = conn.SelFlt.Empty | TzCOATreeViewFilter.Branchcode | TzCOATreeViewFilter.type | TzCOATreeViewFilter.isCredit | TzCOATreeViewFilter.compareFID;
            conn.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.ID].IntValue);
            DataTable dtCOATreeView = null;
            if ((iErrCode = conn.dbSelect(out dtCOATreeView)) != TzCommandError.NoError)
                return iErrCode;

            if (dtCOATreeView.Rows.Count != 0)
            {
                cotswConfig.compareFIDDefault = (int)dtCOATreeView.Rows[0]["compareFID"];
                cotswConfig.debitCreditDefault = (bool)dtCOATreeView.Rows[0]["isCredit"];
            }
        }

        switch (treeItemType)
        {
            // A Balance item needs the default currency, optional defaults from a source account,
            // master accounts for non-root charts, and the currency, cost-center, VAT and
            // account-class lists.
            case TzTreeItemType.Balance:
                //set default Currency
                DataTable dtbCurrencyDefaultTemp = null;
                // The Mandant row whose ID equals ClientID supplies the client's default currency.
                conn.Table = TzTable.Mandant; conn.SelFlt = conn.SelFlt.Empty | TzIsDefaultFilter.defCurrencyFID;
                conn.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.Equal, this.ClientID);
                if ((iErrCode = conn.dbSelect(out dtbCurrencyDefaultTemp)) != TzCommandError.NoError)
                    return iErrCode;

                cotswConfig.keyCurrency = (int)dtbCurrencyDefaultTemp.Rows[0]["defCurrencyFID"];

                // Repeats the tree-view select above, this time to read the source item's type.
                if (drT[TzCOATreeViewFilter.ID].IntValue != -1)
                {
                    conn.Table = TzTable.COATreeView; conn.SelFlt = conn.SelFlt.Empty | TzCOATreeViewFilter.Branchcode | TzCOATreeViewFilter.type | TzCOATreeViewFilter.isCredit | TzCOATreeViewFilter.compareFID;
                    conn.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.ID].IntValue);
                    DataTable dtCOATreeView = null;
                    if ((iErrCode = conn.dbSelect(out dtCOATreeView)) != TzCommandError.NoError)
                        return iErrCode;

                    // Account type, money-account flag and VAT code are copied only when the
                    // source item is itself a Balance item.
                    if (dtCOATreeView.Rows.Count != 0 && (byte)dtCOATreeView.Rows[0]["type"] == (byte)TzTreeItemType.Balance)
                    {
                        conn.Table = TzTable.Account; conn.SelFlt = conn.SelFlt.Empty | TzAccountFilter.accTypeFID | TzAccountFilter.isMoneyAcc | TzAccountFilter.vatFID;
                        conn.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, (int)dtCOATreeView.Rows[0]["accountFID"]);
                        DataTable dtAccount = null;
                        if ((iErrCode = conn.dbSelect(out dtAccount)) != TzCommandError.NoError)
                            return iErrCode;

                        cotswConfig.accTypeDefault = (int)dtAccount.Rows[0]["accTypeFID"];
                        cotswConfig.isMoneyAccDefault = (bool)dtAccount.Rows[0]["isMoneyAcc"];
                        cotswConfig.vatFIDDefault = (int)dtAccount.Rows[0]["vatFID"];
                    }
                }

                // Master accounts are sent only for a chart whose root is not visible. dbSelectAAA
                // gets false here and true in the Nominal branch.
                if (!isCOARoot)
                {
                    DataTable dtMAccount = null;
                    if ((iErrCode = dbSelectAAA(ref dtMAccount, false, drT[TzCOATreeViewFilter.accAreaFID].IntValue, drT[TzCOATreeViewFilter.coaFID].IntValue)) != TzCommandError.NoError)
                        return iErrCode;
                    dtMAccount.TableName = "MasterAccount";
                    ds_out.Tables.Add(dtMAccount);
                }

                //create Table with available Currencies
                conn.Table = TzTable.Currency; conn.SelFlt = conn.SelFlt.Empty | TzCurrencyFilter.ID | TzCurrencyFilter.name | TzCurrencyFilter.isoCode;
                // Currencies are limited to the current client and sorted by name.
                conn.Criteria.Add(TzCurrencyFilter.clientID, TzSQLOperator.Equal, ClientID);
                conn.Order.Add(TzCurrencyFilter.name);

                DataTable dtbCurrency = null;
                if ((iErrCode = conn.dbSelect(out dtbCurrency)) != TzCommandError.NoError)
                    return iErrCode;

                DataTable dtbCostcenter = null;
                // get visible costcenters
                if ((iErrCode = GetCostCenterTable(false, null, true, ref dtbCostcenter)) != TzCommandError.NoError)
                    return iErrCode;

                DataTable dtbVAT = null;
                conn.Table = TzTable.VATCode; conn.SelFlt = conn.SelFlt.Empty | TzVATFilter.ID | TzVATFilter.vat;
                conn.Criteria.Add(TzVATFilter.clientID, TzSQLOperator.Equal, ClientID);
                conn.Order.Add(TzVATFilter.vat);
                if ((iErrCode = conn.dbSelect(out dtbVAT)) != TzCommandError.NoError)
                    return iErrCode;


                // get balance or nominal dependent accountclasses
                conn.Table = TzTable.AccountArea; conn.SelFlt = conn.SelFlt.Empty | TzAccountAreaFilter.balanceOrNominal;
                conn.Criteria.Add(TzAccountAreaFilter.ID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.accAreaFID].IntValue);
                DataTable dtbAccountArea = null;

                if ((iErrCode = conn.dbSelect(out dtbAccountArea)) != TzCommandError.NoError)
                    return iErrCode;

                // Exactly one account-area row is required. A missing result, no rows, or several
                // rows all give OtherError.
                if (dtbAccountArea == null || dtbAccountArea.Rows.Count != 1)
                    return TzCommandError.OtherError;

                // balanceOrNominal true selects account classes 1 and 2, and false selects 3 and
                // 4. The list is passed as the operand of the In criterion below.
                IList availableAccountClasses = new ArrayList();
                if ((bool)dtbAccountArea.Rows[0]["balanceOrNominal"])
                {
                    //balance
                    availableAccountClasses.Add(1);
                    availableAccountClasses.Add(2);
                }
                else
                {
                    //nominal
                    availableAccountClasses.Add(3);
                    availableAccountClasses.Add(4);
                }

                DataTable dtbAccountClass = null;
                // All account-type columns are selected, plus the foreign name field.
                conn.Table = TzTable.AccountType; conn.SelFlt = conn.SelFlt.All;
                conn.FrnFlt = conn.FrnFlt.Empty | TzAccountTypeFrnFilter.name;
                conn.Criteria.Add(TzAccountTypeFilter.classNo, TzSQLOperator.In, availableAccountClasses);
                if ((iErrCode = conn.dbSelect(out dtbAccountClass)) != TzCommandError.NoError)
                    return iErrCode;

                // Names are set before the tables are added. The currency table keeps the name the
                // select gave it.
                dtbCostcenter.TableName = "Costcenter";
                dtbVAT.TableName = "VATCode";
                dtbAccountClass.TableName = "AccountType";
                AddOutTable(dtbCurrency); AddOutTable(dtbCostcenter); AddOutTable(dtbVAT); AddOutTable(dtbAccountClass);
                break;

            case TzTreeItemType.ElementCompare:
                {
                    // An ElementCompare item is offered the Balance items of the same chart and
                    // account area, sent under the name MasterAccount.
                    conn.Table = TzTable.COATreeView; conn.SelFlt = conn.SelFlt.Empty | TzCOATreeViewFilter.Branchcode | TzCOATreeViewFilter.name | TzCOATreeViewFilter.sortOrder;
                    conn.Criteria.Add(TzCOATreeViewFilter.coaFID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.coaFID].IntValue);
                    conn.Criteria.Add(TzCOATreeViewFilter.accAreaFID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.accAreaFID].IntValue);
                    conn.Criteria.Add(TzCOATreeViewFilter.type, TzSQLOperator.Equal, (byte)TzTreeItemType.Balance);

                    DataTable dtbCOATreeView = null;

                    if ((iErrCode = conn.dbSelect(out dtbCOATreeView)) != TzCommandError.NoError)
                        return iErrCode;

                    dtbCOATreeView.TableName = "MasterAccount";

                    ds_out.Tables.Add(dtbCOATreeView);

                    break;
                }
            case TzTreeItemType.Nominal:
                {
                    DataTable dtbMAccount2 = null;
                    // A Nominal item gets its master accounts from dbSelectAAA with the flag set
                    // to true.
                    if ((iErrCode = dbSelectAAA(ref dtbMAccount2, true, drT[TzCOATreeViewFilter.accAreaFID].IntValue, drT[TzCOATreeViewFilter.coaFID].IntValue)) != TzCommandError.NoError)
                        return iErrCode;
                    dtbMAccount2.TableName = "MasterAccount";
                    ds_out.Tables.Add(dtbMAccount2);
                    break;
                }
            case TzTreeItemType.Group:
            case TzTreeItemType.Account:
            case TzTreeItemType.Compare:
            case TzTreeItemType.CompareLink:
                // CompareLink shares this case but gets no Compare table. Group, Account and
                // Compare get every item of the same chart and area except CompareLink items,
                // sorted by name.
                if (treeItemType != TzTreeItemType.CompareLink)
                {
                    conn.Table = TzTable.COATreeView; conn.SelFlt = conn.SelFlt.Empty | TzCOATreeViewFilter.ID | TzCOATreeViewFilter.name | TzCOATreeViewFilter.sortOrder;
                    conn.Criteria.Add(TzCOATreeViewFilter.coaFID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.coaFID].IntValue);
                    conn.Criteria.Add(TzCOATreeViewFilter.accAreaFID, TzSQLOperator.Equal, drT[TzCOATreeViewFilter.accAreaFID].IntValue);
                    conn.Criteria.Add(TzCOATreeViewFilter.type, TzSQLOperator.NotEqual, (byte)TzTreeItemType.CompareLink);
                    conn.Order.Add(TzCOATreeViewFilter.name, SortOrder.Ascending);
                    DataTable dtbCOATreeView = null;

                    if ((iErrCode = conn.dbSelect(out dtbCOATreeView)) != TzCommandError.NoError)
                        return iErrCode;
                    dtbCOATreeView.TableName = "Compare";
                    ds_out.Tables.Add(dtbCOATreeView);
                }
                break;

            // Any type without a case ends here with OtherError, after the ownership and
            // source-item queries have already run.
            default:
                return TzCommandError.OtherError;
        }//switch

        // Only the defaults filled above differ from the constructor's values in the serialized
        // Settings table.
        DataTable dtCOTSWConfig = TzConfigManager.Serialize(cotswConfig, "Settings");
        ds_out.Tables.Add(dtCOTSWConfig);

        // Whatever source ID came in, the echoed row goes back with ID -1.
        drT[TzCOATreeViewFilter.ID].Value = -1;//ID = -1 cause then its new
        ds_out.Tables.Add(drT.ExportToDataTable());

        // ElementCompare and CompareLink items do not receive the partner, depreciation, interest
        // and liquidity-group lists.
        if (treeItemType == TzTreeItemType.Balance || treeItemType == TzTreeItemType.Account || treeItemType == TzTreeItemType.Group || treeItemType == TzTreeItemType.Compare || treeItemType == TzTreeItemType.Nominal)
        {
            DataTable dtbPartner = null;
            // Partners, depreciations and interests are each limited to the current client.
            conn.Table = TzTable.Partner; conn.SelFlt = conn.SelFlt.Empty | TzPartnerFilter.iD | TzPartnerFilter.branchcode | TzPartnerFilter.name
                | TzPartnerFilter.accountCode;
            conn.Criteria.Add(TzPartnerFilter.clientID, TzSQLOperator.Equal, this.ClientID);

            if ((iErrCode = conn.dbSelect(out dtbPartner)) != TzCommandError.NoError)
                return iErrCode;

            DataTable dtbDepreciation = null;
            conn.Table = TzTable.Depreciation; conn.SelFlt = conn.SelFlt.Empty | TzDepreciationFilter.iD | TzDepreciationFilter.branchcode | TzDepreciationFilter.name;
            conn.Criteria.Add(TzDepreciationFilter.clientID, TzSQLOperator.Equal, this.ClientID);

            if ((iErrCode = conn.dbSelect(out dtbDepreciation)) != TzCommandError.NoError)
                return iErrCode;

            DataTable dtbInterest = null;
            conn.Table = TzTable.Interest; conn.SelFlt = conn.SelFlt.Empty | TzInterestFilter.ID | TzInterestFilter.P_ID;
            conn.Criteria.Add(TzInterestFilter.clientID, TzSQLOperator.Equal, this.ClientID);

            if ((iErrCode = conn.dbSelect(out dtbInterest)) != TzCommandError.NoError)
                return iErrCode;

            DataTable dtbLiquidityGroupType = null;
            // No client criterion is added for liquidity group types, and the name is taken from
            // the foreign filter.
            conn.Table = TzTable.LiquidityGroupType;
            conn.SelFlt = conn.SelFlt.Empty | TzLiquidityGroupTypeFilter.ID;
            conn.FrnFlt = conn.FrnFlt.Empty | TzLiquidityGroupTypeFrnFilter.name;

            if ((iErrCode = conn.dbSelect(out dtbLiquidityGroupType)) != TzCommandError.NoError)
                return iErrCode;

            // These four tables are added only after all four selects succeed.
            AddOutTable(dtbPartner);
            AddOutTable(dtbDepreciation);
            AddOutTable(dtbInterest);
            AddOutTable(dtbLiquidityGroupType);
        }

        // Success leaves ds_out holding the type-specific tables, Settings, the exported row and,
        // for most types, the shared lookups.
        return TzCommandError.NoError;
    }
}
