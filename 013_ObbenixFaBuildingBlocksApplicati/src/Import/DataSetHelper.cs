/*
 * Packs per-module data sets into one shared DataSet, and unpacks them again, by naming tables
 * Modules_{name}_{table}. Merge clones a table's schema the first time it sees the table and
 * appends rows on every call. Extract picks tables by that prefix and strips it.
 */
using System.Data;

namespace Obbenix.Fa.BuildingBlocks.Application.Import;

internal static class DataSetHelper
{
    private const string prefix = "Modules";

    public static void Merge(DataSet mainDataSet, DataSet importerDataSet, string name)
    {
        foreach (DataTable table in importerDataSet.Tables)
        {
            var newTableName = $"{prefix}_{name}_{table.TableName}";
            if (!mainDataSet.Tables.Contains(newTableName))
            {
                var newTable = table.Clone();
                newTable.TableName = $"{prefix}_{name}_{table.TableName}";
                mainDataSet.Tables.Add(newTable);
            }
            foreach (DataRow row in table.Rows)
            {
                // Values are copied by position through ItemArray, so the source columns must line
                // up with the schema cloned first.
                var newRow = mainDataSet.Tables[newTableName].NewRow();
                newRow.ItemArray = row.ItemArray;
                mainDataSet.Tables[newTableName].Rows.Add(newRow);
            }
        }
    }

    public static DataSet Extract(DataSet mainDataSet, string name)
    {
        var moduleName = $"{prefix}_{name}_";
        var newDataSet = new DataSet();
        foreach (DataTable table in mainDataSet.Tables)
        {
            // For name A, the table Modules_A_B_T also matches and comes out as B_T.
            if (table.TableName.StartsWith(moduleName))
            {
                var newTable = table.Clone();
                newTable.TableName = table.TableName.Substring(moduleName.Length);
                newDataSet.Tables.Add(newTable);
                foreach (DataRow row in table.Rows)
                {
                    var newRow = newTable.NewRow();
                    newRow.ItemArray = row.ItemArray;
                    newTable.Rows.Add(newRow);
                }
            }
        }
        return newDataSet;
    }
}
