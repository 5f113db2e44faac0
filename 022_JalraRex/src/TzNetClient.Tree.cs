using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using OBBENIX_Common;
using OBBENIX_LIB;
using Obbenix.BclCompatibility;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient : INetClient
    {
        #region FRTree

        /// <summary>        
        /// used to create or update the FRTree  table,
        /// after that the FRTree table is fixed and return the result
        /// </summary>        
        /// <returns>
        /// bllInvalidArgumentValues - if unsure the Table that contain  the row that need to retrieve not dtFRTree
        /// or the Table does not contain row
        /// ds_out - and here we return the ds_out that contains outtable that is dt_FRTree, that contain one row that we insert or update.
        /// </returns>
        internal TzCommandError bllSaveFRTree()
        {
            // Exactly one FRTree row is required, carrying every field except ClientID.
            TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.FRTree, 1, new TzFilter(typeof(TzFRTreeFilter)).All ^ TzFRTreeFilter.ClientID);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            TzDataRow row = new TzDataRow(GetDataTableIn(TzTable.FRTree).Rows[0]);

            TzDataTable dtOut = null;

            TzDBManager dbMgr = new TzDBManager(this);
            // ClientID is not required in the input because it is always set here from this
            // instance's ClientID.
            row[TzFRTreeFilter.ClientID].Value = ClientID;
            dbMgr.DataRow = row;

            dbMgr.SelFlt = dbMgr.SelFlt.All;
            // ID -1 marks a new tree to insert. Otherwise the row with that cID is updated, and
            // cID itself is kept out of the written fields.
            if (row.ID != -1)
            {
                dbMgr.UpdFlt = dbMgr.UpdFlt.All ^ TzFRTreeFilter.cID;
                dbMgr.Criteria.Add(TzFRTreeFilter.cID, TzSQLOperator.Equal, row.ID);
                error = dbMgr.dbUpdate(out dtOut);
                if (error != TzCommandError.noError)
                {
                    return error;
                }
            }
            else
            {
                error = dbMgr.dbInsert(out dtOut);
               if (error != TzCommandError.noError)
                {
                    return error;
                }
            }

            TzDataTable allFRTree = null;
            dbMgr.Table = TzTable.FRTree;
            dbMgr.SelFlt = dbMgr.SelFlt.Empty | TzFRTreeFilter.cID | TzFRTreeFilter.OrderNumber;
            dbMgr.Criteria.Add(TzFRTreeFilter.ClientID, TzSQLOperator.Equal, ClientID);
            dbMgr.Criteria.Add(TzFRTreeFilter.TreeType, TzSQLOperator.Equal, row[TzFRTreeFilter.TreeType].Value);
            // Only trees of the same client and type share one ordering, and the saved row itself
            // is left out.
            dbMgr.Criteria.Add(TzFRTreeFilter.cID, TzSQLOperator.Different, row.ID);

            dbMgr.Order.Add(TzFRTreeFilter.OrderNumber);
            error = dbMgr.dbSelect(out allFRTree);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            if (row[TzFRTreeFilter.OrderNumber].IntValue < 0)
            {
                row[TzFRTreeFilter.OrderNumber].Value = 0;
            }
            // OrderNumber is clamped to 0..count of other trees so the Insert index is valid.
            // Example: with 3 other trees a requested 7 becomes 3, so the tree goes last, and -2
            // becomes 0.
            if (row[TzFRTreeFilter.OrderNumber].IntValue > allFRTree.Rows.Count)
            {
                row[TzFRTreeFilter.OrderNumber].Value = allFRTree.Rows.Count;
            }
            // The saved row is placed in the list at its clamped position so the loop can number
            // the whole list 0..n. Example: others stored at 0,1,2 with the row saved at 1 leave
            // the others at 0,2,3.
            allFRTree.Rows.Insert(row[TzFRTreeFilter.OrderNumber].IntValue, row);

            for (int i = 0; i < allFRTree.Rows.Count; i++)
            {
                // Only rows whose stored position differs from their index are written.
                if (allFRTree.Rows[i][TzFRTreeFilter.OrderNumber].IntValue != i)
                {
                    dbMgr.Table = TzTable.FRTree;
                    dbMgr.UpdFlt = dbMgr.UpdFlt.Empty | TzFRTreeFilter.OrderNumber;
                    dbMgr.DataRow[TzFRTreeFilter.OrderNumber].Value = i;
                    dbMgr.Criteria.Add(TzFRTreeFilter.cID, TzSQLOperator.Equal, allFRTree.Rows[i].ID);
                    error = dbMgr.dbUpdate();
                    if (error != TzCommandError.noError)
                    {
                        return error;
                    }
                }
            }

            // The output holds only the inserted or updated row, not the renumbered list.
            AddOutTable(dtOut);

            return TzCommandError.noError;
        }

        /// <summary>        
        /// It seek for FRTree by ID from Tzining then delete it
        /// also it fixed FRTree Table
        /// </summary>        
        /// <returns>
        /// bllInvalidArgumentValues- if the input parameter it not valid
        /// noError - if the Command run successfully          
        /// </returns>
        internal TzCommandError bllDeleteFRTree()
        {
            // Only cID is required.
            TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.FRTree, 1, new TzFilter(typeof(TzFRTreeFilter)).Empty | TzFRTreeFilter.cID);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            TzRemover row = new TzRemover(GetDataTableIn(TzTable.FRTree));

            error = row.Remove(this, ds_out);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // Removing a tree leaves a gap in its type's ordering. Both types are renumbered
            // because the input holds only cID, not the type.
            error = FixFRTree();
            if (error != TzCommandError.noError)
            {
                return error;
            }

            return TzCommandError.noError;
        }

        /// <summary>        
        /// It seek for dtTree by ID from Tzining that contain ID of Tree
        /// then we retrieve all the informations from the Table , also 
        ///  calculate the balance if it is possible, and we return the result in the out table ds_out as a 
        /// dtFRTreeView.
        /// </summary>        
        /// <returns>
        /// bllInvalidArgumentValues- if the input parameter it not valid
        /// ds_out - here the result , whit table that contain the informations
        /// </returns>
        internal TzCommandError bllGetFRTreeView()
        {
            // FID, the cID of the tree, is the only required field.
            TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.FRTreeView, 1, new TzFilter(typeof(TzFRTreeViewFilter)).Empty | TzFRTreeViewFilter.FID);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            TzDataRow row = new TzDataRow(GetDataTableIn(TzTable.FRTreeView).Rows[0]);

            TzDBManager dbMgr = new TzDBManager(this);
            dbMgr.Table = TzTable.FRTree;
            dbMgr.SelFlt = dbMgr.SelFlt.Empty | TzFRTreeFilter.TreeType;
            dbMgr.Criteria.Add(TzFRTreeFilter.cID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            TzDataTable dt_FRTree;
            error = dbMgr.dbSelect(out dt_FRTree);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // A missing tree gives NoResults before any item or balance is read.
            if (dt_FRTree.Rows.Count == 0)
            {
                return TzCommandError.NoResults;
            }

            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.FrnFlt = dbMgr.FrnFlt.All;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            TzDataTable dtFRTreeVie;
            error = dbMgr.dbSelect(out dtFRTreeVie);
            if (error != TzCommandError.noError)
            {
                return error;
            }


            //Get balances
            DataTable accblnc;
            DateTime endDate = System.DateTime.Now;
            DateTime startDate = System.DateTime.Now;
            // Both dates start at now and GetDates may replace them. A failure ends the request
            // before balances are read.
            error = GetDates(ref startDate, ref endDate);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            error = GetMonthlyAccountBalances(TZ_CI.ClientID, startDate, endDate, false, out accblnc);
            if (error != TzCommandError.noError)
            {
                return error;
            }


            // Asset trees use the formula-item view and every other tree type uses the group-item
            // view. Failing to get the view manager aborts before any output table is added.
            TzDataViewEnum dataViewEnum = TzDataViewEnum.FCRGroupItemNoDetailedAnalysis;
            if (dt_FRTree.Rows[0][TzFRTreeFilter.TreeType].IntValue == (int)TzFRTreeType.Asset)
            {
                dataViewEnum = TzDataViewEnum.FCRFormulaItemNoDetailedAnalysis;
            }

            TzDBDataViewManager dbDataViewManag = null;
            error = TzDBDataViewManager.GetInstance(this, dataViewEnum, ref dbDataViewManag);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // Balances go out first, then the tree items.
            AddOutTable(accblnc, null, true);
            AddOutTable(dtFRTreeVie);

            return TzCommandError.noError;
        }
        /// <summary>        
        /// It seek for dtFRTreeView by PKey from Tzining that contain PKey and  then we retrieve the FID of the FRTreeView,
        ///  after that we retrieve the  relevant tables from the DB FRFormulaItem and FRGroupItem.
        /// </summary>        
        /// <returns>        
        /// if the retrieve of FRTreeView successfully
        /// ds_out - here the result , whit table that contain the informations
        /// bllInvalidArgumentValues - Check if the input parameter it not valid
        /// NoResults - The retrieve in the table with the given informations not successfully
        /// noError - if the Command run successfully      
        /// </returns>
        internal TzCommandError bllGetFRFormula()
        {
            // The item's cID is the only required field.
            TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.FRTreeView, 1, new TzFilter(typeof(TzFRTreeViewFilter)).Empty | TzFRTreeViewFilter.cID);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            TzDataRow row = new TzDataRow(GetDataTableIn(TzTable.FRTreeView).Rows[0]);
            //retrieving all information in FRTreeView with key PKey from the database
            TzDataTable dt_FRTreeView = null;
            TzDBManager dbMgr = new TzDBManager(this);
            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.FrnFlt = dbMgr.FrnFlt.All;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.cID, TzSQLOperator.Equal, row.PKey.IntValue);
            error = dbMgr.dbSelect(out dt_FRTreeView);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // NoResults when the item does not exist.
            if (dt_FRTreeView.Rows.Count == 0)
            {
                return TzCommandError.NoResults;
            }

            //retriveing all information releveant fromthe FRFormulaItem
            dbMgr.Table = TzTable.FRFormulaItem;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.Criteria.Add(TzFRFormulaItemFilter.TreeItemID, TzSQLOperator.Equal, row.PKey.IntValue);
            DataTable dt_FRFormulaItem;
            error = dbMgr.dbSelect(out dt_FRFormulaItem);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            //retriveing all information releveant fromthe FRGroupItem
            dbMgr.Table = TzTable.FRGroupItem;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.Criteria.Add(TzFRGroupItemFilter.TreeItemID, TzSQLOperator.Equal, row.PKey.IntValue);
            DataTable dt_FRGroupItem;
            error = dbMgr.dbSelect(out dt_FRGroupItem);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            string err_mgs = null;
            // Amounts are computed only for a group item (IsFormula 0); a formula item is returned
            // as read.
            if (dt_FRTreeView.Rows[0][TzFRTreeViewFilter.IsFormula].IntValue == 0)
            {
                //retriving all teh informations of FRTreeView with FID
                TzDataTable dt_FRTreeView_FRGroup;
                dbMgr.Table = TzTable.FRTreeView;
                dbMgr.SelFlt = dbMgr.SelFlt.All;
                dbMgr.FrnFlt = dbMgr.FrnFlt.All;
                dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, dt_FRTreeView.Rows[0][TzFRTreeViewFilter.FID].IntValue);
                error = dbMgr.dbSelect(out dt_FRTreeView_FRGroup);
                if (error != TzCommandError.noError)
                {
                    return error;
                }

                TzDBTree dbTree = new TzDBTree(new TzFRTreeViewDataRow());
                dbTree.Load(dt_FRTreeView_FRGroup);

                List<int> subIDList = dbTree.GetSubIDList(dt_FRTreeView.Rows[0].ID);
                DateTime endDate = System.DateTime.Now;
                DateTime startDate = System.DateTime.Now;
                error = GetDates(ref startDate, ref endDate);
                if (error != TzCommandError.noError)
                {
                    return error;
                }
                error = GetMonthlyAccountBalances(TZ_CI.ClientID, startDate, endDate, false, out var accblnc);
                if (error != TzCommandError.noError)
                {
                    return error;
                }
                var scriptManagerPolish = new TzScriptManagerPolish();

                // Formulas are evaluated against the monthly balances of TZ_CI.ClientID.
                scriptManagerPolish.MethodsProvider = new MethodsProvider_FCR(accblnc);

                foreach (TzDataRow row_data in dt_FRTreeView_FRGroup.Rows)
                {
                    // Only formula items among the IDs GetSubIDList returns for this item are
                    // evaluated; the others keep their stored amount.
                    if (row_data[TzFRTreeViewFilter.IsFormula].IntValue == 1 && subIDList.Contains((int)row_data.ID))
                    {
                        var res = scriptManagerPolish.Execute(row_data[TzFRTreeViewFrnFilter.Formula].StringTrimValue, ref err_mgs);
                        // The amount is written only when the error message comes back as
                        // String.Empty. A null result is stored as 0.
                        if (err_mgs == String.Empty)
                            row_data[TzFRTreeViewFrnFilter.Amount].Value = res == null ? 0M : Convert.ToDecimal(res);
                    }
                }

                // The tree is loaded again after the formula amounts are written, so the node read
                // below carries them.
                var dbTree1 = new TzDBTree(new TzFRTreeViewDataRow());
                dbTree1.Load(dt_FRTreeView_FRGroup);
                TzDBTreeNode node = dbTree1.FindNode(dt_FRTreeView.Rows[0].ID, dbTree1.Nodes);

                // If the item is not found in the reloaded tree, its amount and direction stay as
                // selected.
                if (node != null)
                {
                    dt_FRTreeView.Rows[0][TzFRTreeViewFrnFilter.Amount].Value = node.DataRow[TzFRTreeViewFrnFilter.Amount].Value;
                    dt_FRTreeView.Rows[0][TzFRTreeViewFrnFilter.Direction].Value = node.DataRow[TzFRTreeViewFrnFilter.Direction].Value;
                }
            }
            AddOutTable(dt_FRTreeView);
            AddOutTable(dt_FRFormulaItem, null, true);
            AddOutTable(dt_FRGroupItem, null, true);

            return TzCommandError.noError;
        }

        /// <summary>        
        /// It seek for dtFRTreeView by ID from Tzining that contain all the informations of the treeView that need to be ad or update into  FRTreeView
        ///  in the DB , if PKey is -1 , we add
        ///  else we update it. Then we retrieve  the Table dtFRTreeView by se FID that the one get from the Tzining, after that fix it using DBTree method 
        /// FixedLoaded, we compare the new dt_FRTreeView and retrieve  with these that we get from the Tzining in order to insert the new row or
        ///  update
        /// if is Formula we add or update new one in the Table dt_FRFormulaItem depending if eis a new mew row or not.
        /// then if is Fomrula is equal 0 we just update the new row in dt_FRTreeView  and we also update the table dt_FRGroup and update one by 
        /// by row depending if exist all ready whit the one in dt_FRTreeView .
        /// finally we retrieve the dt_FRTreeView.
        /// </summary>        
        /// <returns>
        /// illInvalidArgumentValues - if the input parameter it not valid
        /// ds_out - here the result , whit table that contain the informations depending if is successfully
        /// or nt
        /// </returns>
        internal TzCommandError bllSaveFRTreeViewItem()
        {
            TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.FRTreeView, 1, new TzFilter(typeof(TzFRTreeViewFilter)).All);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            TzDataRow row = new TzDataRow(GetDataTableIn(TzTable.FRTreeView).Rows[0]);

            // FID -1 means the item has no stored tree, so it is rejected before any write.
            if (row[TzFRTreeViewFilter.FID].IntValue == -1)
            {
                return TzCommandError.FRTreeViewItemWrongFID;
            }

            TzDBManager dbMgr = new TzDBManager(this);
            TzDBTree dbTree = new TzDBTree(new TzFRTreeViewDataRow());

            TzDataTable allItems;
            //Verify if node with Tittle (P1071;p_ptSChar) already exists
            int count;
            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.cID, TzSQLOperator.Different, row.ID);
            // Titles are trimmed and must be unique within one tree. The item's own row is left
            // out, so re-saving it with the same title passes.
            dbMgr.Criteria.Add(TzFRTreeViewFilter.Title, TzSQLOperator.Equal, row[TzFRTreeViewFilter.Title].StringTrimValue);
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            error = dbMgr.dbCount(out count);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            if (count != 0)
            {
                return TzCommandError.DuplicateTreeViewItemTitle;
            }

            //Get all items, Fix them, add the new one, Insert or Update just one of them in the DB
            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            // The stored copy of this item is left out and the incoming row is added in its place,
            // so the tree is rebuilt with the new values.
            dbMgr.Criteria.Add(TzFRTreeViewFilter.cID, TzSQLOperator.Different, row.PKey.IntValue);
            error = dbMgr.dbSelect(out allItems);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            allItems.Rows.Add(row);
            allItems = dbTree.BuildFixed(allItems);

            //you need this code so that we can update the row ID of the TV and the respective formula
            int treeItemID = row.PKey.IntValue;
            error = FixFRTreeView(allItems, row[TzFRTreeViewFilter.FID].IntValue, ref treeItemID);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            //updating or inserting in FRFormulaItem
            TzDataRow dtFRFormulaItem = null;
            // Formula input is optional. Without it the stored formula row is reused, and without
            // that a blank row is created.
            if (TzDataManager.CheckOptionalInputValues(this, TzTable.FRFormulaItem, 1, new TzFilter(typeof(TzFRFormulaItemFilter)).All ^ TzFRFormulaItemFilter.TreeItemID) == TzCommandError.noError)
            {
                dtFRFormulaItem = new TzDataRow(GetDataTableIn(TzTable.FRFormulaItem).Rows[0]);
            }

            dbMgr.Table = TzTable.FRFormulaItem;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.Criteria.Add(TzFRFormulaItemFilter.TreeItemID, TzSQLOperator.Equal, treeItemID);
            DataTable dt_FRFormulaItem;
            error = dbMgr.dbSelect(out dt_FRFormulaItem);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            if (dt_FRFormulaItem.Rows.Count > 0 && dtFRFormulaItem == null)
            {
                dtFRFormulaItem = new TzDataRow(dt_FRFormulaItem.Rows[0]);
            }
            if (dtFRFormulaItem == null)
            {
                dtFRFormulaItem = new TzDataRow(TzTable.FRFormulaItem);
            }

            // TreeItemID always comes from the saved item, never from the input.
            dtFRFormulaItem[TzFRFormulaItemFilter.TreeItemID].Value = treeItemID;

            dbMgr.Table = TzTable.FRFormulaItem;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.DataRow = dtFRFormulaItem;

            // An update happens for any item that already has a formula row; every
            // other case inserts a new FRFormulaItem row.
            if (dt_FRFormulaItem.Rows.Count > 0)
            {
                dbMgr.UpdFlt = dbMgr.UpdFlt.All ^ TzFRFormulaItemFilter.cID;
                dbMgr.Criteria.Add(TzFRFormulaItemFilter.TreeItemID, TzSQLOperator.Equal, treeItemID);
                error = dbMgr.dbUpdate(out dt_FRFormulaItem);
                if (error != TzCommandError.noError)
                {
                    return error;
                }
            }
            else
            {
                error = dbMgr.dbInsert(out dt_FRFormulaItem);
                if (error != TzCommandError.noError)
                {
                    return error;
                }
            }


            //updating or inserting in FRGroupItem
            if (row[TzFRTreeViewFilter.IsFormula].IntValue == 0)
            {
                TzDataRow dtFRGroupItem = new TzDataRow(TzTable.FRGroupItem);
                // Group input is optional and excludes TreeItemID and cID. Without it a blank
                // group row is written.
                if (TzDataManager.CheckOptionalInputValues(this, TzTable.FRGroupItem, 1, new TzFilter(typeof(TzFRGroupItemFilter)).All ^ TzFRGroupItemFilter.TreeItemID ^ TzFRGroupItemFilter.cID) == TzCommandError.noError)
                {
                    dtFRGroupItem = new TzDataRow(GetDataTableIn(TzTable.FRGroupItem).Rows[0]);
                }

                dbMgr.Table = TzTable.FRGroupItem;
                dbMgr.SelFlt = dbMgr.SelFlt.All;
                dbMgr.Criteria.Add(TzFRGroupItemFilter.TreeItemID, TzSQLOperator.Equal, treeItemID);
                TzDataTable dt_FRGroupItem;
                error = dbMgr.dbSelect(out dt_FRGroupItem);
                if (error != TzCommandError.noError)
                {
                    return error;
                }

                dtFRGroupItem[TzFRGroupItemFilter.TreeItemID].Value = treeItemID;

                dbMgr.Table = TzTable.FRGroupItem;
                dbMgr.SelFlt = dbMgr.SelFlt.All;
                dbMgr.DataRow = dtFRGroupItem;

                // An existing group row for the item is updated; otherwise one is inserted.
                if (dt_FRGroupItem.Rows.Count > 0)
                {
                    dbMgr.UpdFlt = dbMgr.UpdFlt.All ^ TzFRGroupItemFilter.cID;
                    dbMgr.Criteria.Add(TzFRGroupItemFilter.TreeItemID, TzSQLOperator.Equal, treeItemID);
                    error = dbMgr.dbUpdate(out dt_FRGroupItem);
                    if (error != TzCommandError.noError)
                    {
                        return error;
                    }
                }
                else
                {
                    error = dbMgr.dbInsert(out dt_FRGroupItem);
                    if (error != TzCommandError.noError)
                    {
                        return error;
                    }
                }

                //UPDATE SubTotal IN FRTreeView AFTER INSERT OR UPDATE INTO GroupDataProperty(Obbenix info! p_sDummy)
                dbMgr.Table = TzTable.FRTreeView;
                dbMgr.SelFlt = dbMgr.SelFlt.All;
                dbMgr.FrnFlt = dbMgr.FrnFlt.All;
                dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
                TzDataTable dt_FRTreeView;
                error = dbMgr.dbSelect(out dt_FRTreeView);
                if (error != TzCommandError.noError)
                {
                    return error;
                }

                //UPDATE IN SQL: SET SubTotal = (Number) WHERE TreeItemID = (Number)
                dbTree = new TzDBTree(new TzFRTreeViewDataRow());
                // BuildFixed recomputes SubTotal over the whole tree. Only items whose SubTotal
                // differs from the stored value get an FRGroupItem update.
                TzDataTable listUpdated = dbTree.BuildFixed(dt_FRTreeView);

                Hashtable hashFRTreeView = new Hashtable();
                foreach (TzDataRow rowDB in dt_FRTreeView.Rows)
                {

                    // Keys are item IDs, unique within one tree; a repeated ID would make
                    // Hashtable.Add throw.
                    hashFRTreeView.Add(rowDB.ID, rowDB);
                }
                foreach (TzDataRow updateRow in listUpdated.Rows)
                {
                    // Every ID in listUpdated must be present in dt_FRTreeView. A missing one
                    // makes the lookup null and the comparison throws.
                    if (updateRow[TzFRTreeViewFrnFilter.SubTotal].BooleanValue !=
                        (hashFRTreeView[updateRow.ID] as TzDataRow)[TzFRTreeViewFrnFilter.SubTotal].BooleanValue)
                    {
                        dbMgr.Table = TzTable.FRGroupItem;
                        dbMgr.DataRow[TzFRGroupItemFilter.SubTotal].Value = updateRow[TzFRTreeViewFrnFilter.SubTotal].Value;
                        dbMgr.UpdFlt = dbMgr.UpdFlt.Empty | TzFRGroupItemFilter.SubTotal;
                        dbMgr.Criteria.Add(TzFRGroupItemFilter.TreeItemID, TzSQLOperator.Equal, updateRow.ID);
                        error = dbMgr.dbUpdate();
                        if (error != TzCommandError.noError)
                        {
                            return error;
                        }
                    }
                }
            }

            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.FrnFlt = dbMgr.FrnFlt.All;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            error = dbMgr.dbSelect(out allItems);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            // The whole tree is returned as stored after all writes.
            AddOutTable(allItems);
            return TzCommandError.noError;
        }

        /// <summary>        
        /// It set up all the informations needed into tzining ds_out: dtFRTreeView.Rows.Count that contain the result of
        /// FRTreeView by fst seek the FRTreeVIew by *FID* and *cID*, then
        ///  retrieve again by *FID* to update and fix the table ,
        /// then delete the FRTreeView and the FRFormulaItem by *cID*.
        /// </summary>        
        /// <returns>
        /// illInvalidArgumentValues - if the input parameter it not valid
        /// ds_out - here the result , whit table that contain the informations
        /// </returns>
        internal TzCommandError bllDeleteFRTreeViewItem()
        {
            TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.FRTreeView, 1, new TzFilter(typeof(TzFRTreeViewFilter)).All);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            TzDataRow row = new TzDataRow(GetDataTableIn(TzTable.FRTreeView).Rows[0]);
            TzDBManager dbMgr = new TzDBManager(this);
            TzDBTree dbTree = new TzDBTree(new TzFRTreeViewDataRow());

            //Get all items
            TzDataTable allItems;
            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            // The item being deleted is left out here. FixFRTreeView then rewrites only the
            // remaining items, and its delete step removes the excluded one.
            dbMgr.Criteria.Add(TzFRTreeViewFilter.cID, TzSQLOperator.Different, row.PKey.IntValue);
            error = dbMgr.dbSelect(out allItems);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            allItems = dbTree.BuildFixed(allItems);

            //Remove DataTable items from allItems, Fix them
            int treeItemID = row.PKey.IntValue;
            error = FixFRTreeView(allItems, row[TzFRTreeViewFilter.FID].IntValue, ref treeItemID);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // Formula rows of the deleted item are removed after the tree items are rewritten.
            dbMgr.Table = TzTable.FRFormulaItem;
            dbMgr.Criteria.Add(TzFRFormulaItemFilter.TreeItemID, TzSQLOperator.Equal, row.PKey.IntValue);
            error = dbMgr.dbDelete();
            if (error != TzCommandError.noError)
            {
                return error;
            }

            //Get all items
            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, row[TzFRTreeViewFilter.FID].IntValue);
            error = dbMgr.dbSelect(out allItems);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // Returns the remaining items of the tree.
            AddOutTable(allItems);
            return TzCommandError.noError;
        }

        /// <summary>
        /// Cleans the FRTree table and assigns values to the fields of FRTree table rows which are used
        /// for grouping the rows by TreeType (documentation "6.2.1.6 FIX FRTree
        /// </summary>
        /// <returns>noError - if the operation was successful</returns>
        internal TzCommandError FixFRTree()
        {
            // Liability trees are renumbered first; an error there returns without renumbering the
            // Asset trees.
            TzCommandError error = FixFRTree(TzFRTreeType.Liability);
            if (error != TzCommandError.noError)
            {
                return error;
            }
            return FixFRTree(TzFRTreeType.Asset);
        }

        /// <summary>
        /// Retrieves the rows of the FRTree table of the given
        /// type, clean them and assign to the fields which are used
        /// for grouping the rows by TreeType (documentation "6.2.1.6 FIX FRTree")
        /// </summary>
        /// <param name="treeType">Liability, Asset</param>
        /// <returns>noError - if the operation was successful</returns>
        internal TzCommandError FixFRTree(TzFRTreeType treeType)
        {
            TzDBManager dbMgr = new TzDBManager(this);

            dbMgr.Table = TzTable.FRTree;
            dbMgr.SelFlt = dbMgr.SelFlt.Empty | TzFRTreeFilter.cID | TzFRTreeFilter.OrderNumber;
            dbMgr.Criteria.Add(TzFRTreeFilter.ClientID, TzSQLOperator.Equal, ClientID);
            dbMgr.Criteria.Add(TzFRTreeFilter.TreeType, TzSQLOperator.Equal, (int)treeType);
            dbMgr.Order.Add(TzFRTreeFilter.OrderNumber);
            TzDataTable dt_FRTree;
            TzCommandError error = dbMgr.dbSelect(out dt_FRTree);
            if (error != TzCommandError.noError)
            {
                return error;
            }

            // Positions are rewritten to run 0..n-1 in the current stored order, which closes gaps
            // and duplicates. Example: 0,2,2,5 become 0,1,2,3. Which of the two 2s comes first
            // depends on how the database orders equal values.
            for (int i = 0; i < dt_FRTree.Rows.Count; i++)
            {
                // Rows already at their index are not written.
                if (dt_FRTree.Rows[i][TzFRTreeFilter.OrderNumber].IntValue != i)
                {
                    dbMgr.Table = TzTable.FRTree;
                    dbMgr.UpdFlt = dbMgr.UpdFlt.Empty | TzFRTreeFilter.OrderNumber;
                    dbMgr.DataRow[TzFRTreeFilter.OrderNumber].Value = i;
                    dbMgr.Criteria.Add(TzFRTreeFilter.cID, TzSQLOperator.Equal, dt_FRTree.Rows[i].ID);
                    error = dbMgr.dbUpdate();
                    if (error != TzCommandError.noError)
                    {
                        return error;
                    }
                }
            }
            return TzCommandError.noError;
        }

        /// <summary>
        /// Cleans the FRTreeView table and assigns to a given TreeItemID all revelant items
        /// and also delete all the UncalculatedFormulaItems that are not revelant anymore
        /// </summary>
        /// <param name="dtFRTreeView">the FRTreeView rows to store</param>
        /// <param name="treeFID">FRTree.cID</param>
        /// <param name="treeItemID">the given TreeItemID</param>
        /// <returns>noError - if the operation was successful</returns>
        private TzCommandError FixFRTreeView(TzDataTable dtFRTreeView, int treeFID, ref int treeItemID)
        {
            ArrayList idList = new ArrayList();
            TzDBManager dbMgr = new TzDBManager(this);

            Hashtable hashOldToNewID = new Hashtable();
            foreach (TzDataRow row in dtFRTreeView.Rows)
            {
                if (row[TzFRTreeViewFilter.ParentItemID].IntValue != (int)-1)
                {
                    // Rows must come parent before child. The parent's old key has to be in
                    // hashOldToNewID already, or unboxing the missing entry throws. The parent ID
                    // becomes the parent's stored key, which differs from the old one when the
                    // parent was just inserted.
                    row[TzFRTreeViewFilter.ParentItemID].Value = (int)hashOldToNewID[row[TzFRTreeViewFilter.ParentItemID].IntValue];
                }

                int oldRowID = row.PKey.IntValue;

                dbMgr.Reset();
                TzDataTable dt_updated = null;
                dbMgr.DataRow = row;
                // Every row is forced onto the given tree.
                dbMgr.DataRow[TzFRTreeViewFilter.FID].Value = treeFID;
                // Only cID is read back, which is enough to map the old key to the stored one.
                dbMgr.SelFlt = dbMgr.SelFlt.Empty | TzFRTreeViewFilter.cID;
                TzCommandError error;
                if (row.PKey.IntValue == -1)
                {
                    error = dbMgr.dbInsert(out dt_updated);
                    if (error != TzCommandError.noError)
                    {
                        return error;
                    }
                    treeItemID = row.PKey.IntValue;
                }
                else
                {
                    // FID and cID are not rewritten on update.
                    dbMgr.UpdFlt = dbMgr.UpdFlt.All ^ TzFRTreeViewFilter.FID ^ TzFRTreeViewFilter.cID;
                    dbMgr.Criteria.Add(TzFRTreeViewFilter.cID, TzSQLOperator.Equal, row.PKey.IntValue);
                    error = dbMgr.dbUpdate(out dt_updated);
                    if (error != TzCommandError.noError)
                    {
                        return error;
                    }
                }

                // At most one incoming row may carry key -1, because a second one would add the
                // duplicate key -1 and Hashtable.Add throws. The insert or update must also return
                // at least one row.
                hashOldToNewID.Add(oldRowID, dt_updated.Rows[0].PKey.IntValue);

                idList.Add(dt_updated.Rows[0].PKey.IntValue);
            }

            dbMgr.Table = TzTable.FRTreeView;
            dbMgr.Criteria.Add(TzFRTreeViewFilter.FID, TzSQLOperator.Equal, treeFID);
            // Every item of this tree whose key was not just written gets deleted. With an empty
            // dtFRTreeView the NotIn condition is skipped, so all items of the tree go.
            if (idList.Count > 0)
            {
                dbMgr.Criteria.Add(TzFRTreeViewFilter.cID, TzSQLOperator.NotIn, idList);
            }
            TzCommandError error1 = dbMgr.dbDelete();
            if (error1 != TzCommandError.noError)
            {
                return error1;
            }

            dbMgr.Table = TzTable.FRFormulaItem;
            dbMgr.Criteria.BeginGroup();
            dbMgr.Criteria.Add(TzFRFormulaItemFrnFilter.TreeItemID, TzSQLOperator.Equal, treeFID);
            // With an empty idList the NotIn condition is left out of the group.
            if (idList.Count > 0)
            {
                dbMgr.Criteria.Add(TzFRFormulaItemFilter.TreeItemID, TzSQLOperator.NotIn, idList);
            }
            dbMgr.Criteria.EndGroup();
            dbMgr.Criteria.GroupOperator(TzSQLGroupOperator.And);
            dbMgr.Criteria.Add(TzFRFormulaItemFrnFilter.IsFormula, TzSQLOperator.Equal, 0);
            TzCommandError error2 = dbMgr.dbDelete();
            if (error2 != TzCommandError.noError)
            {
                return error2;
            }

            return TzCommandError.noError;
        }

        #endregion

    }
}
