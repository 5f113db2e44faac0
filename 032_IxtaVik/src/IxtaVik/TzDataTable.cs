using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IxtaVik
{
    /// <summary>The stored name, .NET type and default value of a field enum member.</summary>
    public class TzFieldInfo
    {
        public TzFieldInfo(Enum field)
        {
            Field = field;
            var attr = field == null ? null : TzAttributProvider.GetAttribute<TzFieldAttribute>(field);
            Name = field == null ? null : TzAttributProvider.GetName(field);
            if (attr != null)
            {
                FieldType = attr.Type;
                Type = GetType(attr.Type);
                DefValue = GetDefault(attr.Type);
            }
            else
            {
                Type = typeof(object);
                DefValue = DBNull.Value;
            }
        }

        public Enum Field { get; }
        public string Name { get; }
        public TzFieldType? FieldType { get; }
        public Type Type { get; }
        public object DefValue { get; }

        /// <summary>Whether the server can read the field by SQL: a stored or computed field, a reference or a query.</summary>
        public bool SQLVisible => Field != null && (TzAttributProvider.GetAttribute<TzFieldAttribute>(Field) != null
            || TzAttributProvider.GetAttribute<TzReferenceAttribute>(Field) != null || TzAttributProvider.GetAttribute<TzSQLQueryAttribute>(Field) != null);

        /// <summary>The length range of a text field (0 when it has none).</summary>
        public int MinLength => Field == null ? 0 : TzAttributProvider.GetAttribute<TzFieldAttribute>(Field)?.MinLength ?? 0;
        public int MaxLength => Field == null ? 0 : TzAttributProvider.GetAttribute<TzFieldAttribute>(Field)?.MaxLength ?? 0;

        public static Type GetType(TzFieldType type)
        {
            switch (type)
            {
                case TzFieldType.Integer0:
                case TzFieldType.Integer1:
                case TzFieldType.Integer1m: return typeof(int);
                case TzFieldType.Decimal0:
                case TzFieldType.Decimal1:
                case TzFieldType.Decimal100: return typeof(decimal);
                case TzFieldType.False:
                case TzFieldType.True: return typeof(bool);
                case TzFieldType.Guid: return typeof(Guid);
                case TzFieldType.Date:
                case TzFieldType.DateMin:
                case TzFieldType.DateMax:
                case TzFieldType.SqlDateMin:
                case TzFieldType.DateTime: return typeof(DateTime);
                case TzFieldType.VarBinary: return typeof(byte[]);
                case TzFieldType.Array: return typeof(object);
                default: return typeof(string);
            }
        }

        /// <summary>The default value that the type's name gives (Integer1m: -1, DateMax: DateTime.MaxValue, ...).</summary>
        public static object GetDefault(TzFieldType type)
        {
            switch (type)
            {
                case TzFieldType.Integer0: return 0;
                case TzFieldType.Integer1: return 1;
                case TzFieldType.Integer1m: return -1;
                case TzFieldType.Decimal0: return 0m;
                case TzFieldType.Decimal1: return 1m;
                case TzFieldType.Decimal100: return 100m;
                case TzFieldType.False: return false;
                case TzFieldType.True: return true;
                case TzFieldType.Guid: return Guid.Empty;
                case TzFieldType.DateMin: return DateTime.MinValue;
                case TzFieldType.DateMax: return DateTime.MaxValue;
                case TzFieldType.SqlDateMin: return new DateTime(1753, 1, 1);
                case TzFieldType.String:
                case TzFieldType.StringNoTrim:
                case TzFieldType.Version: return string.Empty;
                default: return DBNull.Value;
            }
        }
    }

    /// <summary>
    /// The rows of a table typed as TzDataRow (or a row type derived from it); made without a table,
    /// a list of rows that each keep their own table (the client manager's entity lists).
    /// </summary>
    public class DataRowList<T> : IEnumerable<T>, ObbenixLogicLayer.IData where T : DataRow
    {
        private readonly DataTable table;
        private readonly List<T> list;

        public DataRowList(DataTable table)
        {
            this.table = table;
        }

        public DataRowList()
        {
            list = new List<T>();
        }

        public T this[int index] => list != null ? list[index] : (T)table.Rows[index];

        public int Count => list?.Count ?? table.Rows.Count;

        public void AddRow(T row) => Add(row);

        /// <summary>Adds the rows (into a table: copies of rows that belong to another table).</summary>
        public void AddRows(IEnumerable<T> rows)
        {
            foreach (T row in rows)
                Add(row);
        }

        public int IndexOf(T row) => list?.IndexOf(row) ?? table.Rows.IndexOf(row);

        /// <summary>Puts the row at the position (into a table: a copy of a row that belongs to another table).</summary>
        public void Insert(int index, T row)
        {
            if (list != null)
                list.Insert(index, row);
            else
            {
                DataRow inserted = row.Table == table ? row : CopyInto(row);
                table.Rows.InsertAt(inserted, index);
            }
        }

        private DataRow CopyInto(DataRow row)
        {
            DataRow copy = table.NewRow();
            foreach (DataColumn column in row.Table.Columns)
                if (table.Columns.Contains(column.ColumnName))
                    copy[column.ColumnName] = row[column];
            return copy;
        }

        /// <summary>Adds the row (into a table: a copy of a row that belongs to another table).</summary>
        public void Add(T row)
        {
            if (list != null) list.Add(row);
            else if (row.Table == table) table.Rows.Add(row);
            else table.Rows.Add(CopyInto(row));
        }

        public void InsertAt(T row, int pos)
        {
            if (list != null) list.Insert(pos, row); else table.Rows.InsertAt(row, pos);
        }

        public void Remove(T row)
        {
            if (list != null) list.Remove(row); else table.Rows.Remove(row);
        }

        public void RemoveAt(int index)
        {
            if (list != null) list.RemoveAt(index); else table.Rows.RemoveAt(index);
        }

        public void Clear()
        {
            if (list != null) list.Clear(); else table.Rows.Clear();
        }

        /// <summary>Sorts the rows in place (a table's rows are put back in the new order).</summary>
        public void Sort(IComparer<T> comparer)
        {
            if (list != null)
            {
                list.Sort(comparer);
                return;
            }
            List<T> rows = table.Rows.Cast<T>().ToList();
            rows.Sort(comparer);
            for (int i = 0; i < rows.Count; i++)
            {
                // Moving a row means removing and inserting it again; ItemArray keeps its values.
                DataRow row = rows[i];
                if (table.Rows.IndexOf(row) == i)
                    continue;
                object[] values = row.ItemArray;
                DataRowState state = row.RowState;
                table.Rows.Remove(row);
                DataRow moved = table.NewRow();
                moved.ItemArray = values;
                table.Rows.InsertAt(moved, i);
                if (state == DataRowState.Unchanged)
                    moved.AcceptChanges();
            }
        }

        public IEnumerator<T> GetEnumerator() => list?.GetEnumerator() ?? table.Rows.Cast<T>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A DataTable of one table of the database: its columns are the fields of the table's field
    /// enum, and its rows are TzDataRows whose cells are reached by field enum member.
    /// </summary>
    public class TzDataTable : DataTable
    {
        private DataRowBuilder captured;
        private bool capturing;

        public TzDataTable() { }

        /// <summary>An empty table with the columns of the table's fields; table is a TzTable member.</summary>
        public TzDataTable(Enum table)
        {
            Table = table;
            var settings = TzAttributProvider.GetTableSettingsAttribute(table);
            TableName = settings?.Name ?? table.ToString();
            if (settings?.Type != null)
                foreach (Enum field in TzAttributProvider.GetEnums(settings.Type))
                {
                    var info = new TzFieldInfo(field);
                    if (!Columns.Contains(info.Name))
                        Columns.Add(info.Name, info.Type).DefaultValue = info.DefValue;
                }
        }

        /// <summary>A copy of the table's columns and rows; the table is found by its name.</summary>
        public TzDataTable(DataTable dt)
        {
            TableName = dt.TableName;
            Table = FindTable(dt.TableName);
            foreach (DataColumn column in dt.Columns)
                Columns.Add(column.ColumnName, column.DataType);
            foreach (DataRow row in dt.Rows)
                ImportRow(row);
        }

        /// <summary>The table's rows taken from dt, in the columns of its fields and of the foreign fields dt brings; values of columns that are no field of it are dropped.</summary>
        public TzDataTable(Enum table, DataTable dt) : this(table)
        {
            if (TzAttributProvider.GetTableSettingsAttribute(table)?.TypePartial is Type partial)
                foreach (Enum field in TzAttributProvider.GetEnums(partial))
                {
                    string name = new TzFieldInfo(field).Name;
                    if (name != null && dt.Columns.Contains(name) && !Columns.Contains(name))
                        Columns.Add(name, dt.Columns[name].DataType);
                }
            foreach (DataRow source in dt.Rows)
            {
                DataRow row = base.NewRow();
                foreach (DataColumn column in dt.Columns)
                    if (Columns.Contains(column.ColumnName))
                        row[column.ColumnName] = source[column];
                base.Rows.Add(row);
            }
        }

        /// <summary>The table's rows taken from the data set's table of its stored name (none when the set has no such table).</summary>
        public TzDataTable(Enum table, DataSet ds) : this(table, ds.Tables[TzTableProvider.Instance.GetTableName(table)] ?? new DataTable()) { }

        /// <summary>The TzTable member of the table, or null when none is known.</summary>
        public Enum Table { get; set; }

        /// <summary>The catalogue entry of the table.</summary>
        public TzTableInfo TableInfo => TzTableProvider.Instance[Table];

        /// <summary>
        /// Appends INSERT statements for the rows to the script: the stored fields that the table has
        /// as columns, at most bulkInsertLimit rows per statement; useIdentity wraps them in
        /// SET IDENTITY_INSERT so that the key values are kept.
        /// </summary>
        public void GenerateDataScripts(StringBuilder sql, bool useIdentity, int bulkInsertLimit)
        {
            if (base.Rows.Count == 0)
                return;
            var columns = TableInfo.FilterPrimary.Select(f => new TzFieldInfo(f).Name).Where(Columns.Contains).ToList();
            string insert = "INSERT [dbo].[" + TableName + "] (" + string.Join(", ", columns.Select(c => "[" + c + "]")) + ") VALUES";
            if (useIdentity)
                sql.AppendLine("SET IDENTITY_INSERT [dbo].[" + TableName + "] ON");
            int inStatement = 0;
            foreach (DataRow row in base.Rows)
            {
                sql.AppendLine(inStatement == 0 ? insert : ",");
                sql.Append('(').Append(string.Join(", ", columns.Select(c => SqlLiteral(row[c])))).Append(')');
                if (++inStatement >= Math.Max(bulkInsertLimit, 1))
                {
                    sql.AppendLine();
                    inStatement = 0;
                }
            }
            if (inStatement > 0)
                sql.AppendLine();
            if (useIdentity)
                sql.AppendLine("SET IDENTITY_INSERT [dbo].[" + TableName + "] OFF");
        }

        private static string SqlLiteral(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _: return "NULL";
                case string s: return "N'" + TzIxtaVikHelper.SQLString(s) + "'";
                case DateTime d: return "CAST(N'" + d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "' AS DateTime)";
                case bool b: return b ? "1" : "0";
                case Guid g: return "'" + g + "'";
                case byte[] bytes: return "0x" + BitConverter.ToString(bytes).Replace("-", "");
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public new DataRowList<TzDataRow> Rows => new DataRowList<TzDataRow>(this);

        public new TzDataRow NewRow() => (TzDataRow)base.NewRow();

        /// <summary>A new row of the table, already added to it.</summary>
        public TzDataRow AddNewRow()
        {
            TzDataRow row = NewRow();
            base.Rows.Add(row);
            return row;
        }

        public IEnumerator<TzDataRow> GetEnumerator() => Rows.GetEnumerator();

        /// <summary>A table of the rows (copies), with the columns of all of them; tableName names it (else the first row's table).</summary>
        public static TzDataTable FromList(IEnumerable<TzDataRow> rows, string tableName = null)
        {
            var list = rows.ToList();
            var result = new TzDataTable { Table = list.FirstOrDefault()?.TableEnum };
            result.TableName = tableName ?? list.FirstOrDefault()?.Table.TableName ?? string.Empty;
            foreach (TzDataRow row in list)
            {
                foreach (DataColumn column in row.Table.Columns)
                    if (!result.Columns.Contains(column.ColumnName))
                        result.Columns.Add(column.ColumnName, column.DataType);
                TzDataRow copy = result.NewRow();
                copy.Import(row, false);
                result.Rows.Add(copy);
            }
            return result;
        }

        /// <summary>A plain table with the table's name, columns and rows, for sending.</summary>
        public DataTable Export()
        {
            var result = new DataTable(TableName);
            foreach (DataColumn column in Columns)
                result.Columns.Add(column.ColumnName, column.DataType);
            foreach (DataRow row in base.Rows)
                result.Rows.Add(row.ItemArray);
            return result;
        }

        /// <summary>The stored fields of the table (and the fields of postFilter), for sending.</summary>
        public DataTable ExportPrimary(TzFilter postFilter = null) => Export(postFilter == null ? TableInfo.FilterPrimary : TableInfo.FilterPrimary | postFilter);

        /// <summary>Puts the table into the set under its name, in place of a table of that name.</summary>
        public void ExportToDataSet(DataSet ds)
        {
            if (ds.Tables.Contains(TableName))
                ds.Tables.Remove(TableName);
            ds.Tables.Add(Export());
        }

        /// <summary>Adds the rows to the set's table of this name (its columns widened as needed), or the table when the set has none.</summary>
        public void AppendToDataSet(DataSet ds)
        {
            if (ds.Tables.Contains(TableName))
                ds.Tables[TableName].Merge(Export(), false, MissingSchemaAction.Add);
            else
                ds.Tables.Add(Export());
        }

        /// <summary>The values of a field in all rows, in row order.</summary>
        public IList GetValuesList(Enum field)
        {
            var values = new ArrayList();
            foreach (TzDataRow row in Rows)
                values.Add(row[field].Value);
            return values;
        }

        /// <summary>A table with the given fields only, for sending (fields of one name give one column).</summary>
        public DataTable Export(TzFilter fields)
        {
            var result = new DataTable(TableName);
            var names = fields.Select(f => new TzFieldInfo(f).Name).Where(n => Columns.Contains(n)).Distinct().ToList();
            foreach (string name in names)
                result.Columns.Add(name, Columns[name].DataType);
            foreach (DataRow row in base.Rows)
            {
                DataRow copy = result.NewRow();
                foreach (string name in names)
                    copy[name] = row[name];
                result.Rows.Add(copy);
            }
            return result;
        }

        /// <summary>The TzTable member whose stored name is the given name, or null.</summary>
        public static Enum FindTable(string name)
        {
            foreach (TzTable table in TzAttributProvider.GetEnums(typeof(TzTable)))
                if (string.Equals(TzAttributProvider.GetTableSettingsAttribute(table)?.Name, name, StringComparison.OrdinalIgnoreCase))
                    return table;
            return null;
        }

        protected override Type GetRowType() => typeof(TzDataRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            if (capturing)
                captured = builder;
            return new TzDataRow(builder);
        }

        protected override DataTable CreateInstance() => new TzDataTable();

        /// <summary>A builder for a new detached row of the table.</summary>
        internal DataRowBuilder CaptureBuilder()
        {
            capturing = true;
            try
            {
                base.NewRow();
                return captured;
            }
            finally
            {
                capturing = false;
                captured = null;
            }
        }
    }

    /// <summary>
    /// A row of a TzDataTable. Its cells are reached by field enum member (or by column name);
    /// PKey is the table's key field and ID its value.
    /// </summary>
    public class TzDataRow : DataRow
    {
        protected internal TzDataRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>A new detached row of the table (a TzTable member).</summary>
        public TzDataRow(Enum table) : base(new TzDataTable(table).CaptureBuilder()) { }

        /// <summary>A new detached row of the table of that name (its fields as columns when it is a known table).</summary>
        public TzDataRow(string tableName)
            : base((TzDataTable.FindTable(tableName) is Enum table ? new TzDataTable(table) : new TzDataTable { TableName = tableName }).CaptureBuilder()) { }

        /// <summary>A detached copy of the row, in a table of the same columns.</summary>
        public TzDataRow(DataRow row) : base(CopyTable(row.Table).CaptureBuilder())
        {
            foreach (DataColumn column in row.Table.Columns)
                base[column.ColumnName] = row.RowState == DataRowState.Deleted ? row[column, DataRowVersion.Original] : row[column];
        }

        /// <summary>
        /// A detached row of the source row's table with that table's fields as columns, taking the
        /// source's values; addColumns false drops the source's columns that are no field of it.
        /// </summary>
        public TzDataRow(DataRow row, bool addColumns)
            : base((row.Table as TzDataTable)?.Table is Enum table || (table = TzDataTable.FindTable(row.Table.TableName)) != null
                ? FullTable(table).CaptureBuilder() : CopyTable(row.Table).CaptureBuilder())
        {
            Import(row, addColumns);
        }

        private static TzDataTable FullTable(Enum table)
        {
            var result = new TzDataTable(table);
            if (TzAttributProvider.GetTableSettingsAttribute(table)?.TypePartial is Type partial)
                foreach (Enum field in TzAttributProvider.GetEnums(partial))
                {
                    var info = new TzFieldInfo(field);
                    if (info.Name != null && !result.Columns.Contains(info.Name))
                        result.Columns.Add(info.Name, info.Type).DefaultValue = info.DefValue;
                }
            return result;
        }

        private static TzDataTable CopyTable(DataTable table)
        {
            var copy = new TzDataTable { TableName = table.TableName, Table = (table as TzDataTable)?.Table ?? TzDataTable.FindTable(table.TableName) };
            foreach (DataColumn column in table.Columns)
                copy.Columns.Add(column.ColumnName, column.DataType);
            return copy;
        }

        public new TzDataTable Table => (TzDataTable)base.Table;

        /// <summary>The TzTable member of the row's table.</summary>
        public Enum TableEnum => Table.Table;

        /// <summary>The key field of the row's table.</summary>
        public TzDataCell PKey => this[PKeyEnum];

        /// <summary>The key field (a member of the table's field enum).</summary>
        public Enum PKeyEnum => TzAttributProvider.GetTableSettingsAttribute(TableEnum)?.KeyEnum;

        /// <summary>The key value of the row as an int.</summary>
        public int ID
        {
            get => this[PKey.Name].IntValue;
            set => this[PKey.Name].Value = value;
        }

        /// <summary>The catalogue entry of the row's table.</summary>
        public TzTableInfo TableInfo => Table.TableInfo;

        public string TableName => base.Table.TableName;

        /// <summary>The field enum of the row's table, and the enum of its foreign (read-only) fields.</summary>
        public Type FilterType => TzAttributProvider.GetTableSettingsAttribute(TableEnum)?.Type;
        public Type ForeignFilterType => TzAttributProvider.GetTableSettingsAttribute(TableEnum)?.TypePartial;

        /// <summary>Whether the row is not stored yet: its key is unset (an int key of 0 or less, an empty Guid).</summary>
        public bool IsNew => IsInt ? ID <= 0 : Guid == Guid.Empty;

        public bool Contains(string name) => base.Table.Columns.Contains(name);

        /// <summary>The cells of all columns of the row.</summary>
        public IEnumerable<TzDataCell> Cells => base.Table.Columns.Cast<DataColumn>().Select(c => this[c.ColumnName]).ToList();

        /// <summary>A detached copy of the row.</summary>
        public TzDataRow Clone() => new TzDataRow(this);

        /// <summary>A table with all fields of the row's table (stored and foreign) and the row's other columns, holding the row.</summary>
        public DataTable ExportToFullDataTable()
        {
            DataTable table = TableEnum == null ? CreateTableSchema() : FullTable(TableEnum).Clone();
            table.TableName = base.Table.TableName;
            foreach (DataColumn column in base.Table.Columns)
                if (!table.Columns.Contains(column.ColumnName))
                    table.Columns.Add(column.ColumnName, column.DataType);
            ExportToDataRow(table);
            return table;
        }

        /// <summary>Adds a row holding this row's values to the table.</summary>
        public void ExportToFullDataRow(DataTable table) => ExportToDataRow(table);

        /// <summary>A table with the stored fields of the row's table only, holding the row's values of them.</summary>
        public DataTable ExportPrimaryToDataTable() => ExportToDataTable(TableInfo.FilterPrimary);

        /// <summary>Whether the table's key is an int (an identity), not a Guid.</summary>
        public bool IsInt => PKey.Type == typeof(int);

        public TzDataCell this[Enum field] => new TzDataCell(this, new TzFieldInfo(field));

        public new TzDataCell this[string name] => new TzDataCell(this, name);

        /// <summary>The value of a column (DataRow's own indexer).</summary>
        public object GetValue(string name) => base[name];

        /// <summary>Any object the caller hangs on the row; it is not stored.</summary>
        public object Tag { get; set; }

        /// <summary>The key value of the row as a Guid.</summary>
        public Guid Guid
        {
            get => this[PKey.Name].GuidValue;
            set => this[PKey.Name].Value = value;
        }

        /// <summary>Takes the values of all columns of the row, adding the columns it lacks.</summary>
        public void Import(DataRow row) => Import(row, true);

        /// <summary>Takes the values of the row's columns; addColumns false takes only the columns this row's table has.</summary>
        public void Import(DataRow row, bool addColumns)
        {
            foreach (DataColumn column in row.Table.Columns)
                if (addColumns || base.Table.Columns.Contains(column.ColumnName))
                    SetValue(column.ColumnName, row[column]);
        }

        /// <summary>Takes the values of the filter's fields that the row has; all its columns for no filter.</summary>
        public void Import(DataRow row, TzFilter filter)
        {
            if (filter == null)
            {
                Import(row);
                return;
            }
            foreach (Enum field in filter)
            {
                string name = new TzFieldInfo(field).Name;
                if (name != null && row.Table.Columns.Contains(name))
                    SetValue(name, row[name]);
            }
        }

        /// <summary>Sets every column back to its default value (the field's default; DBNull for added columns).</summary>
        public virtual void Reset()
        {
            foreach (DataColumn column in base.Table.Columns)
                base[column] = column.DefaultValue;
        }

        /// <summary>Writes the row's values into the other row.</summary>
        public void CopyTo(TzDataRow row) => row.Import(this);

        /// <summary>An empty table with the row's table name and columns.</summary>
        public DataTable CreateTableSchema() => base.Table.Clone();

        /// <summary>An empty table with the row's table name and the columns of the filter's fields (all columns for no filter).</summary>
        public DataTable CreateTableSchema(TzFilter filter)
        {
            if (filter == null)
                return CreateTableSchema();
            var table = new DataTable(base.Table.TableName);
            foreach (Enum field in filter)
            {
                var info = new TzFieldInfo(field);
                if (info.Name != null && !table.Columns.Contains(info.Name))
                    table.Columns.Add(info.Name, base.Table.Columns.Contains(info.Name) ? base.Table.Columns[info.Name].DataType : info.Type);
            }
            return table;
        }

        /// <summary>A table with the row's table name and columns that holds a copy of the row.</summary>
        public DataTable ExportToDataTable()
        {
            DataTable table = CreateTableSchema();
            table.Rows.Add(ItemArray);
            return table;
        }

        /// <summary>A table with the row's table name and only the fields of the filter, holding the row's values of them.</summary>
        public DataTable ExportToDataTable(TzFilter filter)
        {
            var table = new DataTable(base.Table.TableName);
            var values = new List<object>();
            foreach (Enum field in filter)
            {
                TzDataCell cell = this[field];
                table.Columns.Add(cell.Name, cell.IsNull ? typeof(object) : cell.Value.GetType());
                values.Add(cell.Value);
            }
            table.Rows.Add(values.ToArray());
            return table;
        }

        /// <summary>
        /// Adds a row holding this row's values to the table, at the index or at the end (-1): the
        /// fields of the filter, or every column of the table that this row has too.
        /// </summary>
        public void ExportToDataRow(DataTable table, TzFilter filter = null, int index = -1)
        {
            DataRow target = table.NewRow();
            ExportToDataRow(target, filter);
            if (index < 0 || index >= table.Rows.Count)
                table.Rows.Add(target);
            else
                table.Rows.InsertAt(target, index);
        }

        /// <summary>Copies this row's values into the columns of the target row that this row has too (only the filter's fields, if given).</summary>
        public void ExportToDataRow(DataRow target, TzFilter filter = null)
        {
            IEnumerable<string> names = filter == null
                ? target.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                : filter.Select(f => new TzFieldInfo(f).Name);
            foreach (string name in names)
                if (base.Table.Columns.Contains(name) && target.Table.Columns.Contains(name))
                    target[name] = base[name];
        }

        /// <summary>Sets the field at that position among the table's fields (TzTableInfo.FieldNames); a position outside them is ignored.</summary>
        public void SetValue(int index, object value)
        {
            List<string> names = TableInfo.FieldNames;
            if (index >= 0 && index < names.Count)
                SetValue(names[index], value);
        }

        /// <summary>Sets a column, adding it to the table when it has none of that name.</summary>
        public void SetValue(string name, object value)
        {
            if (!base.Table.Columns.Contains(name))
                base.Table.Columns.Add(name, value == null || value is DBNull ? typeof(object) : value.GetType());
            base[name] = value ?? DBNull.Value;
        }
    }

    /// <summary>One cell of a TzDataRow, read as the type asked for; a missing column or DBNull reads as the type's default.</summary>
    public class TzDataCell
    {
        private readonly TzDataRow row;

        public TzDataCell(TzDataRow row, string name)
        {
            this.row = row;
            Name = name;
        }

        internal TzDataCell(TzDataRow row, TzFieldInfo info) : this(row, info.Name)
        {
            this.info = info;
        }

        private TzFieldInfo info;

        public string Name { get; }

        /// <summary>The field of the cell: the member of the row's table's field enums (stored, then foreign) of its name; null for a column that is no field.</summary>
        public Enum Enum => Info?.Field;

        private TzFieldInfo Info => info ??= new[] { TzAttributProvider.GetTableSettingsAttribute(row.TableEnum)?.Type, TzAttributProvider.GetTableSettingsAttribute(row.TableEnum)?.TypePartial }
            .Where(t => t != null).SelectMany(TzAttributProvider.GetEnums).Select(f => new TzFieldInfo(f))
            .FirstOrDefault(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The .NET type of the field (of the column, for a column that is no stored field).</summary>
        public Type Type => Info != null && Info.FieldType != null ? Info.Type
            : row.Table.Columns.Contains(Name) ? row.Table.Columns[Name].DataType : typeof(object);

        /// <summary>The default value of the field (DBNull for a column that is no stored field).</summary>
        public object DefValue => Info?.DefValue ?? DBNull.Value;

        /// <summary>Whether the cell holds a value.</summary>
        public bool Assigned => !IsNull;

        /// <summary>Whether the cell holds nothing or the field's default value.</summary>
        public bool IsDefValue => IsNull || Equals(Value, DefValue);

        public object Data => Value;

        /// <summary>The length range of a text field (0 when it has none).</summary>
        public int minSymbols => Info?.MinLength ?? 0;
        public int maxSymbols => Info?.MaxLength ?? 0;

        /// <summary>The type of the cell's field, found by its stored name among the fields of the row's table; null for a column that is no field.</summary>
        public TzFieldType? FieldType => TzAttributProvider.GetTableSettingsAttribute(row.TableEnum)?.Type is Type type
            ? TzAttributProvider.GetEnums(type).Select(f => new TzFieldInfo(f)).FirstOrDefault(f => f.Name == Name)?.FieldType
            : null;

        public bool IsNull => !row.Table.Columns.Contains(Name) || row.GetValue(Name) is DBNull;

        public object Value
        {
            get => row.Table.Columns.Contains(Name) ? row.GetValue(Name) : DBNull.Value;
            set => row.SetValue(Name, value);
        }

        public int IntValue => IsNull ? 0 : Convert.ToInt32(Value);
        public long LongValue => IsNull ? 0 : Convert.ToInt64(Value);
        public decimal DecimalValue => IsNull ? 0m : Convert.ToDecimal(Value);
        public bool BooleanValue => !IsNull && Convert.ToBoolean(Value);
        public DateTime DateTimeValue => IsNull ? DateTime.MinValue : Convert.ToDateTime(Value);
        public DateTime DateValue => DateTimeValue.Date;
        public Guid GuidValue => IsNull ? Guid.Empty : Value is Guid g ? g : new Guid(Value.ToString());
        public string StringValue => IsNull ? string.Empty : Convert.ToString(Value);
        public string StringTrimValue => StringValue.Trim();
        public byte[] BytesValue => IsNull ? null : (byte[])Value;

        public override string ToString() => StringValue;
    }
}
