/*
 * Extension helpers for DataTable and DataSet: filtered copying, wrapping rows as TzDataRow and
 * indexing them by ID or grouping them by a field, appending small control tables to a DataSet,
 * and narrowing column types. RemapTypes scans each column and, when every value qualifies,
 * replaces long columns with int, long[] columns with int[], and string columns with Guid or
 * DateTime, keeping each column's position and values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IxtaVik
{
    public static class DataTableHelper
    {
        /// <summary>
        /// Clone copies only the schema. ImportRow then copies each matching row with its values
        /// and row state, so the source table is left unchanged.
        /// </summary>
        public static DataTable CloneWhere(this DataTable dt, Func<DataRow, bool> predicate)
        {
            DataTable tableCopy = dt.Clone();

            foreach (DataRow row in dt.Rows)
            {
                if (predicate(row))
                {
                    tableCopy.ImportRow(row);
                }
            }
            return tableCopy;
        }

        /// <summary>
        /// Wraps the table in a TzDataTable and keys each row by its ID; Dictionary.Add throws
        /// ArgumentException on a duplicate ID.
        /// </summary>
        public static IDictionary<int, TzDataRow> ToDictionary(this DataTable dt)
        {
            IDictionary<int, TzDataRow> result = new Dictionary<int, TzDataRow>();

            TzDataRow tzRow;
            TzDataTable tzTable = new TzDataTable(dt);

            foreach (DataRow row in tzTable.Rows)
            {
                tzRow = row as TzDataRow;
                result.Add(tzRow.ID, tzRow);
            }

            return result;
        }

        /// <summary>
        /// Groups rows by the value of groupField, keeping table order inside each list. The cell
        /// is unboxed to T, so T must match the stored type. Rows with values 1, 2, 1 give {1:
        /// [row0, row2], 2: [row1]}.
        /// </summary>
        public static IDictionary<T, List<TzDataRow>> ToDictionary<T>(this DataTable dt, Enum groupField)
        {
            List<TzDataRow> list;
            IDictionary<T, List<TzDataRow>> result = new Dictionary<T, List<TzDataRow>>();

            TzDataRow tzRow;
            TzDataTable tzTable = new TzDataTable(dt);

            foreach (DataRow row in tzTable.Rows)
            {
                tzRow = row as TzDataRow;

                T key = (T)tzRow[groupField].Value;
                if (!result.TryGetValue(key, out list))
                {
                    list = new List<TzDataRow>();
                    result.Add(key, list);
                }
                list.Add(tzRow);
            }

            return result;
        }

        /// <summary>
        /// Adds a one-row "_INIT_" table in which isSysUser and fireEvent are always false and a
        /// null login is stored as an empty string. Tables.Add throws DuplicateNameException if
        /// "_INIT_" already exists, so only one AddInitTable overload can be applied per DataSet.
        /// </summary>
        public static void AddInitTable(this DataSet ds, Guid clientGuid, bool withValidation = false, string userLogin = null)
        {
            var table = ds.Tables.Add("_INIT_");
            table.Columns.Add("clientGuid", typeof(Guid));
            table.Columns.Add("isSysUser", typeof(bool));
            table.Columns.Add("userLogin", typeof(string));
            table.Columns.Add("withValidation", typeof(bool));
            table.Columns.Add("fireEvent", typeof(bool));

            table.Rows.Add(clientGuid, false, userLogin == null ? string.Empty : userLogin, withValidation, false);
        }

        /// <summary>
        /// A smaller "_INIT_" table with only withValidation, which defaults to true here, unlike
        /// the other overload. It returns the DataSet so calls can be chained.
        /// </summary>
        public static DataSet AddInitTable(this DataSet ds, bool withValidation = true)
        {
            var table = ds.Tables.Add("_INIT_");
            table.Columns.Add("withValidation", typeof(bool));
            table.Rows.Add(withValidation);

            return ds;
        }

        /// <summary>
        /// Adds a one-row "Settings" table; as with "_INIT_", calling this twice on one DataSet
        /// throws on the duplicate name.
        /// </summary>
        public static DataSet AddSettings(this DataSet ds, bool withWarning = false)
        {
            var table = ds.Tables.Add("Settings");
            table.Columns.Add("withWarning", typeof(bool));
            table.Rows.Add(withWarning);

            return ds;
        }
        /// <summary>
        /// Changes the table in place and returns it. For each column the rules are tried in the
        /// order long, long[], Guid text, date text, and the first rule that matches wins, so a
        /// string column of Guids never becomes DateTime.
        /// </summary>
        public static DataTable RemapTypes(this DataTable table)
        {
            if (table == null)
                throw new ArgumentNullException();

            // Beyond a successful parse, a date needs at least 8 characters and one of T / - . as
            // a separator. "20240105" therefore fails. Parsing uses the current culture, so the
            // outcome can differ between machines.
            bool IsValidDateString(string value)
            {
                if (string.IsNullOrWhiteSpace(value))
                    return false;

                // "2029" TryParse'si başarılı (DateTime.Now.Year ile)
                // "101" TryParse'si başarılı (DateTime.Now.DayOfYear ile)
                // "1,10" TryParse'si başarılı (DateTime.Now.Year,DateTime.Now.DayOfYear'a parse eder)
                if (!DateTime.TryParse(value, out _))
                    return false;

                return value.Length >= 8 && (value.Contains('T') || value.Contains('/') || value.Contains('-') || value.Contains('.'));
            }

            // Converts all values before the old column is removed, because removing the column
            // drops its data. The new column keeps the old name, namespace and ordinal, and its
            // cells are filled by row index from a list built in the same Rows order.
            DataColumn ReplaceColumn(DataTable table, DataColumn column, Type newColumnType, Func<object, Type, object> map)
            {
                // store row value, so we can place them in the same order
                var orderedRows = table.Rows
                   .Cast<DataRow>()
                   .Select(r => r.IsNull(column) ? DBNull.Value : map(r[column], newColumnType))
                   .ToList();

                // add new column
                var colIndex = column.Ordinal;
                var colName = column.ColumnName;
                var colNamespace = column.Namespace;

                var newColumn = new DataColumn(colName, newColumnType)
                {
                    Namespace = colNamespace
                };
                table.Columns.Remove(column);
                table.Columns.Add(newColumn);
                newColumn.SetOrdinal(colIndex);

                // set row value
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Skipping leaves the new cell at its default, DBNull.
                    if (orderedRows[i] is DBNull)
                        continue;

                    table.Rows[i][newColumn] = orderedRows[i];
                }

                return newColumn;
            }

            // ReplaceColumn keeps the column count and position, so index i still refers to the
            // replaced column's slot and the loop moves on normally.
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn col = table.Columns[i];
                // Null cells are filtered out first, and All over nothing is true, so a long
                // column with no non-null values is also narrowed to int.
                if (col.DataType == typeof(long) && table.Rows
                    .Cast<DataRow>()
                    .Where(r => !r.IsNull(col))
                    .Select(r => (long)r[col])
                    .All(i => i >= int.MinValue && i <= int.MaxValue))
                {
                    // Convert.ChangeType with the invariant culture turns each boxed long into an
                    // int; the range check above keeps this from overflowing.
                    ReplaceColumn(table, col, typeof(int), (o, t) =>
                        o != null ? Convert.ChangeType(o, t, System.Globalization.NumberFormatInfo.InvariantInfo) : null);
                }
                else if (col.DataType == typeof(long[]) &&
                    table.Rows
                    .Cast<DataRow>()
                    .Where(r => !r.IsNull(col))
                    .All(r => ((long[])r[col])
                              .All(val => val >= int.MinValue && val <= int.MaxValue))
                )
                {
                    // The (int) cast loses nothing because every element was checked against the
                    // int range.
                    ReplaceColumn(table, col, typeof(int[]), (o, t) =>
                    o == null ? null : ((long[])o).Select(x => (int)x).ToArray());

                }
                else if (col.DataType == typeof(string) &&
                    table.Rows
                    .Cast<DataRow>()
                    .All(r => !r.IsNull(col) && Guid.TryParse(r[col].ToString(), out Guid _)))
                {
                    // Guid.Parse accepts the same text that Guid.TryParse accepted in the check.
                    ReplaceColumn(
                        table,
                        col,
                        typeof(Guid),
                        (o, t) => o == null
                            ? Guid.Empty
                            : Guid.Parse(o.ToString()));
                }
                else if (col.DataType == typeof(string) &&
                    table.Rows
                    .Cast<DataRow>()
                    .All(r => !r.IsNull(col) && IsValidDateString(r[col].ToString())))
                {
                    // DateTime.Parse uses the current culture, as the TryParse inside
                    // IsValidDateString does, so every value that passed the check parses here.
                    ReplaceColumn(
                        table,
                        col,
                        typeof(DateTime),
                        (o, t) => o == null ? DateTime.MinValue : DateTime.Parse(o.ToString()));
                }
            }

            return table;
        }
    }
}
