/*
 * Implements three TzNetClient commands on COATreeView nodes and their per-view state rows:
 * deleting a node together with what hangs under it, storing indent state for blocks, and storing
 * indent state for a default view. Each command reads its input from ds_in, runs a series of
 * queries and writes through TzDBManager instances, and returns the first TzCommandError other
 * than sysNoErr. The delete command gathers the affected node ids and account ids in memory first.
 * It then checks references, deletes dependent rows and re-links surviving nodes. Only after that
 * does it hand the input tables to TzRemover and publish the removed nodes via AddOutTable. The
 * state commands upsert COATreeViewState rows keyed by a tree node id and a state TSID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static JalraRex.SqlQueries.TransactionCommon;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        /// <summary>
        /// Deletes the COATreeView node named in ds_in, any nodes found under it and, when the
        /// node's sysChildrens flag is set, the accounts those nodes carry. It returns an error
        /// code at the first failing step. Work done before that step is not undone here.
        /// </summary>
        internal TzCommandError bllDeleteCOATreeView()
        {
            TzCommandError ret = TzCommandError.sysNoErr;
            // The target id comes from row 0 of the input COATreeView table. Convert.ToInt32
            // accepts any numeric column type there.
            int iCOATreeViewFID = Convert.ToInt32(ds_in.Tables["COATreeView"].Rows[0]["coaTreeViewID"]);

            // 1) Find items to delete
            TzDBManager dbManager = new TzDBManager(this, TzTable.sysCOATreeView);
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt | TzCOATreeViewFrnFilter.sysClientDVK | TzCOATreeViewFrnFilter.sysChildrens;
            // Both criteria together limit the lookup to the target id within the current
            // ClientID, so a node of another client is reported as not found.
            dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvId, TzSQLOperator.sysEQU, iCOATreeViewFID);
            dbManager.Criteria.Add(TzCOATreeViewFrnFilter.sysClientDVK, TzSQLOperator.sysEQU, ClientID);

            TzDataTable dtAccountTreeView = null;
            ret = dbManager.dbSelect(out dtAccountTreeView);
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }

            // Exactly one row is required. Zero rows, a null table or more rows all end with
            // topCOATreeViewItemNotFound before any privilege check or write.
            if (dtAccountTreeView == null || dtAccountTreeView.Rows.Count != 1)
            {
                return TzCommandError.topCOATreeViewItemNotFound;
            }

            TzDataRow drDataRow = new TzDataRow(dtAccountTreeView.Rows[0]);
            // bChildrens comes from the sysChildrens foreign field joined in the first select. It
            // decides whether the last-block check runs, whether the accounts are deleted and
            // whether TzRemover removes them.
            bool bChildrens = drDataRow[TzCOATreeViewFrnFilter.sysChildrens].BooleanValue;
            int iCOAViewFID = drDataRow[TzCOATreeViewFilter.cotrvCOAViewFID].IntValue;
            TzTreeItemType itemType = (TzTreeItemType)drDataRow[TzCOATreeViewFilter.cotrvItemTypeEID].IntValue;
            // Account nodes need delete rights on ACCOUNT, while Form, Report, Document,
            // Submission, Website and Block nodes need delete rights on COA_TREE_VIEW. Item types
            // not listed in the switch pass with no privilege check.
            switch (itemType)
            {
                case TzTreeItemType.Account:
                    if (!Access(TzAccessArea.ACCOUNT, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;

                case TzTreeItemType.Form:
                    if (!Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;

                case TzTreeItemType.Report:
                    if (!Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;

                case TzTreeItemType.Document:
                    if (!Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;

                case TzTreeItemType.Submission:
                    if (!Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;

                case TzTreeItemType.Website:
                    if (!Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;

                case TzTreeItemType.Block:
                    if (!Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.Delete))
                    {
                        return TzCommandError.sysNoPrivileges;
                    }
                    break;
            }

            // For a Block with sysChildrens set, the count covers Block nodes in the same COAView
            // and account area. A count of 1 means the target is the only one left, so the delete
            // is refused with topLastBlock.
            if (bChildrens && itemType == TzTreeItemType.Block)
            {
                dbManager.Table = TzTable.sysCOATreeView;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOATreeViewFilter.cotrvId;
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvCOAViewFID, TzSQLOperator.sysEQU, drDataRow[TzCOATreeViewFilter.cotrvCOAViewFID].IntValue);
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvAccAreaFID, TzSQLOperator.sysEQU, drDataRow[TzCOATreeViewFilter.cotrvAccAreaFID].IntValue);
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvItemTypeEID, TzSQLOperator.sysEQU, (int)itemType);

                int count = 0;
                ret = dbManager.dbCount(out count);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                if (count == 1)
                {
                    return TzCommandError.topLastBlock;
                }
            }

            // lstAccounts collects positive cotrvBlockAccountTSID values of Account nodes, and
            // lstBlocks collects ids of Block nodes. dictCOATreeView maps every collected node id
            // to its row for the re-link walk further down.
            List<int> lstAccounts = new List<int>();
            List<int> lstBlocks = new List<int>();
            Dictionary<int, TzDataRow> dictCOATreeView = new Dictionary<int, TzDataRow>();
            if (dtAccountTreeView.Rows.Count > 0)
            {
                // The bound Rows.Count is read again on every pass, and the Block case appends
                // that block's member rows to the same table, so members appended later are
                // visited too. For example, block 7 holding block 9 holding account row 12: row 7
                // adds row 9, row 9 adds row 12, and row 12 adds its account id.
                for (int i1 = 0; i1 <= dtAccountTreeView.Rows.Count - 1; i1++)
                {
                    TzDataRow row = dtAccountTreeView.Rows[i1];
                    int id = row.ID;
                    dictCOATreeView.Add(id, row);
                    TzTreeItemType itemType1 = (TzTreeItemType)(row[TzCOATreeViewFilter.cotrvItemTypeEID].IntValue);
                    switch (itemType1)
                    {
                        case TzTreeItemType.Account:
                            // Account nodes whose account id is 0 or negative are kept in the node
                            // set but contribute no account to delete.
                            if (row[TzCOATreeViewFilter.cotrvBlockAccountTSID].IntValue > 0)
                            {
                                lstAccounts.Add(row[TzCOATreeViewFilter.cotrvBlockAccountTSID].IntValue);
                            }

                            break;

                        case TzTreeItemType.Block:
                            lstBlocks.Add(id);
                            dbManager.Table = TzTable.sysCOATreeView;
                            // SelFlt is OR-ed onto the current filter so the member rows carry the
                            // id, block, parent, item type and account columns. The loop's switch
                            // and the later parent and block walk read these columns.
                            dbManager.SelFlt = dbManager.SelFlt | TzCOATreeViewFilter.cotrvId | TzCOATreeViewFilter.cotrvBlockCOAViewItemFID | TzCOATreeViewFilter.cotrvParentCOAViewItemFID | TzCOATreeViewFilter.cotrvItemTypeEID | TzCOATreeViewFilter.cotrvBlockAccountTSID;
                            dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvBlockCOAViewItemFID, TzSQLOperator.sysEQU, id);

                            TzDataTable dtParent = null;
                            ret = dbManager.dbSelect(out dtParent);
                            if (ret != TzCommandError.sysNoErr)
                            {
                                return ret;
                            }

                            foreach (TzDataRow rowParent in dtParent.Rows)
                            {
                                dtAccountTreeView.Rows.Add(rowParent);
                            }

                            break;
                    }
                }
            }

            // tableOutAccounts repeats lstAccounts as an "Account" table with an accountID column,
            // the form TzRemover is given in step 2.
            DataTable tableOutAccounts = new DataTable("Account");
            tableOutAccounts.Columns.Add("accountID", typeof(int));
            foreach (int iAccountFID in lstAccounts)
            {
                DataRow rowAccount = tableOutAccounts.NewRow();
                rowAccount["accountID"] = iAccountFID;
                tableOutAccounts.Rows.Add(rowAccount);
            }

            // The reference checks come before any account row is deleted. Postings, VAT rates or
            // bank accounts that use any collected account abort the whole command before
            // RemoveAccountStartingBalance or the deletes below run.
            if (lstAccounts.Count > 0 & bChildrens)
            {
                int count = 0;
                DataTable dt = null;
                bool PostingsFound = false;
                // dbIsAccountsUsedInPostings reports through PostingsFound. dt is passed only to
                // satisfy its signature and is not read afterwards.
                ret = Posting.dbIsAccountsUsedInPostings(this, ref dt, ref PostingsFound, lstAccounts, string.Empty);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
                if (PostingsFound)
                    return TzCommandError.topAccount_NotEmptyAndNotRemoved;
                dbManager.Table = TzTable.sysVATRate;
                dbManager.Criteria.Add(TzVATRateFilter.acvACCID, TzSQLOperator.sysIN, lstAccounts);

                ret = dbManager.dbCount(out count);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                if (count > 0)
                {
                    return TzCommandError.topVATRateNotEmptyAndNotRemoved;
                }

                dbManager.Table = TzTable.sysBankAccount;
                dbManager.Criteria.Add(TzBankAccountFilter.baccACCID, TzSQLOperator.sysIN, lstAccounts);

                ret = dbManager.dbCount(out count);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                if (count > 0)
                {
                    return TzCommandError.topBankAccount_NotEmptyAndNotRemoved;
                }

                // Starting balances are removed through TzResultManager before the account rows
                // themselves are deleted.
                ret = TzResultManager.RemoveAccountStartingBalance(this, lstAccounts);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                // A new manager is created for the account table. The deletes that follow reuse it
                // by switching Table, each with a criterion on the collected account ids.
                dbManager = new TzDBManager(this, TzTable.sysAccount);
                dbManager.Criteria.Add(TzAccountFilter.accAccountIDTSID, TzSQLOperator.sysIN, lstAccounts);
                ret = dbManager.dbDelete();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                dbManager.Table = TzTable.sysBalance;
                dbManager.Criteria.Add(TzBalanceFilter.bal0AccountTSID, TzSQLOperator.sysIN, lstAccounts);
                ret = dbManager.dbDelete();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                dbManager.Table = TzTable.sysBudgetPeriod;
                dbManager.Criteria.Add(TzBudgetPeriodFilter.bpAccountFID, TzSQLOperator.sysIN, lstAccounts);
                ret = dbManager.dbDelete();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                dbManager.Table = TzTable.sysCurrency;
                // Currency rows whose curAccountInBKBalanceFID points at a removed account get
                // that column updated. The value written is whatever the manager's DataRow holds,
                // since this method sets none. The next update does the same for
                // curAccountInBKResultFID.
                dbManager.UpdFlt = dbManager.UpdFlt | TzCurrencyFilter.curAccountInBKBalanceFID;
                dbManager.Criteria.Add(TzCurrencyFilter.curAccountInBKBalanceFID, TzSQLOperator.sysIN, lstAccounts);
                DataTable dtDummy = null;
                ret = dbManager.dbUpdate(out dtDummy);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                dbManager.Table = TzTable.sysCurrency;
                dbManager.UpdFlt = dbManager.UpdFlt | TzCurrencyFilter.curAccountInBKResultFID;
                dbManager.Criteria.Add(TzCurrencyFilter.curAccountInBKResultFID, TzSQLOperator.sysIN, lstAccounts);
                ret = dbManager.dbUpdate(out dtDummy);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            if (lstAccounts.Count > 0)
            {
                // Finds other nodes that show the same accounts. With sysChildrens set, this
                // search covers every COAView. Without it, the search is limited to the target's
                // own view.
                dbManager.Table = TzTable.sysCOATreeView;
                dbManager.SelFlt = dbManager.SelFlt | TzCOATreeViewFilter.cotrvId | TzCOATreeViewFilter.cotrvBlockCOAViewItemFID | TzCOATreeViewFilter.cotrvParentCOAViewItemFID;
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvBlockAccountTSID, TzSQLOperator.sysIN, lstAccounts);
                if (!bChildrens)
                {
                    dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvCOAViewFID, TzSQLOperator.sysEQU, iCOAViewFID);
                }
                TzDataTable dt = null;
                ret = dbManager.dbSelect(out dt);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                foreach (TzDataRow row in dt.Rows)
                {
                    int id = row.ID;
                    // Nodes already collected are skipped, so the dictionary stays unique. Rows
                    // added here are not walked for members, because the walk loop has already
                    // finished.
                    if (!dictCOATreeView.ContainsKey(id))
                    {
                        dictCOATreeView.Add(id, row);
                        dtAccountTreeView.Rows.Add(row);
                    }
                }
            }
            // The key list always holds at least the target id, since the target row was put into
            // the dictionary during the walk.
            List<int> lstDictKeys = new List<int>(dictCOATreeView.Count);
            lstDictKeys.AddRange(dictCOATreeView.Keys);
            DataTable tableResultTree = null;
            if (lstDictKeys.Count > 0)
            {
                dbManager.Table = TzTable.sysCOATreeView;
                // The result tree is read before anything is deleted, so it describes the removed
                // nodes. It is limited to the target's view and ordered by cotrvStatementCode,
                // with sysAccount joined. AddOutTable returns it at the end.
                dbManager.SelFlt = dbManager.SelFlt.All;
                dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzCOATreeViewFrnFilter.sysAccount;
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvId, TzSQLOperator.sysIN, lstDictKeys);
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvCOAViewFID, TzSQLOperator.sysEQU, iCOAViewFID);
                dbManager.Order.Add(TzCOATreeViewFilter.cotrvStatementCode);

                ret = dbManager.dbSelect(out tableResultTree);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            if (lstBlocks.Count > 0)
            {
                // View state rows exist for Block nodes, so only the collected block ids are used
                // to clear them.
                dbManager.Table = TzTable.sysCOATreeViewState;
                dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeId, TzSQLOperator.sysIN, lstBlocks);
                ret = dbManager.dbDelete();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            if (lstDictKeys.Count > 0)
            {
                dbManager.Table = TzTable.sysCounterDetail;
                // Counter detail rows are deleted when either their own tree view id or their
                // block id is among the removed nodes. The OR joins the two IN conditions.
                dbManager.Criteria.Add(TzCounterDetailFilter.coudeCOTrvFID, TzSQLOperator.sysIN, lstDictKeys);

                dbManager.Criteria.GroupOperator(TzSQLGroupOperator.sysOR);
                dbManager.Criteria.Add(TzCounterDetailFilter.coudeBlockCOAViewItemFID, TzSQLOperator.sysIN, lstDictKeys);
                ret = dbManager.dbDelete();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            if (lstDictKeys.Count > 0)
            {
                // The node rows themselves are deleted only after their state rows and counter
                // details are gone.
                dbManager.Table = TzTable.sysCOATreeView;
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvId, TzSQLOperator.sysIN, lstDictKeys);
                ret = dbManager.dbDelete();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            dbManager.Table = TzTable.sysCOATreeView;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOATreeViewFilter.cotrvId | TzCOATreeViewFilter.cotrvBlockCOAViewItemFID | TzCOATreeViewFilter.cotrvParentCOAViewItemFID;
            // Selects surviving nodes of this client whose parent or block pointed at a removed
            // node. BeginGroup and EndGroup keep the OR inside the group, so the client condition
            // applies to both branches.
            dbManager.Criteria.BeginGroup();
            dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvParentCOAViewItemFID, TzSQLOperator.sysIN, lstDictKeys);
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.sysOR);
            dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvBlockCOAViewItemFID, TzSQLOperator.sysIN, lstDictKeys);
            dbManager.Criteria.EndGroup();
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.sysAND);
            dbManager.Criteria.Add(TzCOATreeViewFrnFilter.sysClientDVK, TzSQLOperator.sysEQU, ClientID);
            TzDataTable dt1 = null;
            ret = dbManager.dbSelect(out dt1);
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }

            foreach (TzDataRow drCOATV in dt1.Rows)
            {
                int iParentFID = drCOATV[TzCOATreeViewFilter.cotrvParentCOAViewItemFID].IntValue;
                int iBlockFID = drCOATV[TzCOATreeViewFilter.cotrvBlockCOAViewItemFID].IntValue;
                // Each row is bound to the manager and UpdFlt starts empty. Only the parent or
                // block columns that actually change are added before the update.
                dbManager.DataRow = drCOATV;
                dbManager.UpdFlt = dbManager.UpdFlt.Empty;
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvId, TzSQLOperator.sysEQU, drCOATV.ID);
                if (iParentFID != 0 && dictCOATreeView.ContainsKey(iParentFID))
                {
                    bool bEND = false;
                    // The walk follows parent links through removed nodes until it reaches one not
                    // in the set. For example, C's parent B was removed, B's parent A was removed
                    // and A's parent P remains, so B becomes A, then P, and C is re-hung under P.
                    // A chain ending at 0 leaves C at top level.
                    while (dictCOATreeView.ContainsKey(iParentFID))
                    {
                        iParentFID = dictCOATreeView[iParentFID][TzCOATreeViewFilter.cotrvParentCOAViewItemFID].IntValue;
                        bEND = true;
                    }

                    if (!bEND)
                    {
                        iParentFID = 0;
                    }

                    dbManager.UpdFlt = dbManager.UpdFlt | TzCOATreeViewFilter.cotrvParentCOAViewItemFID;
                    drCOATV[TzCOATreeViewFilter.cotrvParentCOAViewItemFID].Value = iParentFID;
                }
                if (iBlockFID != 0 && dictCOATreeView.ContainsKey(iBlockFID))
                {
                    bool bEND = false;
                    // The same walk runs over cotrvBlockCOAViewItemFID, so a node whose block was
                    // removed moves to the nearest surviving enclosing block, or to 0.
                    while (dictCOATreeView.ContainsKey(iBlockFID))
                    {
                        iBlockFID = dictCOATreeView[iBlockFID][TzCOATreeViewFilter.cotrvBlockCOAViewItemFID].IntValue;
                        bEND = true;
                    }

                    if (!bEND)
                    {
                        iBlockFID = 0;
                    }

                    dbManager.UpdFlt = dbManager.UpdFlt | TzCOATreeViewFilter.cotrvBlockCOAViewItemFID;
                    drCOATV[TzCOATreeViewFilter.cotrvBlockCOAViewItemFID].Value = iBlockFID;
                }
                int iAffected = 0;
                // One update is issued per surviving row, keyed on that row's id, writing only the
                // columns flagged in UpdFlt.
                ret = dbManager.dbUpdate(out iAffected);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            // 2) Remove Accounts
            if (bChildrens && tableOutAccounts.Rows.Count > 0)
            {
                // With sysChildrens set and accounts collected, TzRemover removes those accounts
                // and writes its output into ds_out. Without the flag, the accounts stay in place.
                TzRemover remover = new TzRemover(tableOutAccounts);
                ret = remover.Remove(this, ds_out);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            // 3) Remove COATreeView
            TzRemover remover1 = new TzRemover(ds_in.Tables["COATreeView"]);
            // The input COATreeView table goes through TzRemover as well, writing to ds_out after
            // the direct database deletes above.
            ret = remover1.Remove(this, ds_out);
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }

            // The pre-delete snapshot of removed nodes in the target's view is added to the output
            // tables.
            AddOutTable(tableResultTree, null, true);

            return ret;
        }

        /// <summary>
        /// Stores indent state for Block nodes from the input COATreeViewState table, inserting or
        /// updating one state row per node id and state TSID. When a COAView row is supplied, it
        /// returns that view's states.
        /// </summary>
        internal TzCommandError bllStateCOATreeView()
        {
            // Validates the input state table for the tree id, indent and state TSID fields before
            // any row is read.
            TzCommandError ret = TzDataManager.CheckInputValues(TZ_CI, TzTable.sysCOATreeViewState, -1, new TzFilter(typeof(TzCOATreeViewFilter)).Empty | TzCOATreeViewStateFilter.cosCOATreeId | TzCOATreeViewStateFilter.cosIndent | TzCOATreeViewStateFilter.cosCOATreeViewStateTSID);
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }

            TzDataTable tableCOATreeViewState = new TzDataTable(ds_in.Tables["COATreeViewState"]);
            // An empty state table ends with success and adds no output, even when COAView is
            // present.
            if (tableCOATreeViewState.Rows.Count == 0)
            {
                return TzCommandError.sysNoErr;
            }

            // 1) Set the sqlHelper.cnForThread if optional Client table exists 
            Guid guid = ClientGUID;
            DataTable tableClient = ds_in.Tables["Client"];
            if (tableClient != null && tableClient.Rows.Count != 0)
            {
                // An optional Client row overrides the client GUID. Without it, the current
                // ClientGUID is kept and no reconnection happens.
                guid = (Guid)tableClient.Rows[0]["GUID"];
            }

            if (guid != ClientGUID)
            {
                // For a different client, the GUID must be in the client cache. Its connection
                // string is used to reinitialise sqlHelper so the queries below run against that
                // client. An unknown GUID returns sysStateCOATreeViewNotDone.
                TzDataRow drClient = sqlHelper.ClientCache.FindClient(guid);
                if (drClient == null)
                {
                    return TzCommandError.sysStateCOATreeViewNotDone;
                }

                string constr = drClient[TzClientFrnFilter.cliDBConString].StringTrimValue;
                ret = sqlHelper.InitSQL(null, constr, true, null, false, false, true, null, true, false, null, false, null);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }

            // 2) Check COAView
            int iCOAViewID = -1;
            DataTable tableCOAView = ds_in.Tables["COAView"];
            // -1 marks "not given". The COAView and AccountArea tables count only when they hold
            // exactly one row.
            if (tableCOAView != null && tableCOAView.Rows.Count == 1)
            {
                iCOAViewID = (int)tableCOAView.Rows[0]["coaViewID"];
            }

            // 3) Check AccountArea
            int iLocalAccAreaID = -1;
            DataTable tableAccArea = ds_in.Tables["AccountArea"];
            if (tableAccArea != null && tableAccArea.Rows.Count == 1)
            {
                iLocalAccAreaID = (int)tableAccArea.Rows[0]["accAreaID"];
            }

            // 4) Group rows by COATreeViewForStateID
            Dictionary<int, List<TzDataRow>> dictRows = new Dictionary<int, List<TzDataRow>>();
            // Input rows are grouped by their state TSID so each group can be checked and written
            // with one select and one lookup of existing states.
            foreach (TzDataRow row in tableCOATreeViewState.Rows)
            {
                int id = row[TzCOATreeViewStateFilter.cosCOATreeViewStateTSID].IntValue;
                List<TzDataRow> lstRows = null;
                if (dictRows.ContainsKey(id))
                {
                    lstRows = dictRows[id];
                }
                else
                {
                    lstRows = new List<TzDataRow>();
                    dictRows.Add(id, lstRows);
                }

                lstRows.Add(row);
            }

            // A single manager is reused for every group. Table, SelFlt, Criteria and DataRow are
            // set again before each call.
            TzDBManager dbManager = new TzDBManager(this, false, null);
            foreach (int iCOATreeViewForStateID in dictRows.Keys)
            {
                List<TzDataRow> lstRows = dictRows[iCOATreeViewForStateID];
                Dictionary<int, TzDataRow> dictRowsForState = new Dictionary<int, TzDataRow>();
                List<int> lstIDs = new List<int>();
                // Within a group, duplicate tree ids keep the last input row. lstIDs keeps each id
                // once, in first-seen order. For example, rows (10, indent 1), (11, indent 2),
                // (10, indent 3) give lstIDs [10, 11] and indent 3 for 10.
                lstRows.ForEach((TzDataRow x) =>
                {
                    int iCOATreeViewFID = x[TzCOATreeViewStateFilter.cosCOATreeId].IntValue;
                    if (dictRowsForState.ContainsKey(iCOATreeViewFID))
                    {
                        dictRowsForState[iCOATreeViewFID] = x;
                    }
                    else
                    {
                        lstIDs.Add(iCOATreeViewFID);
                        dictRowsForState.Add(iCOATreeViewFID, x);
                    }
                });

                dbManager.Table = TzTable.sysCOATreeView;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOATreeViewFilter.cotrvId;
                // The ids must all be existing Block nodes. If any id is missing or not a Block,
                // fewer rows come back than lstIDs holds, and the command returns
                // sysStateCOATreeViewNotDone.
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvId, TzSQLOperator.sysIN, lstIDs);
                dbManager.Criteria.Add(TzCOATreeViewFilter.cotrvItemTypeEID, TzSQLOperator.sysEQU, (int)TzTreeItemType.Block);

                DataTable tableCOATV = null;
                ret = dbManager.dbSelect(out tableCOATV);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                if (tableCOATV.Rows.Count != lstIDs.Count)
                {
                    return TzCommandError.sysStateCOATreeViewNotDone;
                }

                dbManager.Table = TzTable.sysCOATreeViewState;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOATreeViewStateFilter.cosCOATreeViewStateFID | TzCOATreeViewStateFilter.cosCOATreeId | TzCOATreeViewStateFilter.cosIndent;
                // Loads the state rows that already exist for this TSID and these tree ids, so
                // they can be updated instead of inserted.
                dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeViewStateTSID, TzSQLOperator.sysEQU, iCOATreeViewForStateID);
                dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeId, TzSQLOperator.sysIN, lstIDs);
                TzDataTable dtUpdate = null;
                ret = dbManager.dbSelect(out dtUpdate);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                foreach (TzDataRow row in dtUpdate.Rows)
                {
                    // Each existing state gets the input indent and is dropped from lstIDs and the
                    // dictionary. In the example above, if 10 already has a state row, it is
                    // updated to indent 3 and only 11 is left.
                    int COATreeID = row[TzCOATreeViewStateFilter.cosCOATreeId].IntValue;
                    TzDataRow drFind = dictRowsForState[COATreeID];
                    lstIDs.Remove(COATreeID);
                    dictRowsForState.Remove(COATreeID);

                    dbManager.Table = TzTable.sysCOATreeViewState;
                    dbManager.DataRow[TzCOATreeViewStateFilter.cosIndent].Value = drFind[TzCOATreeViewStateFilter.cosIndent].Value;
                    dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzCOATreeViewStateFilter.cosIndent;
                    dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeViewStateFID, TzSQLOperator.sysEQU, row.ID);
                    ret = dbManager.dbUpdate();
                    if (ret != TzCommandError.sysNoErr)
                    {
                        return ret;
                    }
                }

                // Tree ids still in lstIDs have no state row for this TSID. A new row is inserted
                // with the tree id, the TSID and the input indent.
                foreach (int COATreeID in lstIDs)
                {
                    TzDataRow drFind = dictRowsForState[COATreeID];
                    dbManager.Table = TzTable.sysCOATreeViewState;
                    dbManager.DataRow[TzCOATreeViewStateFilter.cosCOATreeId].Value = COATreeID;
                    dbManager.DataRow[TzCOATreeViewStateFilter.cosCOATreeViewStateTSID].Value = iCOATreeViewForStateID;
                    dbManager.DataRow[TzCOATreeViewStateFilter.cosIndent].Value = drFind[TzCOATreeViewStateFilter.cosIndent].Value;
                    ret = dbManager.dbInsert();
                    if (ret != TzCommandError.sysNoErr)
                    {
                        return ret;
                    }
                }
            }

            // 5) Select CoaView COATree and remove unused COATrees
            if (iCOAViewID != -1)
            {
                // The state TSID is compared to the COAView id, so states are read back per view,
                // limited to the current ClientID. The account-area filter is added only when one
                // was given.
                dbManager.Table = TzTable.sysCOATreeViewState;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOATreeViewStateFilter.cosCOATreeViewStateFID | TzCOATreeViewStateFilter.cosCOATreeId | TzCOATreeViewStateFilter.cosIndent;
                dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzCOATreeViewStateFrnFilter.cosStatementCode | TzCOATreeViewStateFrnFilter.cosCOATreeView;
                dbManager.Criteria.Add(TzCOATreeViewStateFrnFilter.cosClientDVK, TzSQLOperator.sysEQU, ClientID);
                dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeViewStateTSID, TzSQLOperator.sysEQU, iCOAViewID);
                if (iLocalAccAreaID != -1)
                {
                    dbManager.Criteria.Add(TzCOATreeViewStateFrnFilter.cosAccArea, TzSQLOperator.sysEQU, iLocalAccAreaID);
                }
                // Rows come back ordered by the joined statement code, with the tree view data
                // joined in.
                dbManager.Order.Add(TzCOATreeViewStateFrnFilter.cosStatementCode);

                TzDataTable ds = null;
                ret = dbManager.dbSelect(out ds);
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }

                // The selected states for the view become the command's output table.
                AddOutTable(ds);
            }
            return ret;
        }

        /// <summary>
        /// Saves the indent state of one tree node under the default view found for the input's
        /// view TSID. It works on the TZ_CI argument's input and connection, not on this
        /// instance's. Existing state rows are updated and missing ones inserted.
        /// </summary>
        internal TzCommandError SaveDefaultCOATreeViewState(TzNetClient TZ_CI)
        {
            // CheckOnInputValues validates the COATreeViewState input table against the listed
            // column names and types before row 0 is read.
            TzCommandError ret = TZ_CI.CheckOnInputValues(TZ_CI.ds_in, "COATreeViewState", 1, "coaTreeViewFID", "System.Int32", "coaFID", "System.Int32", "state", "System.Boolean");
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }
            TzDataRow drInputValues = new TzDataRow(TZ_CI.GetDataTableIn(TzTable.sysCOATreeViewState).Rows[0]);
            TzDBManager dbManager = new TzDBManager(TZ_CI, false, null);
            dbManager.Table = TzTable.sysCOAView;
            // Only the first COAView row with a matching coaViewTSID is used, taken in
            // coaDescription order, so when several match the one with the lowest description
            // wins.
            dbManager.TopValue = 1;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOAViewFilter.coaSingleCOAViewTSID;
            dbManager.Criteria.Add(TzCOAViewFilter.coaViewTSID, TzSQLOperator.sysEQU, drInputValues[TzCOATreeViewStateFrnFilter.cosCOAViewTSID].IntValue);
            dbManager.Order.Add(TzCOAViewFilter.coaDescription);
            TzDataTable dt = null;
            ret = dbManager.dbSelect(out dt);
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }

            // No matching view means there is no default to attach the state to, and the command
            // returns topCOATreeViewNoneDefaults.
            if (dt.Rows.Count == 0)
            {
                return TzCommandError.topCOATreeViewNoneDefaults;
            }

            dbManager.Table = TzTable.sysCOATreeViewState;
            // The indent is placed on the manager's DataRow before the lookup. Both branches below
            // set it again before writing.
            dbManager.DataRow[TzCOATreeViewStateFilter.cosIndent].Value = drInputValues[TzCOATreeViewStateFilter.cosIndent].Value;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOATreeViewStateFilter.cosCOATreeViewStateFID;
            dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeId, TzSQLOperator.sysEQU, drInputValues[TzCOATreeViewStateFilter.cosCOATreeId].IntValue);
            // The found view row's ID serves as the state TSID, so the state row is keyed by tree
            // node and default view.
            dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeViewStateTSID, TzSQLOperator.sysEQU, dt.Rows[0].ID);
            TzDataTable dt1 = null;
            ret = dbManager.dbSelect(out dt1);
            if (ret != TzCommandError.sysNoErr)
            {
                return ret;
            }

            // No state row yet for this node and view means a new row is inserted with the TSID,
            // tree id and indent. Otherwise the indent of the first row found is updated.
            if (dt1.Rows.Count == 0)
            {
                dbManager.Table = TzTable.sysCOATreeViewState;
                dbManager.DataRow[TzCOATreeViewStateFilter.cosIndent].Value = drInputValues[TzCOATreeViewStateFilter.cosIndent].Value;
                dbManager.DataRow[TzCOATreeViewStateFilter.cosCOATreeViewStateTSID].Value = dt.Rows[0].ID;
                dbManager.DataRow[TzCOATreeViewStateFilter.cosCOATreeId].Value = drInputValues[TzCOATreeViewStateFilter.cosCOATreeId].Value;
                ret = dbManager.dbInsert();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }
            else
            {
                dbManager.Table = TzTable.sysCOATreeViewState;
                dbManager.DataRow[TzCOATreeViewStateFilter.cosIndent].Value = drInputValues[TzCOATreeViewStateFilter.cosIndent].Value;
                dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzCOATreeViewStateFilter.cosIndent;
                // The update is keyed on that first state row's id, and UpdFlt limits it to the
                // indent column.
                dbManager.Criteria.Add(TzCOATreeViewStateFilter.cosCOATreeViewStateFID, TzSQLOperator.sysEQU, dt1.Rows[0].ID);
                ret = dbManager.dbUpdate();
                if (ret != TzCommandError.sysNoErr)
                {
                    return ret;
                }
            }
            return TzCommandError.sysNoErr;
        }

    }
}
