/*
 * Handles requests for cost-center allocation methods, cost-center lists and group expansion,
 * counter details in a chart-of-accounts tree, and financial-report trees. Each request method
 * reads its input from ds_in and checks it with CheckOnInputValues. It then runs queries through a
 * TzDBManager by setting Table, the SelFlt/FrnFlt/UpdFlt column filters and Criteria before
 * calling dbSelect, dbInsert, dbUpdate or dbDelete, and places its result in ds_out, either
 * directly or through AddOutTable. Every step yields a TzCommandError, and the first result that
 * is not NoError is returned at once, so later steps do not run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;


namespace JalraRex
{
    public partial class TzNetClient : INetClient, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        /// <summary>
        /// Saves one cost-center method row, which links a master cost center to a child with a
        /// percentage. A real costCenterMethodID in the input means an update of the percentage
        /// only. The no-entry ID means an insert of a new master/child pair. Whichever table the
        /// final update or insert returns is added to ds_out.
        /// </summary>
        internal TzCommandError SaveCostCenterMethod()
        {
            TzCommandError cRes = CheckOnInputValues(ds_in, TzTableStr.CostCenterMethod, 1,
                colNameStr.costCenterMethodID, typeof(int));
            if (cRes != TzCommandError.NoError)
                return cRes;
            System.Data.DataTable dtCostCenterMethod = ds_in.Tables[TzTableStr.CostCenterMethod];
            TzDataRow row = new TzDataRow(TzTable.CostCenterMethod);
            // Only the first input row is used; the cast throws if the column holds no int.
            row.PKey.Value = (int)dtCostCenterMethod.Rows[0][colNameStr.costCenterMethodID];
            TzDBManager dbMan = new TzDBManager(this);
            // The no-entry row ID marks a new link and sends control to the insert branch.
            if (row.PKey.IntValue != ObbenixInterfaces.cTzRowIDnoEntry)
            {
                // A percentage is required only when updating; the insert branch never reads one
                // from the input.
                cRes = CheckOnInputValues(ds_in, TzTableStr.CostCenterMethod, 1, colNameStr.percentage, typeof(decimal));
                if (cRes != TzCommandError.NoError)
                    return cRes;

                row[TzCostCenterMethodFilter.Percentage].Value = (decimal)dtCostCenterMethod.Rows[0][colNameStr.percentage];

                dbMan.Table = TzTable.CostCenterMethod;
                // On update the input carries only the ID and percentage, so the stored master and
                // child keys are read back; Rows[0] assumes the ID exists.
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterMethodFilter.CostCenterMasterFID
                                | TzCostCenterMethodFilter.CostCenterChildFID;
                dbMan.Criteria.Add(TzCostCenterMethodFilter.CostCenterMethodID, TzSQLOperator.Equal, row.PKey.IntValue);
                cRes = dbMan.dbSelect(out dtCostCenterMethod);
                if (cRes != TzCommandError.NoError)    
                    return cRes;

                // The stored keys are put on the row so the update below writes back the same
                // master and child.
                row[TzCostCenterMethodFilter.CostCenterChildFID].Value = (int)dtCostCenterMethod.Rows[0][colNameStr.costCenterChildFID];
                row[TzCostCenterMethodFilter.CostCenterMasterFID].Value = (int)dtCostCenterMethod.Rows[0][colNameStr.costCenterMasterFID];

                dbMan.Table = TzTable.CostCenterMethod;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterMethodFilter.CostCenterMethodID| TzCostCenterMethodFilter.Percentage;
                // Loads every method under the same master so the percentages of its children can
                // be totalled.
                dbMan.Criteria.Add(TzCostCenterMethodFilter.CostCenterMasterFID, TzSQLOperator.Equal, row[TzCostCenterMethodFilter.CostCenterMasterFID].IntValue);
                cRes = dbMan.dbSelect(out dtCostCenterMethod);
                if (cRes != TzCommandError.NoError)
                    return cRes;

                decimal percentageSum = 0;
                foreach (DataRow tmpRow in dtCostCenterMethod.Rows)
                {
                    // The stored value of the row being edited is replaced by the incoming one, so
                    // the sum reflects the proposed state. Example: siblings at 40 and 30 and this
                    // row changed to 35 give 105, which is rejected.
                    if ((int)tmpRow[colNameStr.costCenterMethodID] == row.PKey.IntValue)
                        tmpRow[colNameStr.percentage] = row[TzCostCenterMethodFilter.Percentage].DecimalValue;
                    percentageSum += (decimal)tmpRow[colNameStr.percentage];
                }

                // A total of exactly 100 is accepted; only amounts above it fail.
                if (percentageSum > 100)
                    return TzCommandError.sqldbSaveCostCenterMethodPercentageError;

                dbMan.Table = TzTable.CostCenterMethod;
                dbMan.DataRow = row;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterMethodFilter.CostCenterMethodID | TzCostCenterMethodFilter.Percentage;
                dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzCostCenterMethodFrnFilter.CostCenterMasterName | TzCostCenterMethodFrnFilter.CostCenterChildName;
                // The master and child keys are included in the update, but they carry the values
                // just read, so only the percentage actually changes.
                dbMan.UpdFlt = dbMan.UpdFlt.Empty | TzCostCenterMethodFilter.CostCenterMasterFID | TzCostCenterMethodFilter.CostCenterChildFID | TzCostCenterMethodFilter.Percentage;
                dbMan.Criteria.Add(TzCostCenterMethodFilter.CostCenterMethodID, TzSQLOperator.Equal, row.PKey.IntValue);
                // dtCostCenterMethod now holds the update result, and that is the table added to
                // ds_out at the end.
                cRes = dbMan.dbUpdate(out dtCostCenterMethod);
                if (cRes != TzCommandError.NoError)
                    return cRes;
            }
            else
            {
                // A new link needs both a master and a child cost center in the first input row.
                cRes = CheckOnInputValues(ds_in, TzTableStr.CostCenterMethod, 1,
                colNameStr.costCenterMasterFID, typeof(int), colNameStr.costCenterChildFID, typeof(int));
                if (cRes != TzCommandError.NoError)
                    return cRes;

                row[TzCostCenterMethodFilter.CostCenterChildFID].Value = (int)dtCostCenterMethod.Rows[0][colNameStr.costCenterChildFID];
                row[TzCostCenterMethodFilter.CostCenterMasterFID].Value = (int)dtCostCenterMethod.Rows[0][colNameStr.costCenterMasterFID];

                // A cost center cannot be its own child.
                if (row[TzCostCenterMethodFilter.CostCenterChildFID].IntValue == row[TzCostCenterMethodFilter.CostCenterMasterFID].IntValue)
                    return TzCommandError.sqldbSaveCostCenterMethodDuplicateError;

                Boolean isMethod;
                dbMan.Table = TzTable.CostCenter;
                dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzCostCenterFrnFilter.StandardCostCenterMethodName;
                // Looks up the intended child cost center; Rows[0] assumes it exists and carries
                // an isMethod column.
                dbMan.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Equal, row[TzCostCenterMethodFilter.CostCenterChildFID].IntValue);
                DataTable dtCostCenter = null;
                cRes = dbMan.dbSelect(out dtCostCenter);
                if (cRes != TzCommandError.NoError)
                    return cRes;
                isMethod = Convert.ToBoolean(dtCostCenter.Rows[0][colNameStr.isMethod]);
                // A cost center that is itself flagged as a method cannot be used as a child.
                if (isMethod)
                    return TzCommandError.sqldbSaveCostCenterMethodChildIsMethod;

                dbMan.Table = TzTable.CostCenterMethod;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterMethodFilter.CostCenterMethodID;
                // The criterion is ChildFID equal to the master's ID, so a master that is already
                // a child in another method is rejected, which keeps links one level deep.
                dbMan.Criteria.Add(TzCostCenterMethodFilter.CostCenterChildFID, TzSQLOperator.Equal, row[TzCostCenterMethodFilter.CostCenterMasterFID].IntValue);
                cRes = dbMan.dbSelect(out dtCostCenterMethod);
                if (cRes != TzCommandError.NoError)
                    return cRes;
                if (dtCostCenterMethod != null && dtCostCenterMethod.Rows.Count > 0)
                    return TzCommandError.sqldbSaveCostCenterMethodChildAlreadyAssigned2Method;

                dbMan.Table = TzTable.CostCenterMethod;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterMethodFilter.CostCenterMethodID;
                // Rejects an exact duplicate of an existing master/child pair.
                dbMan.Criteria.Add(TzCostCenterMethodFilter.CostCenterChildFID, TzSQLOperator.Equal, row[TzCostCenterMethodFilter.CostCenterChildFID].IntValue);
                dbMan.Criteria.Add(TzCostCenterMethodFilter.CostCenterMasterFID, TzSQLOperator.Equal, row[TzCostCenterMethodFilter.CostCenterMasterFID].IntValue);
                cRes = dbMan.dbSelect(out dtCostCenterMethod);
                if (cRes != TzCommandError.NoError)
                    return cRes;
                if (dtCostCenterMethod != null && dtCostCenterMethod.Rows.Count > 0)
                    return TzCommandError.sqldbSaveCostCenterMethodExists;

                dbMan.Table = TzTable.CostCenterMethod;
                dbMan.DataRow = row;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterMethodFilter.CostCenterMethodID | TzCostCenterMethodFilter.Percentage;
                dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzCostCenterMethodFrnFilter.CostCenterMasterName | TzCostCenterMethodFrnFilter.CostCenterChildName;
                // The insert result replaces the input table and becomes the output.
                cRes = dbMan.dbInsert(out dtCostCenterMethod);
                if (cRes != TzCommandError.NoError)
                    return cRes;
            }
            
            // Reached only after the update or insert succeeded.
            ds_out.Tables.Add(dtCostCenterMethod);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Deletes the cost-center method whose ID is given in the first input row and echoes the
        /// input table back.
        /// </summary>
        internal TzCommandError DeleteCostCenterMethod()
        {
            TzCommandError cRes = CheckOnInputValues(ds_in, TzTableStr.CostCenterMethod, 1,
                colNameStr.costCenterMethodID, typeof(int));
            if (cRes != TzCommandError.NoError)
                return cRes;
            DataTable dtCostCenterMethod = ds_in.Tables[TzTableStr.CostCenterMethod];
            int costCenterMethodID = (int)dtCostCenterMethod.Rows[0][colNameStr.costCenterMethodID];

            cRes = new TzDBManager(this)
            {
                Table = TzTable.CostCenterMethod,
                Criteria = { { TzCostCenterMethodFilter.CostCenterMethodID, TzSQLOperator.Equal, costCenterMethodID } },
            }.dbDelete();
            if (cRes != TzCommandError.NoError)
                return cRes;
            // A copy is added because a DataTable that already belongs to ds_in cannot also be
            // added to another DataSet.
            ds_out.Tables.Add(dtCostCenterMethod.Copy());
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Forwards with no extra included IDs.
        /// </summary>
        internal TzCommandError GetCostCenterTable(Boolean isInactive, Boolean? isProject, Boolean withoutMethods, Boolean withoutGroup, ref DataTable dtCostCenter)
        {
            return GetCostCenterTable(isInactive, null, isProject, withoutMethods, withoutGroup, ref dtCostCenter);
        }

        /// <summary>
        /// Forwards with no extra included IDs and without excluding methods.
        /// </summary>
        internal TzCommandError GetCostCenterTable(bool isInactive, bool? isProject, bool withoutGroup, ref DataTable dtCostCenter)
        {
            return GetCostCenterTable(isInactive, null, isProject, false, withoutGroup, ref dtCostCenter);
        }
        
        /// <summary>
        /// Selects all columns, including foreign ones, of the current client's cost centers,
        /// sorted by name. A null isProject adds no project filter. withoutMethod and withoutGroups
        /// each add one equality-to-false condition. Setting isInactive to true filters inactive
        /// rows out.
        /// </summary>
        internal TzCommandError GetCostCenterTable(bool isInactive, List<int> includedCC, bool? isProject, bool withoutMethod, bool withoutGroups, ref DataTable dtCostCenter)
        {
            TzCommandError cRes  = TzCommandError.NoError;

            TzDBManager dbMan = new TzDBManager(this);
            dbMan.Table = TzTable.CostCenter;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.FrnFlt = dbMan.FrnFlt.All;
            dbMan.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.Equal, this.ClientID);
            if (isProject != null)
                dbMan.Criteria.Add(TzCostCenterFilter.IsProject, TzSQLOperator.Equal, (bool)isProject);
            if (withoutMethod)
                dbMan.Criteria.Add(TzCostCenterFrnFilter.StandardCostCenterMethodName, TzSQLOperator.Equal, false);

            if (withoutGroups)
                dbMan.Criteria.Add(TzCostCenterFilter.IsGroup, TzSQLOperator.Equal, false);

            // When set, the result is limited to (IsInactive = false OR CostCenterID IN
            // includedCC). Example: includedCC {7} returns all active rows plus row 7 even if it
            // is inactive. When isInactive is false, includedCC has no effect.
            if (isInactive)
            {
                // The group puts brackets around the OR, so it cannot bind with the earlier AND
                // conditions.
                dbMan.Criteria.BeginGroup();
                dbMan.Criteria.Add(TzCostCenterFilter.IsInactive, TzSQLOperator.Equal, false);

                if (includedCC != null)
                {
                    dbMan.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                    dbMan.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.In, includedCC);
                }
                dbMan.Criteria.EndGroup();
                
                dbMan.Criteria.GroupOperator(TzSQLGroupOperator.And);
            }
            dbMan.Order.Add(TzCostCenterFilter.CostCenterName);
            cRes = dbMan.dbSelect(out dtCostCenter);
            if (cRes != TzCommandError.NoError)
                return cRes;

            return TzCommandError.NoError;
        }

        /// <summary>
        /// If the given cost center is marked inactive, its row is passed to TzRemover, with ds_out
        /// as the target. An ID of -1 means no cost center and returns NoError without a query.
        /// </summary>
        internal TzCommandError CheckIsInactiveCostCenter(Int32 costCenterID)
        {
            TzCommandError cRes = TzCommandError.NoError;
            if (costCenterID != -1)
            {
                TzDBManager dbMan = new TzDBManager(this);
                TzDataTable dtTzCostCenter = null;
                dbMan.Table = TzTable.CostCenter;
                dbMan.SelFlt = dbMan.SelFlt.All;
                dbMan.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Equal, costCenterID);
                // Rows[0] below assumes the ID exists.
                cRes = dbMan.dbSelect(out dtTzCostCenter);
                if (cRes != TzCommandError.NoError)
                    return cRes;

                if (dtTzCostCenter.Rows[0][TzCostCenterFilter.IsInactive].BooleanValue)
                {
                    List<Enum> exceptTables = new List<Enum>();
                    // The cost-center journal table is named as an exception for the remover.
                    exceptTables.Add(TzTable.JourCostCenterJournal);

                    // ShowTopItem is turned off before Remove is called.
                    TzRemover removerFactory = new TzRemover(dtTzCostCenter.Export(), exceptTables);
                    removerFactory.ShowTopItem = false;

                    cRes = removerFactory.Remove(this, ds_out, false);
                    if (cRes != TzCommandError.NoError)
                        return cRes;
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Wraps the list overload for a single ID and returns that ID's leaf list. The list is
        /// empty when the ID is inactive or belongs to another client.
        /// </summary>
        internal TzCommandError GetCostCenterGroupItems(int costCenterID, out List<int> childCostCenters)
        {
            List<int> costCenters = new List<int>();
            costCenters.Add(costCenterID);
            childCostCenters = new List<int>();

            Dictionary<int, List<int>> temp;
            TzCommandError cRes = this.GetCostCenterGroupItems(costCenters, out temp);
            if (cRes != TzCommandError.NoError)
                return cRes;
            childCostCenters = temp[costCenterID];
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Maps each requested cost-center ID to the IDs of the leaf (non-group) cost centers it
        /// stands for. All active cost centers of the client are read in one query, and groups are
        /// then expanded in memory. A non-group maps to a list holding only itself. A duplicate ID
        /// in the input is handled once.
        /// </summary>
        internal TzCommandError GetCostCenterGroupItems(List<int> costCenters, out Dictionary<int, List<int>> childCostCenters)
        {
            TzCommandError cRes = TzCommandError.NoError;

            TzDBManager dbMan = new TzDBManager(this);
            childCostCenters = new Dictionary<int, List<int>>();
            DataTable dt = null;

            dbMan.Table = TzTable.CostCenter;
            // Only ID, parent group and group flag are needed for the in-memory walk.
            dbMan.SelFlt = dbMan.SelFlt.Empty | TzCostCenterFilter.CostCenterID | TzCostCenterFilter.GroupFID | TzCostCenterFilter.IsGroup;
            dbMan.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.Equal, this.ClientID);
            // Inactive cost centers are left out here, so they never appear as children and are
            // not found as requested IDs.
            dbMan.Criteria.Add(TzCostCenterFilter.IsInactive, TzSQLOperator.Equal, false);

            cRes = dbMan.dbSelect(out dt);
            if (cRes != TzCommandError.NoError)
                return cRes;

            foreach (int costCenterID in costCenters)
            {
                if (!childCostCenters.ContainsKey(costCenterID))
                {
                    var childsList = new List<int>();
                    childCostCenters.Add(costCenterID, childsList);

                    // DataTable.Select takes a filter expression; the integer ID is formatted
                    // straight into it.
                    var rows = dt.Select($"costCenterID = {costCenterID}");
                    // An ID not in the active set keeps the empty list already stored in the
                    // dictionary.
                    if (rows.Length == 0) //costCenter inactiv, special handling in caller
                    {
                        continue;
                    }
                    if (!(bool)rows[0][colNameStr.isGroup])
                    {
                        childsList.Add(costCenterID);
                    }
                    else
                    {
                        // Replaces the empty list with the group's expanded leaves.
                        childCostCenters[costCenterID] = this.GetChilds(dt, costCenterID);
                    }
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Collects, depth first, the leaf cost-center IDs under a group. Example: group 10 holding
        /// leaf 11 and group 12, where 12 holds leaf 13, yields [11, 13].
        /// </summary>
        private List<int> GetChilds(DataTable dtCostCenter, int currentGroupID)
        {
            var childsList = new List<int>();
            foreach (var row in dtCostCenter.Select($"groupFID = {currentGroupID}"))
            {
                if (!(bool)row[colNameStr.isGroup])
                {
                    childsList.Add((int)row["costCenterID"]);
                }
                else
                {
                    // Nested groups are expanded recursively, so only leaves are ever added.
                    childsList.AddRange(this.GetChilds(dtCostCenter, (int)row["costCenterID"]));
                }
            }
            return childsList;
        }

        /// <summary>
        /// Returns every counter-detail row that belongs to the counter given in the first
        /// CounterDetail input row.
        /// </summary>
        internal TzCommandError bllGetCOACounter()
        {
            TzCommandError cRes = CheckOnInputValues(ds_in, TzTableStr.CounterDetail, 1, colNameStr.counterFID, typeof(int));
            if (cRes != TzCommandError.NoError)
                return cRes;

            int counterFID = (int)this.ds_in.Tables[TzTableStr.CounterDetail].Rows[0][colNameStr.counterFID];

            TzDBManager dbMan = new TzDBManager(this, TzTable.CounterDetail);
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.Criteria.Add(TzCounterDetailFilter.CounterFID, TzSQLOperator.Equal, counterFID);
            
            DataTable dtCOACounter;
            cRes = dbMan.dbSelect(out dtCOACounter);
            if (cRes != TzCommandError.NoError)
                return cRes;

            this.AddOutTable(dtCOACounter, null, true);

            return cRes;
        }

        /// <summary>
        /// Adds, updates or removes one item (coaTreeViewFID) under a counter node (counterFID) in
        /// the chart-of-accounts tree. Both nodes must exist and share the same COA and accounting
        /// area. If the item is itself a counter, the method checks that this would not create a
        /// cycle. It then writes the counter detail and returns the request with the counter's new
        /// balance.
        /// </summary>
        internal TzCommandError bllSetCOACounter()
        {
            TzCommandError cRes = CheckOnInputValues(
                    ds_in, TzTableStr.CounterDetail, 1,
                    colNameStr.coaTreeViewFID, typeof(Int32),
                    colNameStr.counterFID, typeof(Int32),
                    colNameStr.state, typeof(Int32)
                );
            if (cRes != TzCommandError.NoError)
                return cRes;

            DataRow drRequestRow = this.ds_in.Tables[TzTableStr.CounterDetail].Rows[0];

            if (drRequestRow == null)
                return cRes;

            DataColumnCollection cols = drRequestRow.Table.Columns;
            if (!cols.Contains(colNameStr.counterFID) ||
                !cols.Contains(colNameStr.coaTreeViewFID) ||
                !cols.Contains(colNameStr.state))
                return cRes;

            int counterFID = (int)drRequestRow[colNameStr.counterFID];
            int coaTreeViewFID = (int)drRequestRow[colNameStr.coaTreeViewFID];
            // The state column is converted to a byte before being cast to TzTreeItemState, so any
            // numeric type in the column is accepted.
            TzTreeItemState state = (TzTreeItemState)Convert.ToByte(drRequestRow[colNameStr.state]);

            // Both nodes must be real rows, not the no-entry ID.
            if (counterFID == ObbenixInterfaces.cTzRowIDnoEntry || coaTreeViewFID == ObbenixInterfaces.cTzRowIDnoEntry)
                return TzCommandError.sqldbCOATreeViewNodeNotFound;

            // A counter cannot contain itself.
            if (counterFID == coaTreeViewFID)
                return TzCommandError.sqldbCounterItemsBelongToSameAccountArea;

            TzDBManager dbMan = new TzDBManager(this, TzTable.COATreeView);
            dbMan.Table = TzTable.COATreeView;
            // The first lookup reads the counter's node; the second, below, reads the item's node.
            dbMan.SelFlt = dbMan.SelFlt | TzCOATreeViewFilter.COAFID | TzCOATreeViewFilter.AccAreaFID | TzCOATreeViewFilter.Type;
            dbMan.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.Equal, counterFID);
            DataTable dtCOATreeView;
            cRes = dbMan.dbSelect(out dtCOATreeView);
            if (cRes != TzCommandError.NoError)
                return cRes;

            if (dtCOATreeView.Rows.Count == 0)
                return TzCommandError.sqldbCOATreeViewNodeNotFound;

            int counterCOATreeViewFID = (int)dtCOATreeView.Rows[0][colNameStr.coaFID];
            int counterCOATreeViewAccAreaFID = (int)dtCOATreeView.Rows[0][colNameStr.accAreaFID];

            dbMan.Table = TzTable.COATreeView;
            dbMan.SelFlt = dbMan.SelFlt | TzCOATreeViewFilter.COAFID | TzCOATreeViewFilter.AccAreaFID | TzCOATreeViewFilter.Type;
            dbMan.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.Equal, coaTreeViewFID);
            cRes = dbMan.dbSelect(out dtCOATreeView);
            if (cRes != TzCommandError.NoError)
                return cRes;

            if (dtCOATreeView.Rows.Count == 0)
                return TzCommandError.sqldbCOATreeViewNodeNotFound;

            int itemCOATreeViewFID = (int)dtCOATreeView.Rows[0][colNameStr.coaFID];
            int itemCOATreeViewAccAreaFID = (int)dtCOATreeView.Rows[0][colNameStr.accAreaFID];
            TzTreeItemType itemType = (TzTreeItemType)((byte)dtCOATreeView.Rows[0][colNameStr.type]);

            // Items may only be attached to a counter in the same COA and accounting area.
            if (counterCOATreeViewFID != itemCOATreeViewFID || counterCOATreeViewAccAreaFID != itemCOATreeViewAccAreaFID)
                return TzCommandError.UnknownCOAIDError;

            // Cost-center and profit-center nodes cannot be counted.
            if (itemType == TzTreeItemType.CostCenter || itemType == TzTreeItemType.ProfitCenter)
                return TzCommandError.sqldbCOATreeViewItemTypesNotSupported;

            Boolean Loop = true;

            // Walks down one level per query through counter details whose items are counters,
            // starting from the new item. If counterFID is reached, adding the item would make the
            // counter count itself. The walk stops when a level adds no new ID. Example: counter 5
            // gains counter 8, 8 holds counter 9, and 9 holds 5, so an error is returned.
            if (itemType == TzTreeItemType.Counter)
            {
                List<int> belowItemsList = new List<int>();
                belowItemsList.Add(coaTreeViewFID);

                while (belowItemsList.Count != 0 & Loop == true)
                {
                    dbMan.Table = TzTable.CounterDetail;
                    dbMan.SelFlt = dbMan.SelFlt | TzCounterDetailFilter.COATreeViewFID;
                    dbMan.Criteria.Add(TzCounterDetailFilter.CounterFID, TzSQLOperator.In, belowItemsList);
                    // Only detail rows whose item type is Counter are followed, since other items
                    // cannot contain anything.
                    dbMan.Criteria.Add(TzCounterDetailFrnFilter.COATypeAlias, TzSQLOperator.Equal, (Byte)TzTreeItemType.Counter);
                    DataTable dtCounterDetail;
                    cRes = dbMan.dbSelect(out dtCounterDetail);
                    if (cRes != TzCommandError.NoError)
                        return cRes;

                    Loop = false;
                    // The list is rebuilt from this level's results, so each query covers only the
                    // next level down.
                    belowItemsList.Clear();

                    foreach (DataRow drCounterDetail in dtCounterDetail.Rows)
                    {
                        int tmpCOATreeViewFID = (int)drCounterDetail[colNameStr.coaTreeViewFID];

                        if (tmpCOATreeViewFID == counterFID)
                            return TzCommandError.sqldbCounterItemsAddToRecursive;

                        if (!belowItemsList.Contains(tmpCOATreeViewFID))
                        {
                            belowItemsList.Add(tmpCOATreeViewFID);
                            Loop = true;
                        }
                    }

                }
            }
            dbMan.Table = TzTable.CounterDetail;
            dbMan.SelFlt = dbMan.SelFlt.Empty | TzCounterDetailFilter.CounterDetailID;
            dbMan.Criteria.Add(TzCounterDetailFilter.CounterFID, TzSQLOperator.Equal, counterFID);
            dbMan.Criteria.Add(TzCounterDetailFilter.COATreeViewFID, TzSQLOperator.Equal, coaTreeViewFID);
            DataTable dtCounterDetail0;
            cRes = dbMan.dbSelect(out dtCounterDetail0);
            if (cRes != TzCommandError.NoError)
                return cRes;

            int counterDetID;

            // An existing detail for this exact counter/item pair is reused; any other row count
            // is treated as no existing row.
            if (dtCounterDetail0.Rows.Count == 1)
                counterDetID = (int)dtCounterDetail0.Rows[0][colNameStr.counterDetID];
            else
                counterDetID = ObbenixInterfaces.cTzRowIDnoEntry;

            // State 2: Delete
            Boolean amount = false;
            // SubtractFull removes the link by its detail ID.
            if (state == TzTreeItemState.SubtractFull)
            {
                dbMan.Reset();
                dbMan.Criteria.Add(TzCounterDetailFilter.CounterDetailID, TzSQLOperator.Equal, counterDetID);
                cRes = dbMan.dbDelete();
                if (cRes != TzCommandError.NoError)
                    return cRes;
            }
            else
            {
                // State 0,1: Insert/Update
                if (state == TzTreeItemState.AddFull)
                    amount = true;
                if (state == TzTreeItemState.Add)
                    amount = false;

                // Reset clears the earlier query setup before the data row is filled for the
                // write.
                dbMan.Reset();
                dbMan.DataRow[TzCounterDetailFilter.CounterDetailID].Value = counterDetID;
                dbMan.DataRow[TzCounterDetailFilter.CounterFID].Value = counterFID;
                dbMan.DataRow[TzCounterDetailFilter.COATreeViewFID].Value = coaTreeViewFID;
                dbMan.DataRow[TzCounterDetailFilter.COA_All].Value = amount;


                // Insert NEW CounterDetail
                if (counterDetID == ObbenixInterfaces.cTzRowIDnoEntry)
                {
                    cRes = dbMan.dbInsert();
                    if (cRes != TzCommandError.NoError)
                        return cRes;
                }
                // Update CounterDetail
                else
                {
                    dbMan.UpdFlt = dbMan.UpdFlt | TzCounterDetailFilter.COA_All;
                    dbMan.Criteria.Add(TzCounterDetailFilter.CounterDetailID, TzSQLOperator.Equal, counterDetID);
                    cRes = dbMan.dbUpdate();
                    if (cRes != TzCommandError.NoError)
                        return cRes;
                }
            }

            //* Update RootNode
            TzNetClient.COAItemManager oItemManager = new TzNetClient.COAItemManager(this);
            // Runs on every successful write, and its Balance is what is reported back.
            cRes = oItemManager.SetRootItem(counterFID);
            if (cRes != TzCommandError.NoError)
                return cRes;

            // A copy of the request is used so ds_in is left unchanged; it gains a balance column
            // carrying the balance from the item manager.
            DataTable dtRequest = this.ds_in.Tables[TzTableStr.CounterDetail].Copy();
            dtRequest.Columns.Add("balance", typeof(decimal));
            dtRequest.Rows[0]["balance"] = oItemManager.Balance;

            this.AddOutTable(dtRequest, null, true);

            return cRes;
        }

        /// <summary>
        /// Returns the financial-report trees of one client, sorted by OrderBy. It uses the session
        /// client unless the input supplies an optional clientFID.
        /// </summary>
        internal TzCommandError bllGetFRTree()
        {
            TzCommandError cRes = TzCommandError.NoError;

            int clientID = ClientID;
            if (TzDataManager.CheckOptionalInputValues(this, TzTable.FRTree, 1, new TzFilter(typeof(TzFRTreeFilter)).Empty | TzFRTreeFilter.ClientFID) == TzCommandError.NoError)
            {
                // The optional clientFID from the first input row replaces the session client.
                clientID = (int)ds_in.Tables["FrTree"].Rows[0]["clientFID"];
            }

            DataTable dtTzFRTreeView;

            TzDBManager dbMan = new TzDBManager(this);
            dbMan.Table = TzTable.FRTree;
            dbMan.SelFlt = dbMan.SelFlt.All;

            dbMan.Criteria.Add(TzFRTreeFilter.ClientFID, TzSQLOperator.Equal, clientID);
            dbMan.Order.Add(TzFRTreeFilter.OrderBy);

            cRes = dbMan.dbSelect(out dtTzFRTreeView);
            if (cRes != TzCommandError.NoError)
                return cRes;

            this.AddOutTable(dtTzFRTreeView, null, true);

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Returns two tables for the session client: its report trees sorted by OrderBy, and all
        /// of its tree-view rows with the Type and CSType foreign columns.
        /// </summary>
        internal TzCommandError bllGetFRTrees()
        {
            TzCommandError cRes = TzCommandError.NoError;

            DataTable dtTzFRTreeView;

            TzDBManager dbMan = new TzDBManager(this);
            dbMan.Table = TzTable.FRTree;
            dbMan.SelFlt = dbMan.SelFlt.All;

            dbMan.Criteria.Add(TzFRTreeFilter.ClientFID, TzSQLOperator.Equal, this.ClientID);
            dbMan.Order.Add(TzFRTreeFilter.OrderBy);

            cRes = dbMan.dbSelect(out dtTzFRTreeView);
            if (cRes != TzCommandError.NoError)
                return cRes;

            // get FRTreeViews
            dbMan.Table = TzTable.FRTreeView;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzFRTreeViewFrnFilter.Type | TzFRTreeViewFrnFilter.CSType;

            dbMan.Criteria.Add(TzFRTreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, this.ClientID);

            DataTable dtTzFRTreeTreeTree = null;

            cRes = dbMan.dbSelect(out dtTzFRTreeTreeTree);
            if (cRes != TzCommandError.NoError)
                return cRes;

            this.AddOutTable(dtTzFRTreeView, null, true);
            this.AddOutTable(dtTzFRTreeTreeTree, null, true);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Returns the report tree views of a client identified by the ClientGuid in the input
        /// rather than by the session. The GUID is resolved to a database and client ID, and the
        /// SQL connection is initialised on that database first.
        /// </summary>
        internal TzCommandError bllGetFRTreeViewNodata()
        {
            TzCommandError cRes = CheckOnInputValues(ds_in, "FRTreeView", 1, TzCommonColumn.ClientGuid, typeof(Guid));
            if (cRes != TzCommandError.NoError)
                return cRes;

            Guid _guid = (Guid)this.ds_in.Tables["FRTreeView"].Rows[0][TzCommonColumn.ClientGuid];
            int clientID;
            // FindDB returns the database for the GUID and, through the out parameter, the client
            // ID used in the criteria below.
            ObbenixDB conIfx = this.sqlHelper.FindDB(_guid, out clientID);
            // The connection is set up before the TzDBManager is created and the select runs.
            cRes = sqlHelper.InitSQL(conIfx, null, true, null, false, false, true);
            if (cRes != TzCommandError.NoError)
                return cRes;

            TzDBManager dbMan = new TzDBManager(this);

            dbMan.Table = TzTable.FRTreeView;
            dbMan.SelFlt = dbMan.SelFlt.All;
            // Adds the node type and the owning tree's name to each tree-view row.
            dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzFRTreeViewFrnFilter.Type | TzFRTreeViewFrnFilter.FRTreeName;

            dbMan.Criteria.Add(TzFRTreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, clientID);

            DataTable dtTzFRTreeView = null;
            cRes = dbMan.dbSelect(out dtTzFRTreeView);
            if (cRes != TzCommandError.NoError)
                return cRes;

            this.AddOutTable(dtTzFRTreeView, null, true);
            return cRes;
        }

    }
}
