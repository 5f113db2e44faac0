/*
 * Stores objects as JSON strings in a DataSet table and reads them back. Each type gets its own
 * string column named after the type. Each AddObject call appends a new row that fills only that
 * column. GetObject deserializes one cell and returns default when the table, the row or the
 * column is missing.
 */
using System;
using System.Data;
using Newtonsoft.Json;

namespace IxtaVik
{
    public static class DataSetExtensions
    {
        public const string JsonObjectsTableName = "JsonObject";

        /// <summary>
        /// int[] gives "Int32_Array"; a generic type keeps its backtick name, such as "List`1", so
        /// List&lt;int&gt; and List&lt;string&gt; share one column.
        /// </summary>
        private static string GetTypeName(Type type)
        {
            string name = type.Name;
            if (type.IsArray)
            {
                name = name.Replace("[", "").Replace("]", "") + "_Array";
            }
            return name;
        }
        public static void AddObject<T>(this DataSet ds, T value, string tableName = JsonObjectsTableName)
        {
            DataTable table;
            if (ds.Tables.Contains(tableName))
                table = ds.Tables[tableName];
            else
                table = ds.Tables.Add(tableName);

            string columnName = GetTypeName(typeof(T));
            if (!table.Columns.Contains(columnName))
                table.Columns.Add(columnName, typeof(string));

            // The index is taken before Add, so afterwards it points at the newly added row.
            int rowIndex = table.Rows.Count;
            DataRow row = table.NewRow();
            table.Rows.Add(row);
            // A null value serializes to the text "null".
            table.Rows[rowIndex][columnName] = JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// Looks only at the default table name, not at a custom tableName given to AddObject.
        /// </summary>
        public static DataTable GetObjectsTable(this DataSet ds)
        {
            return ds.Tables[DataSetExtensions.JsonObjectsTableName];
        }
        public static T GetObject<T>(this DataSet ds, JsonSerializerSettings settings = null, int rowIndex = 0, string tableName = null)
        {
            if (tableName == null)
                tableName = JsonObjectsTableName;

            string columnName = GetTypeName(typeof(T));
            var table = ds.Tables[tableName];
            if (table == null || rowIndex >= table.Rows.Count || !table.Columns.Contains(columnName))
                return default(T);

            // rowIndex is checked against the row count and selects the row that is read.
            return JsonConvert.DeserializeObject<T>(table.Rows[rowIndex][columnName].ToString(), settings);
        }
        /// <summary>
        /// Reads row 0 of a table obtained elsewhere, for example from GetObjectsTable. A null
        /// table, an empty table or a missing column for T gives default.
        /// </summary>
        public static T GetObject<T>(this DataTable dt, JsonSerializerSettings settings = null)
        {
            string columnName = GetTypeName(typeof(T));
            if (dt == null || dt.Rows.Count == 0 || !dt.Columns.Contains(columnName))
                return default(T);

            return JsonConvert.DeserializeObject<T>(dt.Rows[0][columnName].ToString(), settings);
        }
    }
}
