/*
 * Reads and writes cost center redistribution shares and charts of accounts for TzNetClient
 * through TzDBManager. Each handler reuses one TzDBManager for a chain of calls, setting Table,
 * SelFlt and Criteria again before each dbSelect, dbInsert, dbUpdate, dbDelete or dbCount. Each
 * handler returns the first error it meets. Inputs come from the incoming tables (ds_in,
 * GetDataTableIn), and results go back through AddOutTable. Creating a chart can copy another
 * chart's tree, counters, views, view states and assignments, giving them negative placeholder ids
 * before one TzDataManager import.
 */
using System.Collections.Generic;
using System.Data;
using IxtaVik;
using SlTypedRow = IxtaVik.TzDataRow;

namespace JalraRex;

public partial class TzNetClient
{
  /// <summary>
  /// Replaces every stored CostCenterMethod row of costCenterID with the incoming rows. It checks
  /// each incoming row, inserts it, then reads the stored set back for output.
  /// </summary>
  private TzCommandError SaveCostCenterMethod(int costCenterID) {
    TzCommandError commandError = TzCommandError.cmdNone;
    TzDataTable tzDataTable = new TzDataTable(TzTable.CostCenterMethod, this.ds_in);
    // An empty input table is rejected before anything is deleted.
    if (tzDataTable.Rows.Count is 0) {
      return TzCommandError.kTzXPleaseSelectARedistributionSchemeToBeAssigned;
    }

    var tzDBManager = new TzDBManager(this, false);
    tzDBManager.Table = TzTable.CostCenterMethod;
    tzDBManager.Criteria.Add(TzCostCenterMethodFilter.CostCenterId, TzSQLOperator.Equal, costCenterID, true);
    // The old rows are deleted before any incoming row is checked, so the loop below writes into
    // an empty set for this cost center.
    commandError = tzDBManager.dbDelete();

    if (commandError != 0) {
      return commandError;
    }

    decimal sum = 0;
    DataTable? costCenterTable = null;

    // Fetches the ids of the client's cost centers that are active or distributing. The group
    // makes the two flags alternatives, both combined with the ClientID condition.
    tzDBManager.Table = TzTable.CostCenter;
    tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzCostCenterFilter.Id;
    tzDBManager.Criteria.Add(TzCostCenterFilter.ClientID, TzSQLOperator.Equal, this.ClientID, true);
    tzDBManager.Criteria.BeginGroup();
    tzDBManager.Criteria.Add(TzCostCenterFrnFilter.IsActive, TzSQLOperator.Equal, true, true);
    tzDBManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
    tzDBManager.Criteria.Add(TzCostCenterFilter.IsDistributing, TzSQLOperator.Equal, true, true);
    tzDBManager.Criteria.EndGroup();
    commandError = tzDBManager.dbSelect(out costCenterTable);

    if (commandError != 0) {
      return commandError;
    }

    foreach (TzDataRow tzRow in tzDataTable.Rows) {
      // The share total builds up row by row, and each row is tested as it is added. With 60, 30
      // and 20, the third row brings the total to 110 and the method returns there, after the
      // first two rows were already inserted. Totals of exactly 100 or below pass, because no
      // minimum is checked.
      sum +=
          tzRow[TzCostCenterMethodFilter.Percent].DecimalValue;

      if (sum > 100) {
        return TzCommandError.kTzRedistributionCouldNotBeSaved;
      }

      int destinationCostCenterId = tzRow[TzCostCenterMethodFilter.DestinationCostCenterId].IntValue;

      if (destinationCostCenterId == costCenterID) {
        return TzCommandError.kTzCostsMustNotBeAssignedToForwardToTheCostCenterToRedistribute;
      }

      // A destination found among the active or distributing cost centers fetched above is
      // refused. The DataTable.Select expression names the column costCenterID.
      if (costCenterTable.Select(string.Format("costCenterID = {0}", destinationCostCenterId)).Length > 0) {
        return TzCommandError.kTzCostsMustNotBeAssignedToTheSameCostCenter;
      }

      TzDataTable? tzDataTable_Tmp = null;

      tzDBManager.Table = TzTable.CostCenter;
      tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzCostCenterFilter.IsARedistributionScheme;
      // Looks up the destination by id to read only its IsARedistributionScheme flag.
      tzDBManager.Criteria.Add(TzCostCenterFilter.Id, TzSQLOperator.Equal, tzRow[TzCostCenterMethodFilter.DestinationCostCenterId].IntValue, true);

      commandError = tzDBManager.dbSelect(out tzDataTable_Tmp);

      if (commandError != 0) {
        return commandError;
      }

      // No row means the destination id does not exist as a cost center.
      if (tzDataTable_Tmp.Rows.Count is 0) {
        return TzCommandError.kTzXTheRedistributionSchemeWithID0DoesNotExist;
      }

      // Shares may not point at another redistribution scheme, so schemes cannot be chained.
      if (tzDataTable_Tmp.Rows[0][TzCostCenterFilter.IsARedistributionScheme].BooleanValue) {
        return TzCommandError.kTzThrowingCostsOnToDifferentRedistributionSchemeIsNotAllowed;
      }

      // ID -1 makes dbInsert treat the row as new. The owner column is overwritten, so whatever
      // cost center the input named, the row belongs to costCenterID.
      tzRow.ID = -1;

      tzRow[TzCostCenterMethodFilter.CostCenterId].Value = costCenterID;

      tzDBManager.DataRow = tzRow;

      commandError = tzDBManager.dbInsert();

      if (commandError != 0) {
        return commandError;
      }
    }

    tzDBManager.Table = TzTable.CostCenterMethod;
    tzDBManager.SelFlt = tzDBManager.SelFlt.All;
    // Reads back every stored row and adds the foreign Type and TypeString fields, so the output
    // shows the saved state rather than the raw input.
    tzDBManager.FrnFlt = tzDBManager.FrnFlt.Empty | TzCostCenterMethodFrnFilter.Type | TzCostCenterMethodFrnFilter.TypeString;
    tzDBManager.Criteria.Add(TzCostCenterMethodFilter.CostCenterId, TzSQLOperator.Equal, costCenterID, true);

    tzDataTable = null;
    commandError = tzDBManager.dbSelect(out tzDataTable);

    if (commandError != 0) {
      return commandError;
    }

    this.AddOutTable(tzDataTable);
    return commandError;
  }

  /// <summary>
  /// Returns the client's chart-of-accounts list and its view rows as two output tables.
  /// GetAccAreas runs between the two reads and before either table is added.
  /// </summary>
  internal TzCommandError bllGetCoa()
  {
    var commandError = TzCommandError.cmdNone;

    var tzDBManager = new TzDBManager(this, false);
    tzDBManager.Table = TzTable.COA;
    // XOR takes ClientID out of the full column set; the filter still uses it.
    tzDBManager.SelFlt = tzDBManager.SelFlt.All ^ TzCOAFilter.ClientID;
    tzDBManager.Criteria.Add(TzCOAFilter.ClientID, TzSQLOperator.Equal, ClientID, true);

    DataTable? dataTable_COAList = null;
    // Descending on Deleted lists rows flagged as deleted first. Within each group, rows are
    // sorted by account name.
    tzDBManager.Order.Add(TzCOAFilter.Deleted, SortOrder.Descending);
    tzDBManager.Order.Add(TzCOAFilter.AccName);
    commandError = tzDBManager.dbSelect(out dataTable_COAList); // COA List

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    tzDBManager.Table = TzTable.COAView;
    tzDBManager.SelFlt = tzDBManager.SelFlt.All;
    tzDBManager.Criteria.Add(TzCOAViewFrnFilter.ClientID, TzSQLOperator.Equal, ClientID, true);

    DataTable? dataTable_COAListWithValues = null;
    commandError = tzDBManager.dbSelect(out dataTable_COAListWithValues); // COApRE List

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    // Any error from GetAccAreas ends the call before either table reaches the output.
    commandError = GetAccAreas();

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    AddOutTable(dataTable_COAList);
    AddOutTable(dataTable_COAListWithValues);

    return commandError;
  }

  /// <summary>
  /// Saves one chart-of-accounts row. ID -1 creates a new chart, which may copy from the chart in
  /// OldCoaID. Any other ID renames that chart. In both cases the stored chart and its view rows
  /// are returned.
  /// </summary>
  internal TzCommandError bllSaveCoa()
  {
    var commandError = TzCommandError.cmdNone;

    // Requires exactly one incoming COA row carrying ID, AccName and OldCoaID.
    commandError =
        TzDataManager.CheckInputValues(this, TzTable.COA, 1,
            TzFilter.EmptyFilter | TzCOAFilter.ID | TzCOAFilter.AccName | TzCOAFrnFilter.OldCoaID);

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    var tzRow = new SlTypedRow(this.GetDataTableIn(TzTable.COA).Rows[0]);

    var ID = tzRow.PKey.IntValue;

    var accName = tzRow[TzCOAFilter.AccName].StringValue;

    var oldCoaId = tzRow[TzCOAFrnFilter.OldCoaID].IntValue;

    // Builds a fresh row holding only ID, name and Deleted=false, so other input columns never
    // reach the database.
    var tmpCOARow = new SlTypedRow(TzTable.COA);

    tmpCOARow[TzCOAFilter.ID].Value = ID;

    tmpCOARow[TzCOAFilter.AccName].Value = accName;

    tmpCOARow[TzCOAFilter.Deleted].Value = false;

    var tzDBManager = new TzDBManager(this, false);
    var lExpected = 0;
    tzDBManager.Table = TzTable.COA;
    tzDBManager.Criteria.Add(TzCOAFilter.AccName, TzSQLOperator.Equal, tmpCOARow[TzCOAFilter.AccName].Value, true);
    tzDBManager.Criteria.Add(TzCOAFilter.ClientID, TzSQLOperator.Equal, ClientID, true);

    // Counts the client's charts that already use this name. The count includes the chart being
    // renamed, so saving a chart under its current name also returns kTzAccountNameAlreadyUsed.
    commandError = tzDBManager.dbCount(out lExpected);

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    if (lExpected != 0)
    {
      return TzCommandError.kTzAccountNameAlreadyUsed;
    }

    if (ID is not -1)
    {
      if (!Access(TzAccessMethod.amUpdate))
      {
        return TzCommandError.kTzYouAreNotAuthorizedForThisDataManipulation;
      }

      tzDBManager.DataRow = tmpCOARow;
      // Only AccName is written. The ClientID criterion keeps the update within this client's
      // charts.
      tzDBManager.UpdFlt = tzDBManager.UpdFlt.Empty | TzCOAFilter.AccName;
      tzDBManager.Criteria.Add(TzCOAFilter.ID, TzSQLOperator.Equal, ID, true);
      tzDBManager.Criteria.Add(TzCOAFilter.ClientID, TzSQLOperator.Equal, ClientID, true);

      commandError = tzDBManager.dbUpdate();

      if (commandError is not TzCommandError.cmdNone)
      {
        return commandError;
      }
    }
    else
    {
      if (!Access(TzAccessMethod.amInsert))
      {
        return TzCommandError.kTzYouAreNotAuthorizedForThisDataManipulation;
      }

      var dataSet = new DataSet();

      // Placeholder id for the new chart, written into every copied row's chart column. The import
      // resolves it, and LastID later supplies the real id.
      ID = -2;

      if (oldCoaId is not -1)
      {
        var oldCOAId = oldCoaId;

        tzDBManager.Table = TzTable.COATreeView;
        tzDBManager.SelFlt = tzDBManager.SelFlt.All;
        tzDBManager.Criteria.Add(TzCOATreeViewFilter.COAId, TzSQLOperator.Equal, oldCOAId, true);
        // This condition uses TZ_CI.ClientID, not the ClientID property used elsewhere in the
        // method.
        tzDBManager.Criteria.Add(TzCOATreeViewFrnFilter.ClientId, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        tzDBManager.Order.Add(TzCOATreeViewFilter.Sum);

        TzDataTable? tzDataTable_ExistingTree = null;
        commandError = tzDBManager.dbSelect(out tzDataTable_ExistingTree);

        if (commandError is not TzCommandError.cmdNone)
        {
          return commandError;
        }

        foreach (TzDataRow treeRow in tzDataTable_ExistingTree.Rows)
        {
          treeRow[TzCOATreeViewFilter.COAId].Value = ID;
        }

        var b_Unused_OptimizeVisibility = false;

        // The tree rows are exported in the order CoaTreeBuilder.Sort returns, not in the order
        // they were selected.
        var dataTable_Sorted = CoaTreeBuilder.Sort(
            tzDataTable_ExistingTree, null, out b_Unused_OptimizeVisibility);

        dataTable_Sorted.ExportToDataSet(dataSet);

        tzDBManager.Table = TzTable.CounterDetail;
        tzDBManager.Criteria.Add(TzCounterDetailFrnFilter.CounterId, TzSQLOperator.Equal, oldCOAId, true);
        tzDBManager.SelFlt = tzDBManager.SelFlt.All;

        TzDataTable? tzDataTable_Counters = null;
        commandError = tzDBManager.dbSelect(out tzDataTable_Counters);

        if (commandError is not TzCommandError.cmdNone)
        {
          return commandError;
        }

        foreach (TzDataRow counterRow in tzDataTable_Counters.Rows)
        {
          // ID -1 marks the counter rows as new, the same value that selects the insert path in
          // this method.
          counterRow.ID = -1;
        }

        tzDBManager.Table = TzTable.COAView;
        tzDBManager.Criteria.Add(TzCOAViewFilter.COAId, TzSQLOperator.Equal, oldCOAId, true);
        tzDBManager.SelFlt = tzDBManager.SelFlt.All;

        TzDataTable? tzDataTable_COAView = null;
        commandError = tzDBManager.dbSelect(out tzDataTable_COAView);

        if (commandError is not TzCommandError.cmdNone)
        {
          return commandError;
        }

        var dictionary_Temp = new Dictionary<int, int>();
        // Gives each view row a new id counting down from -2, and remembers old id to new id.
        // Three view rows with ids 7, 8 and 9 become -2, -3 and -4. This -2 lives in the view
        // table, separate from the chart placeholder -2.
        var tempId = -1;

        foreach (TzDataRow viewRow in tzDataTable_COAView.Rows)
        {
          dictionary_Temp.Add(
            viewRow.ID, tempId = tempId - 1);
          viewRow.ID = tempId;
          viewRow[TzCOAViewFilter.COAId].Value = ID;
        }

        tzDBManager.Table = TzTable.COATreeViewState;
        tzDBManager.Criteria.Add(TzCOATreeViewStateFrnFilter.COAId, TzSQLOperator.Equal, oldCOAId, true);
        tzDBManager.SelFlt = tzDBManager.SelFlt.All;

        TzDataTable? tzDataTable_COATreeState = null;
        commandError = tzDBManager.dbSelect(out tzDataTable_COATreeState);

        if (commandError is not TzCommandError.cmdNone)
        {
          return commandError;
        }

        foreach (TzDataRow stateRow in tzDataTable_COATreeState.Rows)
        {
          stateRow.ID = -1;
          // A view state's CoaId holds a view row id and is remapped through the dictionary. A
          // state pointing at a view row not copied above makes the indexer throw
          // KeyNotFoundException.
          stateRow[TzCOATreeViewStateFilter.CoaId].Value = dictionary_Temp[
            stateRow[TzCOATreeViewStateFilter.CoaId].IntValue];
        }

        tzDBManager.Table = TzTable.SubsidiaryAccountAssignment;
        tzDBManager.Criteria.Add(TzAssignmentFrnFilter.COAId, TzSQLOperator.Equal, oldCOAId, true);
        tzDBManager.SelFlt = tzDBManager.SelFlt.All;

        TzDataTable? tzDataTable_Assignments = null;
        commandError = tzDBManager.dbSelect(out tzDataTable_Assignments);

        if (commandError is not TzCommandError.cmdNone)
        {
          return commandError;
        }

        foreach (TzDataRow assignmentRow in tzDataTable_Assignments.Rows)
        {
          assignmentRow.ID = -1;
        }

        tzDataTable_Counters.ExportToDataSet(dataSet);
        tzDataTable_COAView.ExportToDataSet(dataSet);
        tzDataTable_COATreeState.ExportToDataSet(dataSet);
        tzDataTable_Assignments.ExportToDataSet(dataSet);
      }

      // The new chart row takes the same -2 that the copied rows now point at.
      tmpCOARow[TzCOAFilter.ID].Value = ID;

      dataSet.Tables.Add(tmpCOARow.ExportToDataTable());

      tzDBManager.Table = TzTable.AccountArea;
      tzDBManager.SelFlt = tzDBManager.SelFlt.All;
      tzDBManager.Criteria.Add(TzAccountAreaFilter.ClientID, TzSQLOperator.Equal, ClientID, true);
      tzDBManager.Order.Add(TzAccountAreaFilter.Area);

      DataTable? accArea = null;
      commandError = tzDBManager.dbSelect(out accArea); // Neu aufnehmen

      if (commandError is not TzCommandError.cmdNone)
      {
        return commandError;
      }

      // The client's account areas, sorted by Area, go into the same DataSet as the chart data.
      dataSet.Tables.Add(accArea);

      var dataManager = new TzDataManager(this, true);

      // One import writes the chart and all copied tables together; the filter names the tables it
      // handles.
      commandError = dataManager.Import(
          TzImportKind.ImportCoASeaBowef,
          TzFilter.EmptyFilter | TzTable.COA | TzTable.COAView | TzTable.COATreeView |
          TzTable.CounterDetail | TzTable.COATreeViewState | TzTable.SubsidiaryAccountAssignment,
          dataSet, false);

      if (commandError is not TzCommandError.cmdNone)
      {
        return commandError;
      }

      // Replaces the placeholder with the id the COA manager assigned during the import.
      ID = ((TzCOAManager)dataManager.GetManager(TzTable.COA))!.LastID;
    }

    // Both branches end here with a real ID, so the output always shows the stored chart and its
    // views.
    tzDBManager.Table = TzTable.COA;
    tzDBManager.SelFlt = tzDBManager.SelFlt.All;
    tzDBManager.Criteria.Add(TzCOAFilter.ID, TzSQLOperator.Equal, ID, true);

    DataTable? dataTable_COAData = null;
    commandError = tzDBManager.dbSelect(out dataTable_COAData); // COA

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    tzDBManager.Table = TzTable.COAView;
    tzDBManager.SelFlt = tzDBManager.SelFlt.All;
    tzDBManager.Criteria.Add(TzCOAViewFilter.COAId, TzSQLOperator.Equal, ID, true);

    DataTable? dataTable_COA_RE = null;
    commandError = tzDBManager.dbSelect(out dataTable_COA_RE); // COAView

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    AddOutTable(dataTable_COAData);
    AddOutTable(dataTable_COA_RE);

    return commandError;
  }

  /// <summary>
  /// Deletes one chart of accounts and every row that refers to it, then echoes the input row back.
  /// </summary>
  internal TzCommandError bllDeleteCoa()
  {
    var commandError = TzCommandError.cmdNone;

    commandError =
        TzDataManager.CheckInputValues(this, TzTable.COA, 1, TzFilter.EmptyFilter | TzCOAFilter.ID);

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    var dataTableIn = GetDataTableIn(TzTable.COA);
    var tzRow_COA = new SlTypedRow(dataTableIn.Rows[0]);

    var tzDBManager = new TzDBManager(this, false);
    tzDBManager.Table = TzTable.COA;
    // Reads only the Deleted flag, and only for a chart of this client. The later deletes filter
    // by chart id alone and rely on this check.
    tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzCOAFilter.Deleted;
    tzDBManager.Criteria.Add(TzCOAFilter.ClientID, TzSQLOperator.Equal, ClientID, true);
    tzDBManager.Criteria.Add(TzCOAFilter.ID, TzSQLOperator.Equal, tzRow_COA.PKey.IntValue, true);
    DataTable? coaTableAlreadyDeleted = null;
    commandError = tzDBManager.dbSelect(out coaTableAlreadyDeleted);

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    // Zero rows, meaning an unknown id or another client's chart, ends the call before any delete.
    if (coaTableAlreadyDeleted.Rows.Count != 1)
    {
      return TzCommandError.kTzNoCoaAssignedToId;
    }

    var tzRow_AlreadyDeleted = new SlTypedRow(coaTableAlreadyDeleted.Rows[0]);
    // A chart flagged as deleted is refused and is not removed for good.
    if (tzRow_AlreadyDeleted[TzCOAFilter.Deleted].BooleanValue)
    {
      return TzCommandError.kTzCoaItemAlreadyDeleted;
    }

    // Dependent tables are cleared first: counters, tree, tree states, then views.
    tzDBManager.Table = TzTable.CounterDetail;
    tzDBManager.Criteria.Add(TzCounterDetailFrnFilter.CounterId, TzSQLOperator.Equal, tzRow_COA.PKey.IntValue, true);
    commandError = tzDBManager.dbDelete();

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    tzDBManager.Table = TzTable.COATreeView;
    tzDBManager.Criteria.Add(TzCOATreeViewFilter.COAId, TzSQLOperator.Equal, tzRow_COA.PKey.IntValue, true);
    commandError = tzDBManager.dbDelete();

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    tzDBManager.Table = TzTable.COATreeViewState;
    tzDBManager.Criteria.Add(TzCOATreeViewStateFrnFilter.COAId, TzSQLOperator.Equal, tzRow_COA.PKey.IntValue, true);
    commandError = tzDBManager.dbDelete();

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    tzDBManager.Table = TzTable.COAView;
    tzDBManager.Criteria.Add(TzCOAViewFilter.COAId, TzSQLOperator.Equal, tzRow_COA.PKey.IntValue, true);
    commandError = tzDBManager.dbDelete();

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    // The chart row goes last, after every table that refers to its id.
    tzDBManager.Table = TzTable.COA;
    tzDBManager.Criteria.Add(TzCOAFilter.ID, TzSQLOperator.Equal, tzRow_COA.PKey.IntValue, true);
    commandError = tzDBManager.dbDelete();

    if (commandError is not TzCommandError.cmdNone)
    {
      return commandError;
    }

    // The output carries a copy of the incoming table, not the deleted database row.
    AddOutTable(dataTableIn.Copy());

    return commandError;
  }
}
