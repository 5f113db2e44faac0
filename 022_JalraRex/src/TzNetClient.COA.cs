/*
 * Migrates a client's chart of accounts (COA) into a new, visible copy by applying a list of
 * migration actions read from the input data set. The source COA id comes from the "Settings"
 * table. Its tree placements, the client's account areas and accounts, the fiscal years and the
 * default currency are read through one reused TzDBManager. A COABuilder then edits the tree in
 * memory, while new accounts and their balance rows are inserted directly. Afterwards every COA of
 * the client is hidden, a renamed copy is inserted, and the edited tree is imported in one batch
 * together with the COA's views, view states, counter details and assignments. Account rows are
 * then pointed back at their leaf placements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using IxtaVik;

using ObbenixCommon.Types.DTO;


namespace JalraRex
{
    public partial class TzNetClient : INetClient
    {
        /// <summary>
        /// Returns TzCommandError.ok on success; every failing step returns its own error at once.
        /// Writes made before the failure stay as they are as far as this method is concerned.
        /// Needs the input tables "Settings" and "MigrationAction".
        /// </summary>
        internal TzCommandError bllCoaMigration()
        {

            if (!ds_in.Tables.Contains("Settings"))
                return ErrorHelper.InvalidInputTableName("Settings", true);
 
            // Reads only the first Settings row and casts its coaFID directly, so the table must
            // have at least one row and coaFID must be stored as an int.
            int coaFID = (int)ds_in.Tables["Settings"].Rows[0]["coaFID"];
    

            TzDBManager dbMng = new TzDBManager(this);
            dbMng.Table = TzTable.COA;
            dbMng.SelFlt = dbMng.SelFlt.All;
            dbMng.Criteria.Add(TzCOAFilter.clientFID, TzSQLOperator.Equals, this.ClientID);
            // Filtering on both the client and the id means a COA id that belongs to another
            // client also ends in recordNif.
            dbMng.Criteria.Add(TzCOAFilter.fid, TzSQLOperator.Equals, coaFID);
            TzDataTable coa = null;
            err = dbMng.dbSelect(out coa);
            if (err != 0) return err;
            if (coa.Rows.Count == 0)
                return TzCommandError.recordNif;


            dbMng.Table = TzTable.COATreeView;
            dbMng.SelFlt = dbMng.SelFlt.All;
            // The foreign filter adds the placement's account-area fields to each tree row. The
            // order by number, then code, is the order CoaTreeBuilder.Sort receives the rows in.
            dbMng.FrnFlt = dbMng.FrnFlt.Empty | TzCOATreeViewFrnFilter.accountAreaFID | TzCOATreeViewFrnFilter.accAreaBalance;
            dbMng.Criteria.Add(TzCOATreeViewFilter.coaFID, TzSQLOperator.Equals, coaFID);
            dbMng.Order.Add(TzCOATreeViewFilter.number);
            dbMng.Order.Add(TzCOATreeViewFilter.code);
            TzDataTable coaView = null;
            err = dbMng.dbSelect(out coaView);
            if (err != 0) return err;


            dbMng.Table = TzTable.AccountArea;
            dbMng.SelFlt = dbMng.SelFlt.All;
            dbMng.Criteria.Add(TzAccountAreaFilter.clientFID, TzSQLOperator.Equals, this.ClientID);
            dbMng.Order.Add(TzAccountAreaFilter.name);
            TzDataTable accArea = null;
            err = dbMng.dbSelect(out accArea);
            if (err != 0) return err;

 
            dbMng.Table = TzTable.Account;
            dbMng.SelFlt = dbMng.SelFlt.All;
            dbMng.Criteria.Add(TzAccountFrnFilter.clientFID, TzSQLOperator.Equals, this.ClientID);
            TzDataTable acc;
            err = dbMng.dbSelect(out acc);
            if (err != 0) return err;



            dbMng.Table = TzTable.FiscalYear;
            // Only the id column is requested, newest fiscal year first. Each fiscal year later
            // gets one zeroed balance row for every account created here.
            dbMng.SelFlt = dbMng.SelFlt.Empty | TzFiscalYearFilter.Id;
            dbMng.Criteria.Add(TzFiscalYearFilter.clientFID, TzSQLOperator.Equals, this.ClientID);
            dbMng.Order.Add(TzFiscalYearFilter.beginTime, SortOrder.DESC);
            DataTable fy = null;
            err = dbMng.dbSelect(out fy);
            if (err != 0) return err;           

            DataTable def_currency = null;
            dbMng.Table = TzTable.IsDefault;
            dbMng.SelFlt = dbMng.SelFlt.Empty | TzIsDefaultFilter.defCurrencyFID;
            dbMng.Criteria.Add(TzIsDefaultFilter.clientFID, TzSQLOperator.Equals, this.ClientID);
            err = dbMng.dbSelect(out def_currency);
            if (err != 0) return err;

            bool bAlert = false;
            // Sort returns the ordered tree. If it sets bAlert for duplicated placements, the
            // method stops before anything has been written.
            coaView = CoaTreeBuilder.Sort(coaView, null, out bAlert);
            if (bAlert) return TzCommandError.duplicatedAllPlacements; 

            COABuilder cb = new COABuilder();
            cb.LoadData(coa, accArea, coaView);

            // find next free ID
            int maxID = -1;
            // New tree items must get ids that no loaded placement uses. For example, with
            // existing ids 5 and 9, maxID becomes 10, and the first added item gets 10, the next
            // 11. With an empty tree, maxID starts at 0.
            foreach (TzDataRow dr in coaView.Rows)
                if (maxID < dr.ID) maxID = dr.ID;
            maxID++;
            
            // find next free ID
            int maxAccID = -1;
            foreach (TzDataRow dr in coaView.Rows)
                if (maxAccID < dr.ID) maxAccID = dr.ID;
            maxAccID++;
             

            if (!ds_in.Tables.Contains("MigrationAction"))
                return ErrorHelper.InvalidInputTableName("MigrationAction", true);
            
            DataTable mgpAction = ds_in.Tables["MigrationAction"];

            // The extra int column X holds each action's enum value so the rows can be sorted
            // numerically. Enum.Parse throws if an action string is not an exact, case-sensitive
            // enum name.
            mgpAction.Columns.Add("X", typeof(int));
            foreach (DataRow dr in mgpAction.Rows)
            {                
                MigrationAction act = (MigrationAction)Enum.Parse(typeof(MigrationAction), (string)dr["action"]);
                dr["X"] = (int)act;
            }
            

            // The empty filter selects all rows. "x" resolves to column X because DataTable column
            // lookup ignores case when there is no exact match. Actions with the highest
            // MigrationAction value are therefore applied first.
            DataRow[] modRows = mgpAction.Select("", "x DESC");

            List<int> newAccFID = new List<int>();

            foreach (DataRow dr in modRows)
            {
                MigrationAction act = (MigrationAction)Enum.Parse(typeof(MigrationAction), (string)dr["action"]);
                // A DBNull field becomes null, or 0 for type. Non-null fields must already have
                // the exact cast type, or the cast throws.
                string key = dr.IsNull("key") ? null : (string)dr["key"];
                string code = dr.IsNull("code") ? null : (string)dr["code"];
                string name = dr.IsNull("name") ? null : (string)dr["name"];
                Int32 type = dr.IsNull("type") ? 0 : (Int32)dr["type"];
                string key_group = dr.IsNull("group") ? null : (string)dr["group"];
                string key_parent = dr.IsNull("parent") ? null : (string)dr["parent"];

                TzNetClient.COATreeView cElem = null;
                if (act == MigrationAction.addAccVar) //special case of add
                {
                    cElem = new TzNetClient.COATreeView();
                    // maxID is advanced here, so each added item in this batch gets a distinct id.
                    cElem.ID = maxID++;
                    cElem.Name = name;
                    cElem.Code = code;
                    cElem.Type = type;
                    
                    //inherite isCredit/compareFID property from the parent
                    TzNetClient.COATreeView pElem = cb.FindItemByKey(key_group);
                    if( pElem != null)
                    {
                        cElem.isCredit = pElem.isCredit;
                        cElem.CompareFID = pElem.CompareFID;
                    }
                    
                    // Only added items with type 1 get a real account. Other added items exist
                    // only as tree placements.
                    if (type == 1)
                    { 
                        // A result of -1 means no account type could be derived. The error text
                        // names the item's code and name in localized form before the method
                        // returns.
                        int accountType = cb.GetAccountType(cElem, key_group);
                        if (accountType == -1)
                        {
                            this.err = TzCommandError.accountTypeNif;
                            TZ_CI.AddErrorMessage(string.Format("{0}: {1}='{2}', {3}='{4}'",
                                TzLocalization.GetEnumText(err, false),
                                TzLocalization.GetEnumText(TzCOATreeViewFilter.code, false), cElem.Code,
                                TzLocalization.GetEnumText(TzCOATreeViewFilter.name, false), cElem.Name), null, null);
                            return err;
                        }


                        TzDataRow drAcc = new TzDataRow(TzTable.Account); // new account for the new coa view placement
                        drAcc[TzAccountFilter.AccType].Value = accountType;
                        // The new account takes the client's default currency from the first
                        // IsDefault row, so that row must exist.
                        drAcc[TzAccountFilter.currencyFID].Value = (int)def_currency.Rows[0]["defCurrencyFID"];
                        dbMng.DataRow = drAcc;
                        dbMng.SelFlt = dbMng.SelFlt.Empty;
                        err = dbMng.dbInsert();
                        if (err != 0) return err;

                        // account balance
                        dbMng.Table = TzTable.Balance;

                        // drAcc's Id is read after dbInsert and becomes the AccountFID of the
                        // balance rows. All six opening, current and budget amounts start at 0.
                        dbMng.DataRow[TzBalanceFilter.AccountFID].Value = drAcc[TzAccountFilter.Id].IntValue;
                        dbMng.DataRow[TzBalanceFilter.DebetOpening].Value = 0;
                        dbMng.DataRow[TzBalanceFilter.DebetCurrent].Value = 0;
                        dbMng.DataRow[TzBalanceFilter.CreditOpening].Value = 0;
                        dbMng.DataRow[TzBalanceFilter.CreditCurrent].Value = 0;
                        dbMng.DataRow[TzBalanceFilter.DebetBudget].Value = 0;
                        dbMng.DataRow[TzBalanceFilter.CreditBudget].Value = 0;


                        DataTable bInsDT = null;
                        // One balance row is inserted per fiscal year, reusing the same DataRow
                        // and changing only FiscalYearFID each pass.
                        for (int i=0; i < fy.Rows.Count; i++)
                        {
                            dbMng.DataRow[TzBalanceFilter.FiscalYearFID].Value = (int)fy.Rows[i]["fiscalYearID"];

                            err = dbMng.dbInsert(out bInsDT);
                            if (err != 0) return err;
                        }
                        // Links the tree item to the new account so the final pass can set the
                        // account's coaViewFID.
                        cElem.AccountFID = drAcc.ID;

                        newAccFID.Add(drAcc.ID);
                    }
                }
                else
                {
                    // Every action other than addAccVar works on an existing item found by key. An
                    // unknown key skips the row silently.
                    cElem = cb.FindItemByKey(key);
                    if (cElem == null)
                        continue;
                }

                // An empty or null code or name leaves the current value unchanged, so a row can
                // rename just one of them.
                if (act == MigrationAction.changeAcc)
                {
                    if (!string.IsNullOrEmpty(code))
                        cElem.Code = code;

                    if (!string.IsNullOrEmpty(name))
                        cElem.Name = name;
                }
                else if (act == MigrationAction.remAccVar)
                {
                    // Account placements are not removed from the tree. Their account is only
                    // flagged Internal. Any other item type is deleted from the builder.
                    if (cElem.Type == (int)TzTreeItemType.Account)
                    {
                        dbMng.Table = TzTable.Account;
                        dbMng.DataRow[TzAccountFilter.Internal].Value = true;
                        dbMng.UpdFlt= dbMng.UpdFlt.Empty | TzAccountFilter.Internal;
                        dbMng.Criteria.Add(TzAccountFilter.Id, TzSQLOperator.Equals, cElem.AccountFID);
                        err = dbMng.dbUpdate();
                        if (err != 0) return err;                        
                    }
                    else
                        cb.DeleteItem(cElem);
                }
                else if (act == MigrationAction.addAccVar)
                {
                    // Adds the new item under key_group and key_parent. Items created here have
                    // not been placed in the tree before this call.
                    cb.InsertItem(cElem, key_group, key_parent);
                }
                else if (act == MigrationAction.modItem)
                {
                    // Moves an existing item to the given group and parent.
                    cb.MoveItem(cElem, key_group, key_parent);
                }
     
            }
            TzDataTable migrDT = null;

            // The copy's display text is the old COA name plus the current local date and time. It
            // is stored in the Code column below.
            string dn = coa.Rows[0]["name"].Value.ToString() + " " + System.DateTime.Now.ToString();   // new display name

            dbMng.Table = TzTable.COA; // remove visibility
            // Clears visibility on every COA of the client, not only the source one, so the copy
            // inserted next is the only visible COA.
            dbMng.UpdFlt = dbMng.UpdFlt.Empty | TzCOAFilter.Visibility;
            dbMng.DataRow[TzCOAFilter.Visibility].Value = false;
            dbMng.Criteria.Add(TzCOAFilter.clientFID, TzSQLOperator.Equals, this.TZ_CI.ClientID);
            err = dbMng.dbUpdate();
            if (err != 0) return err;

            dbMng.Table = TzTable.COA; // coa migration
            // Reuses the source COA row as the insert data. migrDT receives the inserted row, and
            // its ID is the new COA id used in the rest of the method.
            dbMng.DataRow = coa.Rows[0];
            dbMng.DataRow[TzCOAFilter.Code].Value = dn;
            dbMng.DataRow[TzCOAFilter.Visibility].Value = true;
            dbMng.SelFlt = dbMng.SelFlt.All;
            err = dbMng.dbInsert(out migrDT);
            if (err != 0) return err;

            
            dbMng.Table = TzTable.CounterDetail; // CounterDetail migration
            dbMng.Criteria.Add(TzCounterDetailFrnFilter.COAFID, TzSQLOperator.Equals, coaFID);
            dbMng.SelFlt = dbMng.SelFlt.All;
            TzDataTable CounterDetail;
            err = dbMng.dbSelect(out CounterDetail);
            if (err != 0)
                return err;
 
            // Counter details are read by the old COA id and their ID is set to -1 before they are
            // exported for import.
            foreach (TzDataRow row in CounterDetail.Rows)
                row.ID = -1;


            dbMng.Table = TzTable.COAView; // COAView migration, setting of old-new view's id dictionary
            dbMng.Criteria.Add(TzCOAViewFilter.coaFID, TzSQLOperator.Equals, coaFID);
            dbMng.SelFlt = dbMng.SelFlt.All;
            TzDataTable COAView;
            err = dbMng.dbSelect(out COAView);
            if (err != 0) 
                return err;

           Dictionary<int, int> dictViewID = new Dictionary<int, int>(); // conversion dictionary beetween old and new view's id
            
           int newID = -1;

            // Each view gets a distinct negative id and is moved to the new COA. For example, the
            // first view gets -2 and the second -3, and dictViewID maps each old id to its new id.
            // The Add call throws if two views share an old id.
            foreach (TzDataRow row in COAView.Rows)
            {
                int cid = --newID;
                dictViewID.Add(row.ID, cid);
                
                row.ID = cid;
                row[TzCOAViewFilter.coaFID].Value = migrDT.Rows[0].ID;
            }


            dbMng.Table = TzTable.COATreeViewState; // COATreeViewState migration
            dbMng.Criteria.Add(TzCOATreeViewStateFrnFilter.coaFID, TzSQLOperator.Equals, coaFID);
            dbMng.SelFlt = dbMng.SelFlt.All;
            TzDataTable COATreeViewState;
            err = dbMng.dbSelect(out COATreeViewState);
            if (err != 0) 
                return err;

            foreach (TzDataRow row in COATreeViewState.Rows)
            {
                row.ID = -1;                
                // The state's view reference is rewritten through dictViewID. A state that refers
                // to a view outside the selected COAView rows makes the lookup throw.
                row[TzCOATreeViewStateFilter.coaViewFID].Value = dictViewID[row[TzCOATreeViewStateFilter.coaViewFID].IntValue];
            }


            dbMng.Table = TzTable.Assignment; // Assignment migration
            dbMng.Criteria.Add(TzAssignmentFrnFilter.coaFID, TzSQLOperator.Equals, coaFID);
            dbMng.SelFlt = dbMng.SelFlt.All;
            TzDataTable assign;
            err = dbMng.dbSelect(out assign);
            if (err != 0) 
                return err;

            foreach (TzDataRow row in assign.Rows)
                row.ID = -1;


            // Collects the builder's edited placements into a fresh table, each one pointed at the
            // new COA.
            TzDataTable coaTree = new TzDataTable(TzTable.COATreeView);
            foreach (TzDataRow row in cb.COATreeView)
            {
                row[TzCOATreeViewFilter.coaFID].Value = migrDT.Rows[0].ID;    //setting new coa

                coaTree.Rows.Add(row);
            }

            // final validation
            bAlert = false;
            // The edited tree is checked again, so duplicate placements created by the actions
            // stop the method before the import.
            coaView = CoaTreeBuilder.Sort(coaTree, null, out bAlert);
            if (bAlert) return TzCommandError.duplicatedAllPlacements;    

          
            // export data set
            System.Data.DataSet newDS = new System.Data.DataSet();
            // All tables go into one DataSet so the import below can process them together.
            coaTree.ExportToDataSet(newDS);
            migrDT.ExportToDataSet(newDS);
            accArea.ExportToDataSet(newDS);
            CounterDetail.ExportToDataSet(newDS);
            COAView.ExportToDataSet(newDS);
            COATreeViewState.ExportToDataSet(newDS);
            assign.ExportToDataSet(newDS);

             
            // import data set
            TzDataManager dm = new TzDataManager(this,true);
            
            // Only the tables named in this filter are imported from newDS.
            err = dm.Import(TzImportKind.dbImportKind, TzFilter.EmptyFilter | TzTable.COA |   
                                                                    TzTable.COAView |  
                                                                    TzTable.COATreeView |
                                                                    TzTable.CounterDetail |
                                                                    TzTable.COATreeViewState |
                                                                    TzTable.Assignment,
                                                                    newDS);
            if (err != 0)
                return err;

            // set default parents ...
            dbMng.Table = TzTable.COATreeView;
            dbMng.SelFlt = dbMng.SelFlt.All;
            dbMng.Criteria.Add(TzCOATreeViewFrnFilter.clientFID, TzSQLOperator.Equals, this.TZ_CI.ClientID);
            dbMng.Criteria.Add(TzCOATreeViewFrnFilter.Leaf, TzSQLOperator.Equals, true);

            err = dbMng.dbSelect(out coaTree);
            if (err != 0)
                return err;

            // Runs over every leaf account placement of the client that has an account. Each such
            // account's coaViewFID is set to the placement's id, which covers the rows just
            // imported.
            foreach (TzDataRow dr in coaTree.Rows)
                if ((dr[TzCOATreeViewFilter.accFID].IntValue != -1) && (dr[TzCOATreeViewFilter.type].IntValue == (int)TzCOATreeViewType.Account))
                {
                    dbMng.Table = TzTable.Account;
                    dbMng.UpdFlt = dbMng.UpdFlt.Empty | TzAccountFilter.coaViewFID;
                    dbMng.DataRow[TzAccountFilter.coaViewFID].Value = dr.ID;
                    dbMng.Criteria.Add(TzAccountFilter.Id, TzSQLOperator.Equals, dr[TzCOATreeViewFilter.accFID].IntValue);
                    err = dbMng.dbUpdate();
                    if (err != 0) return err;

                }


            // Reached only when every step returned 0.
            return TzCommandError.ok;
        }
	}
}
