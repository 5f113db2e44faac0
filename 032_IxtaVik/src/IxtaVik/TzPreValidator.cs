// The server's validation of imported records (TzPreValidator) and its export side
// (TzValidationExporter): references given by value (an account number instead of accountFID) are
// resolved to the key of the referenced record, and an export carries those values.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// Validates the tables of an imported data set that the table filter names. For every join of
    /// a row that names its referenced record by value (TzValidationInfoAttribute.CouldBeValidated),
    /// the record is looked up among the rows of the data set's own reference table, else among the
    /// client's records in the database (a new client, Guid.Empty, has none). Exactly one match:
    /// its key goes into the row's join field; a record taken from the database is added to the
    /// data set's reference table (so the import finds it) and marked DBSource. No match
    /// (C_DB_RECORD_NOT_FOUND) or several (InvalidInputFieldContent) is an error of the row's table;
    /// the import managers take them over with MoveValidationErrors. Validate returns an error only
    /// when the database can't be read.
    /// </summary>
    public class TzPreValidator
    {
        /// <summary>The columns a validated row keeps its state and source in.</summary>
        public const string StateColumn = "validationState";
        public const string SourceColumn = "validationSource";

        readonly IDBInfoProvider client;
        readonly Guid clientGuid;
        readonly int fiscalYearID;
        readonly int vatPeriodID;
        readonly TzFilter tableFilter;
        readonly Dictionary<string, TzValidationTable> tables = new Dictionary<string, TzValidationTable>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, DataTable> databaseTables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        DataSet dataSet;
        IDBManager dbm;
        int clientID = -1;

        /// <param name="client">Opens the client's database (the server's net client).</param>
        /// <param name="clientGuid">The client whose records are looked up; Guid.Empty for a new client.</param>
        /// <param name="fiscalYearID">Limits the records to a fiscal year; -1 for none.</param>
        /// <param name="vatPeriodID">Limits the records to a VAT period; -1 for none.</param>
        /// <param name="tableFilter">The tables whose rows are validated.</param>
        public TzPreValidator(IDBInfoProvider client, Guid clientGuid, int fiscalYearID, int vatPeriodID, TzFilter tableFilter)
        {
            this.client = client;
            this.clientGuid = clientGuid;
            this.fiscalYearID = fiscalYearID;
            this.vatPeriodID = vatPeriodID;
            this.tableFilter = tableFilter ?? TzFilter.EmptyFilter;
        }

        /// <summary>Whether any known table of the data set has rows to validate.</summary>
        public static bool IsValidatable(DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
                if (TzTableProvider.Instance[dt.TableName] is TzTableInfo info && new TzValidationTable(info.Table).IsValidatable(dt))
                    return true;
            return false;
        }

        public TzCommandError Validate(DataSet ds)
        {
            dataSet = ds;
            List<DataTable> validated = new List<DataTable>();
            foreach (DataTable dt in ds.Tables)
            {
                TzTableInfo info = TzTableProvider.Instance[dt.TableName];
                if (info == null || !tableFilter.Contains(info.Table))
                    continue;
                if (!tables.ContainsKey(dt.TableName))
                    tables.Add(dt.TableName, new TzValidationTable(this, info.Settings));
                validated.Add(dt);
            }
            foreach (DataTable dt in validated)
                foreach (DataRow row in dt.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList())
                {
                    TzCommandError err = tables[dt.TableName].ValidateRow(row);
                    if (err != TzCommandError.OK)
                        return err;
                }
            return TzCommandError.OK;
        }

        /// <summary>Finds the record one join of a row names; a failure is recorded on the row's table.</summary>
        public TzCommandError Validate(TzValidationInfoAttribute info)
        {
            if (!info.CouldBeValidated() || info.Join.ReferenceKey == null)
                return TzCommandError.OK;
            string referenceName = info.Join.ReferenceTableName;
            DataTable own = dataSet?.Tables[referenceName];
            List<DataRow> found = Find(own, info);
            TzValidatedFrom source = TzValidatedFrom.XMLSource;
            if (found.Count == 0 && clientGuid != Guid.Empty)
            {
                TzCommandError err = LoadDatabaseTable(info.Join.ReferenceTable, out DataTable records);
                if (err != TzCommandError.OK)
                    return err;
                found = Find(records, info);
                source = TzValidatedFrom.DBSource;
            }
            if (found.Count == 1)
            {
                if (source == TzValidatedFrom.XMLSource)
                    new TzValidationTable(info.Join.ReferenceTable).CheckRowID(found[0]);
                info.Resolve(found[0], source);
            }
            else
                info.Table.AddError(new TzErrorItem(found.Count == 0 ? TzCommandError.C_DB_RECORD_NOT_FOUND : TzCommandError.InvalidInputFieldContent, info.Row));
            return TzCommandError.OK;
        }

        /// <summary>Writes the key of the found record into the row's join field.</summary>
        public void CommitValidation(TzValidationInfoAttribute info)
        {
            if (!info.IsResolved)
                return;
            object id = info.Source == TzValidatedFrom.DBSource ? AddToDataSet(info) : info.ReferenceID;
            DataTable table = info.Row.Table;
            string column = info.Join.JoinEnumName;
            if (!table.Columns.Contains(column))
                table.Columns.Add(column, id.GetType());
            info.Row[column] = id;
        }

        /// <summary>Moves the errors found on the protocol's table into it.</summary>
        public void MoveValidationErrors(TzErrorProtocol protocol)
        {
            foreach (TzValidationTable table in tables.Values)
                if (table.TableInfo.Table.Equals(protocol.Table))
                    table.MoveErrors(protocol);
        }

        public static TzValidationState GetValidationState(DataRow row) =>
            row.Table.Columns.Contains(StateColumn) && !Convert.IsDBNull(row[StateColumn]) ? (TzValidationState)Convert.ToInt32(row[StateColumn]) : TzValidationState.NotValidated;

        public static void SetValidationState(DataRow row, TzValidationState state) => Set(row, StateColumn, (int)state);

        /// <summary>Where the row came from (Unknown for a row that says nothing).</summary>
        public static TzValidatedFrom GetValidationSource(DataRow row) =>
            row.Table.Columns.Contains(SourceColumn) && !Convert.IsDBNull(row[SourceColumn]) ? (TzValidatedFrom)Convert.ToInt32(row[SourceColumn]) : TzValidatedFrom.Unknown;

        static void Set(DataRow row, string column, int value)
        {
            if (!row.Table.Columns.Contains(column))
                row.Table.Columns.Add(column, typeof(int));
            row[column] = value;
        }

        static List<DataRow> Find(DataTable records, TzValidationInfoAttribute info) =>
            records == null ? new List<DataRow>() : records.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && info.Matches(r)).ToList();

        /// <summary>The client's records of a reference table, read once per validation.</summary>
        TzCommandError LoadDatabaseTable(Enum table, out DataTable records)
        {
            string name = TzTableProvider.Instance.GetTableName(table);
            if (databaseTables.TryGetValue(name, out records))
                return TzCommandError.OK;
            TzCommandError err = TzValidationExporter.Select(client, clientGuid, ref dbm, ref clientID, table, fiscalYearID, vatPeriodID, out records);
            if (err == TzCommandError.OK)
                databaseTables.Add(name, records);
            return err;
        }

        /// <summary>
        /// Adds the database record to the data set's reference table, marked as taken from the
        /// database, and gives its key there: the database key, or a new one when a row of the data
        /// set already holds that key (the import then maps it to the stored record as any other).
        /// </summary>
        object AddToDataSet(TzValidationInfoAttribute info)
        {
            DataTable target = dataSet.Tables[info.Join.ReferenceTableName];
            if (target == null)
            {
                target = info.ReferenceRow.Table.Clone();
                target.TableName = info.Join.ReferenceTableName;
                dataSet.Tables.Add(target);
            }
            string key = info.Join.ReferenceKeyName;
            if (!target.Columns.Contains(key))
                target.Columns.Add(key, info.ReferenceID.GetType());
            List<DataRow> rows = target.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !Convert.IsDBNull(r[key])).ToList();
            object id = info.ReferenceID;
            if (rows.Any(r => id.Equals(r[key])))
                id = id is Guid ? Guid.NewGuid() : Convert.ChangeType(rows.Max(r => Convert.ToInt64(r[key])) + 1, target.Columns[key].DataType);
            DataRow row = target.NewRow();
            foreach (DataColumn column in info.ReferenceRow.Table.Columns)
                if (target.Columns.Contains(column.ColumnName) && target.Columns[column.ColumnName].DataType == column.DataType)
                    row[column.ColumnName] = info.ReferenceRow[column];
            row[key] = id;
            target.Rows.Add(row);
            SetValidationState(row, TzValidationState.Validated);
            Set(row, SourceColumn, (int)TzValidatedFrom.DBSource);
            return id;
        }
    }

    /// <summary>
    /// Gives an exported data set the values by which TzPreValidator finds the referenced records
    /// again on import: for every join of an exported table (tableFilter), the validation fields
    /// (e.g. accountNumber beside accountFID) are filled from the referenced record. The records
    /// come from the data set; reference tables it lacks are read from the client's database into
    /// it first (referenceFilter; the caller removes them after the export).
    /// </summary>
    public class TzValidationExporter
    {
        readonly IDBInfoProvider client;
        readonly Guid clientGuid;
        readonly int fiscalYearID;
        readonly int vatPeriodID;
        IDBManager dbm;
        int clientID = -1;

        public TzValidationExporter(IDBInfoProvider client, Guid clientGuid, int fiscalYearID, int vatPeriodID)
        {
            this.client = client;
            this.clientGuid = clientGuid;
            this.fiscalYearID = fiscalYearID;
            this.vatPeriodID = vatPeriodID;
        }

        public TzCommandError Export(TzFilter tableFilter, DataSet ds, TzFilter referenceFilter)
        {
            foreach (Enum table in referenceFilter)
            {
                string name = TzTableProvider.Instance.GetTableName(table);
                if (ds.Tables.Contains(name))
                    continue;
                TzCommandError err = Select(client, clientGuid, ref dbm, ref clientID, table, fiscalYearID, vatPeriodID, out DataTable records);
                if (err != TzCommandError.OK)
                    return err;
                records.TableName = name;
                ds.Tables.Add(records);
            }
            foreach (Enum table in tableFilter)
            {
                DataTable dt = ds.Tables[TzTableProvider.Instance.GetTableName(table)];
                if (dt != null)
                    foreach (TzValidationJOIN join in new TzValidationTable(table).ValidationJOINs)
                        Fill(dt, join, ds.Tables[join.ReferenceTableName]);
            }
            return TzCommandError.OK;
        }

        static void Fill(DataTable dt, TzValidationJOIN join, DataTable records)
        {
            if (records == null || join.ReferenceKey == null || !dt.Columns.Contains(join.JoinEnumName) || !records.Columns.Contains(join.ReferenceKeyName))
                return;
            List<TzValidationReference> fields = join.Fields.Values.Where(f => f.Selectable && f.Validatable && records.Columns.Contains(f.ReferenceEnumName)).ToList();
            if (fields.Count == 0)
                return;
            Dictionary<string, DataRow> byKey = new Dictionary<string, DataRow>();
            foreach (DataRow record in records.Rows)
                if (record.RowState != DataRowState.Deleted && !Convert.IsDBNull(record[join.ReferenceKeyName]))
                    byKey[Convert.ToString(record[join.ReferenceKeyName], System.Globalization.CultureInfo.InvariantCulture)] = record;
            foreach (TzValidationReference field in fields)
                if (!dt.Columns.Contains(field.ValidateEnumName))
                    dt.Columns.Add(field.ValidateEnumName, records.Columns[field.ReferenceEnumName].DataType);
            foreach (DataRow row in dt.Rows)
                if (row.RowState != DataRowState.Deleted
                    && byKey.TryGetValue(Convert.ToString(row[join.JoinEnumName], System.Globalization.CultureInfo.InvariantCulture), out DataRow record))
                    foreach (TzValidationReference field in fields)
                        row[field.ValidateEnumName] = record[field.ReferenceEnumName];
        }

        /// <summary>Reads the client's records of a table as TzValidationTable.FillDbm selects them; opens the client's database on first use.</summary>
        internal static TzCommandError Select(IDBInfoProvider client, Guid clientGuid, ref IDBManager dbm, ref int clientID, Enum table, int fiscalYearID, int vatPeriodID, out DataTable records)
        {
            records = null;
            if (dbm == null)
            {
                TzCommandError err = client.GetDBMByClientGuid(clientGuid, out dbm);
                if (err != TzCommandError.OK)
                    return err;
                clientID = client.GetClientIDByGuid(clientGuid);
            }
            dbm.Reset();
            new TzValidationTable(table).FillDbm(dbm, clientID, fiscalYearID, vatPeriodID);
            return dbm.dbSelect(out records);
        }
    }
}
