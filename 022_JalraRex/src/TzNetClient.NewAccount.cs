/*
 * Creates an account and its chart-of-accounts tree item in one import. First it validates the
 * Account and COATreeView input, the caller's add right and the account type. It then finds the
 * client's currently open chart and first account area, rejects a code already used by an Account
 * item of that chart, and places the new item under or next to the optional Settings parentCode.
 * Both new rows carry the temporary ID -2, which links the account to its tree item until the
 * import assigns real IDs. The stored rows are then read back as output. One TzDBManager serves
 * every query by switching its Table.
 */
using System;
using System.Data;
using System.Linq;
using Obbenix.Core.Common;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Checks the input and creates the new account together with its chart of accounts tree entry
        /// </summary>
        // INPUT:
        //  <Files>
        //     <Account>
        //       {...}
        //     <COATreeView>
        //       {...}
        //     <Settings>
        //       <parentCode>...</parentCode>
        //  </Files
        internal TzCommandError bllNewAccount()
        {
            TzCommandError error = TzCommandError.AllOK;

            if ((error = TzDataManager.CheckInputValues(this, TzTable.Account, 1,
                new TzFilter(typeof(TzAccountFilter)).All)) != TzCommandError.AllOK)
            {
                return error;
            }

            if ((error = TzDataManager.CheckInputValues(this, TzTable.COATreeView, 1,
                new TzFilter(typeof(TzCOATreeViewFilter)).All)) != TzCommandError.AllOK)
            {
                return error;
            }

            if (!Access(TzAccessArea.ACCOUNT, TzAccessMethod.Add))
            {
                return TzCommandError.UserNotAuthorized;
            }

            TzDBManager dbm = new TzDBManager(this, false);

            TzDataRow drIn = new TzDataRow(GetDataTableIn(TzTable.Account).Rows[0]);
            TzDataRow drCoatvIn = new TzDataRow(GetDataTableIn(TzTable.COATreeView).Rows[0]);
            TzAccountTypeEnum accountType = (TzAccountTypeEnum)drIn[TzAccountFilter.AccTypeFID].IntValue;

            // Only Asset, Debtor, Creditor and Stock accounts can be created here; any other type
            // returns NoInpMandatory.
            if (accountType != TzAccountTypeEnum.Asset &&
                accountType != TzAccountTypeEnum.Debtor &&
                accountType != TzAccountTypeEnum.Creditor &&
                accountType != TzAccountTypeEnum.Stock)
            {
                return TzCommandError.NoInpMandatory;           // 5613
            }

            // The code comes from the input account's XCode foreign field. It is used both for the
            // duplicate check and as the tree item's code.
            string code = drIn[TzAccountFrnFilter.XCode].StringValue;

            // currently open chart of accounts of the client
            int parentID = 0, siblingID = -1, accAreaID = -1, coaID = -1;
            // parentID 0 and siblingID -1 remain in effect when no parentCode matches. coaID is
            // later stored as the tree item's FiscalYearFID.
            dbm.Table = TzTable.ChartOfAccounts;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCOAFilter.ID;
            dbm.Criteria.Add(TzCOAFilter.CurrentlyOpen, TzSQLOperator.Equal, true);
            dbm.Criteria.Add(TzCOAFilter.ClientFID, TzSQLOperator.Equal, ClientID);
            TzDataTable dtOpenCoa = null;
            error = dbm.dbSelect(out dtOpenCoa);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            if (dtOpenCoa.Rows.Count == 0)
            {
                return TzCommandError.NoAccountsChartFound;         // 5614
            }
            else
            {
                // If several open charts match, only the first is used.
                coaID = dtOpenCoa.Rows[0].ID;
            }

            // Account area
            dbm.Table = TzTable.AccountArea;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountAreaFilter.ID;
            dbm.Criteria.Add(TzAccountAreaFilter.ClientFID, TzSQLOperator.Equal, ClientID);
            TzDataTable dtAccountArea = null;
            error = dbm.dbSelect(out dtAccountArea);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            if (dtAccountArea.Rows.Count == 0)
            {
                return TzCommandError.NoAccountsHeadGroup;          // 5615
            }
            else
            {
                // The client's first area is the fallback; a matched parentCode replaces it below.
                accAreaID = dtAccountArea.Rows[0].ID;
            }

            // check for double codes.
            dbm.Table = TzTable.COATreeView;
            // Only Account-type items count as duplicates, so a group with the same code does not
            // block the new account.
            dbm.Criteria.Add(TzCOATreeViewFilter.Code, TzSQLOperator.Equal, code);
            dbm.Criteria.Add(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, coaID);
            dbm.Criteria.Add(TzCOATreeViewFilter.Type, TzSQLOperator.Equal, (int)TzTreeItemType.Account);
            int exists = 0;
            error = dbm.dbCount(out exists);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            if (exists != 0)
            {
                return TzCommandError.AccountCodeDupInFind;         // 5014
            }

            // check for parent codes.
            string Scode = null;
            DataTable dtb = ds_in.Tables["Settings"];
            if (dtb != null && dtb.Rows.Count == 1)
            {
                // parentCode is read only when Settings holds exactly one row; otherwise the
                // defaults from above stay in effect.
                Scode = dtb.Rows[0]["parentCode"].ToString();
            }

            if (!string.IsNullOrEmpty(Scode))
            {
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.ID
                    | TzCOATreeViewFilter.AccAreaFID;
                dbm.Criteria.Add(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, coaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.Code, TzSQLOperator.Equal, Scode);
                dbm.Criteria.Add(TzCOATreeViewFilter.Type, TzSQLOperator.Equal, (int)TzTreeItemType.AccountGroup);
                TzDataTable dtbParentAccGroup = null;
                error = dbm.dbSelect(out dtbParentAccGroup);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                // A group with that code becomes the parent and supplies the area. siblingID 0
                // then selects the group's child with Level 0 below.
                if (dtbParentAccGroup.Rows.Count > 0)
                {
                    parentID = dtbParentAccGroup.Rows[0].ID;
                    accAreaID = dtbParentAccGroup.Rows[0][TzCOATreeViewFilter.AccAreaFID].IntValue;
                    siblingID = 0;
                }
                else
                {
                    // Otherwise any item with that code becomes the sibling, and its parent and
                    // area are taken over. If nothing matches, the defaults stay and siblingID
                    // remains -1.
                    dbm.Table = TzTable.COATreeView;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.ID
                        | TzCOATreeViewFilter.AccAreaFID | TzCOATreeViewFilter.Parent;
                    dbm.Criteria.Add(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, coaID);
                    dbm.Criteria.Add(TzCOATreeViewFilter.Code, TzSQLOperator.Equal, Scode);

                    dtbParentAccGroup = null;
                    error = dbm.dbSelect(out dtbParentAccGroup);
                    if (error != TzCommandError.AllOK)
                    {
                        return error;
                    }

                    if (dtbParentAccGroup.Rows.Count > 0)
                    {
                        siblingID = dtbParentAccGroup.Rows[0].ID;
                        parentID = dtbParentAccGroup.Rows[0][TzCOATreeViewFilter.Parent].IntValue;
                        accAreaID = dtbParentAccGroup.Rows[0][TzCOATreeViewFilter.AccAreaFID].IntValue;
                    }
                }
            }

            DataTable dtbIn = drIn.CreateTableSchema();
            DataTable dtbCoaTreeIn = drCoatvIn.CreateTableSchema();

            // Level holds row IDs here rather than a depth. The existing row fetched below gets
            // Level -2, the temporary ID of the new tree item, and is exported into the same
            // import table.
            if (siblingID >= 0)
            {
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.All;
                // siblingID 0 fetches the parent's child with Level 0; a positive siblingID
                // fetches that item itself.
                if (siblingID == 0)
                {
                    dbm.Criteria.Add(TzCOATreeViewFilter.Level, TzSQLOperator.Equal, 0);
                    dbm.Criteria.Add(TzCOATreeViewFilter.Parent, TzSQLOperator.Equal, parentID);
                    dbm.Criteria.Add(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, coaID);
                }
                else
                {
                    dbm.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, siblingID);
                }

                TzDataTable dtSibling = null;
                error = dbm.dbSelect(out dtSibling);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                if (dtSibling.Rows.Count > 0)
                {
                    var dr = dtSibling.Rows[0];

                    dr[TzCOATreeViewFilter.Level].Value = -2;
                    dr.ExportToDataRow(dtbCoaTreeIn);
                }
            }
            else
            {
                // Without a sibling, the children of parentID are ordered by CoaTreeBuilder.Sort.
                // The ID of the last child becomes siblingID and then the new item's Level. With
                // no children, siblingID stays -1.
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzCOATreeViewFilter.Parent, TzSQLOperator.Equal, parentID);
                dbm.Criteria.Add(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, coaID);
                TzDataTable dtChildren = null;
                error = dbm.dbSelect(out dtChildren);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                if (dtChildren.Rows.Count > 0)
                {
                    bool sorted;
                    dtChildren = CoaTreeBuilder.Sort(dtChildren, null, out sorted);
                    int maxRow1 = dtChildren.Rows.Count;
                    siblingID = dtChildren.Rows[maxRow1 - 1].ID;
                }
            }

            // The tree item takes temporary ID -2. Its type, chart, area, parent, Level, code and
            // title are set here, overwriting any input values for those fields.
            drCoatvIn.ID = -2;
            drCoatvIn[TzCOATreeViewFilter.Type].Value = (int)TzTreeItemType.Account;
            drCoatvIn[TzCOATreeViewFilter.FiscalYearFID].Value = coaID;
            drCoatvIn[TzCOATreeViewFilter.AccAreaFID].Value = accAreaID;
            drCoatvIn[TzCOATreeViewFilter.Parent].Value = parentID;
            drCoatvIn[TzCOATreeViewFilter.Level].Value = siblingID;
            drCoatvIn[TzCOATreeViewFilter.Code].Value = drIn[TzAccountFrnFilter.XCode].Value;
            drCoatvIn[TzCOATreeViewFilter.Title].Value = drIn[TzAccountFrnFilter.XTitle].Value;
            drCoatvIn.ExportToDataRow(dtbCoaTreeIn);

            drIn.ID = -2;
            // Links the account to the new tree item through the shared temporary ID before either
            // row has a real ID.
            drIn[TzAccountFilter.AccountFID].Value = drCoatvIn.ID;
            drIn[TzAccountFilter.AccTypeFID].Value = (int)accountType;
            drIn.ExportToDataRow(dtbIn);

            // prepare table for import
            using (DataSet importSet = new DataSet("Import"))
            {
                importSet.Tables.Add(dtbIn);
                importSet.Tables.Add(dtbCoaTreeIn);

                var dataManager = new TzDataManager(this, true);
                // Inserts both tables in one call; a failure returns before any read-back.
                error = dataManager.Import(TzImportKind.Insertion,
                    TzFilter.EmptyFilter | TzTable.COATreeView | TzTable.Account, importSet, false);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                // success
                var hashAccounts = (dataManager.GetManager(TzTable.Account) as TzAccountManager).hashIDs;
                var hashCoaTree = (dataManager.GetManager(TzTable.COATreeView) as TzCOATreeViewManager).hashIDs;

                // hashIDs maps each table's temporary ID -2 to the ID it received on insertion;
                // these IDs drive the read-back queries.
                var cAccountID = (int)hashAccounts[drIn.ID];
                var cCoaTreeID = (int)hashCoaTree[drCoatvIn.ID];

                dbm.Table = TzTable.Account;
                dbm.SelFlt = dbm.SelFlt.All;
                // Foreign fields are cleared, so the account is returned with its own columns
                // only.
                dbm.FrnFlt = dbm.FrnFlt.Empty;
                dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, cAccountID);

                DataTable dts = null;
                error = dbm.dbSelect(out dts);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.FrnFlt = dbm.FrnFlt.Empty;
                dbm.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, cCoaTreeID);

                DataTable dtNewTreeItem = null;
                error = dbm.dbSelect(out dtNewTreeItem);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                // The output holds the stored account first, then its tree item.
                AddOutTable(dts);
                AddOutTable(dtNewTreeItem);
            }

            return error;
        }
    }
}
