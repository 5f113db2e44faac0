/*
 * Report helpers for DataTables: they remove rows whose cell matches a JSON list, read
 * comma-separated ids from the first row, and collect ids from tree-shaped tables. The tree
 * helpers share WalkThroughCoaTree, which indexes rows by their group field and then walks
 * depth-first from groups -1 and 0, calling a callback on each row before its children. The two
 * collectors rely on this order: each included row adds its key to a lookup set, so rows visited
 * later that refer to that key are included as well.
 */
namespace JalraRex
{
  using Newtonsoft.Json;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using IxtaVik;

  internal static class TzReportHelper
  {
    public static void FilterDataTableByCode(string? serializedCode, DataTable dt)
    {
      FilterDataTable(serializedCode, "code", dt);
    }

    /// <summary>
    /// Removes, rather than keeps, every row whose cell equals one of the JSON array's strings;
    /// null or blank input changes nothing, and non-string cells are never removed. ToLookup
    /// accepts duplicate strings in the list.
    /// </summary>
    public static void FilterDataTable(string? serializedValues, string valueColumnName, DataTable dt)
    {
      if ((serializedValues?.Trim() ?? string.Empty) == string.Empty)
        return;

      var values = JsonConvert.DeserializeObject<string[]>(serializedValues!)!.ToLookup(x => x);

      for (int i = 0; i < dt.Rows.Count; i++)
      {
        // The i-- after RemoveAt makes the loop test the row that moved into the freed index.
        if (dt.Rows[i][valueColumnName] is string cell && values.Contains(cell))
          dt.Rows.RemoveAt(i--);
      }
    }

    /// <summary>
    /// Reads only the first row, so the table needs at least one row when the column exists; parts
    /// that are not valid Guids are skipped.
    /// </summary>
    public static List<Guid> GetGuidArrayFromColumn(DataTable dt, string columnName)
    {
      if (dt.Columns.Contains(columnName))
      {
        return dt.Rows[0][columnName].ToString().Split(",").Where(x => Guid.TryParse(x, out _)).Select(Guid.Parse).ToList();
      }
      return new List<Guid>();
    }

    /// <summary>
    /// Same first-row rule; example: "1,2,x" gives [1, 2].
    /// </summary>
    public static List<int> GetIntArrayFromColumn(DataTable dt, string columnName)
    {
      if (dt.Columns.Contains(columnName))
      {
        return dt.Rows[0][columnName].ToString().Split(",").Where(x => int.TryParse(x, out _)).Select(int.Parse).ToList();
      }
      return new List<int>();
    }
    /// <summary>
    /// Collects the distinct ACCOUNT_ID values of active rows whose code or FRN value is in the
    /// requested codes or was added during the walk; duplicate input codes make ToDictionary throw.
    /// </summary>
    public static IList<int> GetAccountIdsOfCoaTreeItems(TzDataTable dtCoaTreeView, IEnumerable<string> coaItemCodes)
    {
      Dictionary<string, string> includedItemsDict = coaItemCodes.ToDictionary(code => code);

      var accounts = new List<int>();

      WalkThroughCoaTree(dtCoaTreeView, TzCOATreeViewFilter.ID, TzCOATreeViewFilter.GROUP_ID, item =>
      {
        var accountCode = item[TzCOATreeViewFilter.CODE].StringTrimValue;
        if (includedItemsDict.ContainsKey(item[TzCOATreeViewFrnFilter.FRN].StringTrimValue) || includedItemsDict.ContainsKey(accountCode))
        {
          // Adding the code lets rows visited later whose FRN value equals it be included too.
          includedItemsDict[accountCode] = accountCode;
          if(item[TzCOATreeViewFilter.ACCOUNT_ACTIVE].IntValue == 1)
            accounts.Add(item[TzCOATreeViewFilter.ACCOUNT_ID].IntValue);
        }
      });

      return accounts.Distinct().ToList();
    }

    /// <summary>
    /// Same scheme over GROUP_ID and PARENT_GROUP_ID: a row is included when either value is in the
    /// set, and then item.ID is added to the set; only rows whose CC_GROUP_ACTIVE is true
    /// contribute their GROUP_ID.
    /// </summary>
    public static IList<int> GetCostCenterdsOfCostCenterTree(TzDataTable dtCostCeners, IEnumerable<int> coaItemsIds)
    {
      Dictionary<int, int> includedItemsDict = coaItemsIds.ToDictionary(id => id);

      var costCetners = new List<int>();

      WalkThroughCoaTree(dtCostCeners, TzCostCenterFilter.GROUP_ID, TzCostCenterFilter.PARENT_GROUP_ID, item =>
      {
        if (includedItemsDict.ContainsKey(item[TzCostCenterFilter.PARENT_GROUP_ID].IntValue) || includedItemsDict.ContainsKey(item[TzCostCenterFilter.GROUP_ID].IntValue))
        {
          includedItemsDict[item.ID] = item.ID;
            if (item[TzCostCenterFilter.CC_GROUP_ACTIVE].BooleanValue == true)
                costCetners.Add(item[TzCostCenterFilter.GROUP_ID].IntValue);
        }
      });

      return costCetners.Distinct().ToList();
    }

    /// <summary>
    /// Rows whose group chain does not lead back to group -1 or 0 are never visited.
    /// </summary>
    public static void WalkThroughCoaTree(TzDataTable dtTree, Enum IdField, Enum groupIdField, Action<TzDataRow> itemAction)
    {
      var groupCollectionDictionary = new Dictionary<int, List<TzDataRow>>();

      foreach (TzDataRow item in dtTree.Rows)
      {
        var groupId = item[groupIdField].IntValue;
        if (!groupCollectionDictionary.TryGetValue(groupId, out var coaItemsCollection))
        {
          coaItemsCollection = new List<TzDataRow>();
          groupCollectionDictionary[groupId] = coaItemsCollection;
        }

        coaItemsCollection.Add(item);
      }

      // Groups -1 and 0 act as roots; group -1 is walked fully before group 0.
      WalkThroughCoaTreeItem(new[] { -1, 0 }, IdField, groupCollectionDictionary, itemAction);
    }

    private static void WalkThroughCoaTreeItem(int[] groupIds, Enum idField,
                                Dictionary<int, List<TzDataRow>> groupItemDictionary, Action<TzDataRow> itemAction)
    {
      foreach (var item in groupIds)
      {
        WalkThroughCoaTreeItem(item, idField, groupItemDictionary, itemAction);
      }
    }

    private static void WalkThroughCoaTreeItem(int groupId, Enum idField, Dictionary<int,
                                List<TzDataRow>> groupItemDictionary, Action<TzDataRow> itemAction)
    {
      if (groupItemDictionary.TryGetValue(groupId, out var itemCollection))
      {
        foreach (var item in itemCollection)
        {
          itemAction.Invoke(item);
          // The recursion uses this row's id value as the group of its children, which gives
          // pre-order: the callback runs on a parent before any of its children.
          WalkThroughCoaTreeItem(item[idField].IntValue, idField, groupItemDictionary, itemAction);
        }
      }
    }
  }
}
