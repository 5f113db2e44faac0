/*
 * Reshapes a report DataSet in place for binding. GetReportDataSet strips the "_Report_" prefix
 * from table names, takes out the relation and report tables, drops unprefixed tables, sorts what
 * remains and rebuilds relations from the relation rows. SetDataTable flattens a table into
 * name-keyed variables and removes that table. Sorting moves tables and columns between
 * containers, because a table or column can belong to only one owner at a time.
 */
using System.Data;

namespace Obbenix.Fa.ListLabels.PrintItems.Helpers;
internal static class ReportDataHelpers
{
    // _Report_Relation, _Report_Report is unique name.
    private static readonly string reportRelationTableName = "_Report_Relation";
    private static readonly string reportTableName = "_Report_Report";
    public const string reportTablePrefix = "_Report_";
    public const string reportFilterTablePrefix = "_ReportFilter_";

    /// <summary>
    /// Each cell is stored under "table.column". With several rows, later rows overwrite earlier
    /// ones, so the last row wins. A table with rows is removed from the DataSet; an empty table is
    /// left in place and adds nothing, and a missing table returns null.
    /// </summary>
    public static DataTable SetDataTable(DataSet sourceDS, string tableName, IDictionary<string, object> variables)
    {
        DataTable dt1 = sourceDS.Tables[tableName];
        if (dt1 is not null && dt1.Rows.Count > 0)
        {
            foreach (DataRow row in dt1.Rows)
            {
                foreach (DataColumn column in dt1.Columns)
                {
                    variables[tableName + "." + column.ColumnName] = row[column];
                }
            }
            sourceDS.Tables.Remove(tableName);
        }
        return dt1;
    }

    /// <exception cref="Exception">Report table not found</exception>
    public static DataSet GetReportDataSet(DataSet ds_in, out DataTable dtReport)
    {
        // ds_out is the same instance as ds_in, so the caller's DataSet is modified. Each removal
        // is followed by i-- so that the table which shifts into slot i is not skipped.
        var ds_out = ds_in;
        DataTable dtRelation = null;
        dtReport = null;
        for (int i = 0; i < ds_in.Tables.Count; i++)
        {
            DataTable dt = ds_in.Tables[i];
            if (dt.TableName == reportRelationTableName)
            {
                dtRelation = dt;
                ds_out.Tables.Remove(dt);
                dt.TableName = dt.TableName.Replace(reportTablePrefix, string.Empty);
                i--;
            }
            else if (dt.TableName == reportTableName)
            {
                dtReport = dt;
                ds_out.Tables.Remove(dt);
                dt.TableName = dt.TableName.Replace(reportTablePrefix, string.Empty);
                i--;
            }
            else if (dt.TableName.IndexOf(reportTablePrefix) != 0)
            {
                ds_out.Tables.Remove(dt);
                i--;
            }
            else
            {
                dt.TableName = dt.TableName.Replace(reportTablePrefix, string.Empty);
            }
        }
        SortDataSet(ds_out);
        if (dtRelation is not null)
        {
            foreach (DataRow item in dtRelation.Rows)
            {
                string parentTable = Convert.ToString(item["parentTable"]).Trim();
                string childTable = Convert.ToString(item["childTable"]).Trim();
                // Column lists are comma-separated and paired by position, so childColumn needs at
                // least as many entries as parentColumn. Only the whole string is trimmed, not
                // each entry.
                string[] parentColumn = Convert.ToString(item["parentColumn"]).Trim().Split(',');
                string[] childColumn = Convert.ToString(item["childColumn"]).Trim().Split(',');
                DataColumn[] parentCol = new DataColumn[parentColumn.Length];
                DataColumn[] childCol = new DataColumn[parentColumn.Length];
                for (int i = 0; i < parentColumn.Length; i++)
                {
                    parentCol[i] = ds_out.Tables[parentTable].Columns[parentColumn[i]];
                    childCol[i] = ds_out.Tables[childTable].Columns[childColumn[i]];
                }
                // A DataRelation needs matching locales on both tables, so the child takes the
                // parent's locale before the relation named "Parent_Child" is added.
                if (ds_out.Tables[childTable].Locale != ds_out.Tables[parentTable].Locale)
                {
                    ds_out.Tables[childTable].Locale = ds_out.Tables[parentTable].Locale;
                }
                DataRelation rel = new DataRelation(parentTable + "_" + childTable, parentCol, childCol);
                ds_out.Relations.Add(rel);
            }
        }
        // This check comes after the relations are built, so a missing report table still leaves
        // the input DataSet reshaped.
        if (dtReport is null)
            throw new Exception("Report table not found");
        return ds_out;
    }

    public static void SortDataSet(DataSet ds_out)
    {
        // Tables move out in ascending name order by string.Compare and then back in that order. A
        // DataTable can belong to only one DataSet, so each one is removed before it is added
        // elsewhere.
        DataSet ds_hlp = new DataSet(ds_out.DataSetName);
        while (ds_out.Tables.Count > 0)
        {
            DataTable dt = FindMinimum(ds_out);
            ds_out.Tables.Remove(dt);
            ds_hlp.Tables.Add(dt);
        }
        while (ds_hlp.Tables.Count > 0)
        {
            DataTable dt = ds_hlp.Tables[0];
            ds_hlp.Tables.Remove(dt);
            // Only tables without rows get their columns reordered; tables with data keep their
            // column order.
            if (dt.Rows.Count == 0)
            {
                ds_out.Tables.Add(SortColumns(dt));
            }
            else
            {
                ds_out.Tables.Add(dt);
            }
        }
    }

    private static DataTable FindMinimum(DataSet ds_out)
    {
        var tn = ds_out.Tables[0].TableName;
        foreach (DataTable dt in ds_out.Tables)
        {
            if (string.Compare(dt.TableName, tn) < 0)
            {
                tn = dt.TableName;
            }
        }
        return ds_out.Tables[tn];
    }

    private static DataTable SortColumns(DataTable dt)
    {
        // The copy is taken first because columns are moved out of dt one by one. Since this runs
        // only for empty tables, the row import adds nothing.
        var dt_org = dt.Copy();
        var dtNew = new DataTable(dt.TableName);
        while (dt.Columns.Count > 0)
        {
            DataColumn dc = FindMinimum(dt);
            dt.Columns.Remove(dc.ColumnName);
            dtNew.Columns.Add(dc);
        }

        foreach (DataRow dr in dt_org.Rows)
        {
            dtNew.ImportRow(dr);
        }

        return dtNew;
    }

    private static DataColumn FindMinimum(DataTable dt)
    {
        var tn = dt.Columns[0].ColumnName;
        foreach (DataColumn dc in dt.Columns)
        {
            if (string.Compare(dc.ColumnName, tn) < 0)
            {
                tn = dc.ColumnName;
            }
        }
        return dt.Columns[tn];
    }
}
