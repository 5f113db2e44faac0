using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// A manager of the import and export that TzDataManager runs: one per table of the catalogue
    /// (a manager of several tables, like the transaction manager, derives from this class
    /// directly). TzDataManager hands itself in (DataManager), then calls PreImport, Import and
    /// PostImport for an import and Export for an export; StartManager, ProgressManager and
    /// StopManager report the progress to the client. Errors on rows are collected (errors) and
    /// kept in the manager's protocol; a warning never stops the import.
    /// </summary>
    public abstract class TzBaseManager
    {
        internal TzDataManager parent;
        internal TzDBManager dbm;

        /// <summary>The incoming table of the manager's table (null when the import has none).</summary>
        internal DataTable dt;

        /// <summary>The protocol of the manager's own table.</summary>
        internal TzErrorProtocol errProtocol;

        /// <summary>All errors and warnings of the run, in the order they came.</summary>
        internal readonly List<TzErrorItem> errors = new List<TzErrorItem>();

        /// <summary>When the manager last reported its progress, and how many milliseconds it waits between reports.</summary>
        internal DateTime time = DateTime.MinValue;
        internal int period = 1000;

        /// <summary>Whether imported rows get the client's id and the importing user's id.</summary>
        internal bool isSetClientFID = true;
        internal bool isSetUserFID = true;

        /// <summary>Whether the free numbers of sales and purchase invoices are counted up on import.</summary>
        internal bool incSalesInvFreeNumber;
        internal bool incPurchaseInvFreeNumber;

        private int reportedErrors = -1;
        private int reportedRows = -1;

        internal TzDataManager DataManager
        {
            get => parent;
            set
            {
                parent = value;
                Init();
            }
        }

        internal TzNetClient TZ_CI => parent.TZ_CI;
        internal DataSet DS_IN => parent.DS_IN;
        internal DataSet DS_OUT => parent.DS_OUT;

        internal abstract TzTable TableEnum { get; }

        internal string TableName => TzTableProvider.Instance.GetTableName(TableEnum);

        /// <summary>The key field of the manager's table.</summary>
        internal Enum PKeyEnum => TzAttributProvider.GetTableSettingsAttribute(TableEnum)?.KeyEnum;

        /// <summary>The table's link to the client (its clientFID field), or null.</summary>
        internal Enum enumClientFID => TzTableProvider.Instance[TableEnum].enumClientFID;
        internal bool isHaveClientFID => enumClientFID != null;

        /// <summary>Whether an error (not only warnings) was recorded.</summary>
        internal bool isExistErrors => errors.Any(e => !(e is TzWarningItem));

        /// <summary>Sets the manager up for a run: its own database manager and protocol.</summary>
        internal virtual void Init()
        {
            dbm = new TzDBManager(TZ_CI, false);
            dbm.CheckLicense = false;
            dbm.AutoResetCheckLicense = false;
            errProtocol = new TzErrorProtocol(TableEnum);
        }

        /// <summary>Takes the manager's table from the incoming data and clears the errors of an earlier run.</summary>
        internal virtual TzCommandError PreImport()
        {
            dt = DS_IN?.Tables[TableName];
            errors.Clear();
            errProtocol.Clear();
            errProtocol.counter = 0;
            return TzCommandError.Ok;
        }

        internal virtual TzCommandError Import() => TzCommandError.Ok;

        internal virtual TzCommandError PostImport() => TzCommandError.Ok;

        /// <summary>Runs after all managers of the import are through.</summary>
        internal virtual void EndImport() { }

        internal virtual TzCommandError Export() => TzCommandError.Ok;

        /// <summary>Adds the manager's own conditions to the criteria of its export.</summary>
        internal virtual TzCommandError PrepareExportCriteria(TzCriteria criteria) => TzCommandError.Ok;

        /// <summary>The tables the manager imports and exports.</summary>
        internal virtual List<TzTable> GetTables() => new List<TzTable>();

        /// <summary>Whether rows of the table count against the licence on import.</summary>
        internal virtual bool OnGetImportCheckLicense() => true;

        /// <summary>What a failed row is recorded with; the manager may complete the row for the protocol first.</summary>
        internal virtual TzCommandError ErrorProcessing(TzDataRow row, TzCommandError error) => error;

        internal virtual void StartManager()
        {
            time = DateTime.Now;
            reportedErrors = reportedRows = -1;
            StartManagerProtocol(TableEnum, dt);
        }

        internal virtual void ProgressManager()
        {
            time = DateTime.Now;
            if (errProtocol.Count != reportedErrors || errProtocol.counter != reportedRows)
            {
                reportedErrors = errProtocol.Count;
                reportedRows = errProtocol.counter;
                ProgressManagerProtocol(errProtocol);
            }
        }

        internal virtual void StopManager(TzCommandError err)
        {
            StopManagerProtocol(TableEnum, err);
        }

        /// <summary>Tells the client that the import of a table starts, with the number of its rows.</summary>
        protected void StartManagerProtocol(TzTable table, DataTable rows)
        {
            SendProtocol(table, "start", rows?.Rows.Count ?? 0, 0, TzCommandError.Ok, null);
        }

        /// <summary>Tells the client how far the import of the protocol's table is, with the errors so far.</summary>
        protected void ProgressManagerProtocol(TzErrorProtocol protocol)
        {
            SendProtocol(protocol.Table as TzTable? ?? TableEnum, "progress", 0, protocol.counter, TzCommandError.Ok, protocol);
        }

        /// <summary>Tells the client that the import of a table ended, and how.</summary>
        protected void StopManagerProtocol(TzTable table, TzCommandError err)
        {
            SendProtocol(table, "stop", 0, 0, err, null);
        }

        private void SendProtocol(TzTable table, string state, int rows, int processed, TzCommandError err, TzErrorProtocol protocol)
        {
            using (TzQuery query = TZ_CI.CreateQuery(TzCommand.ServerNotify))
            {
                query.QueryType = TzQueryType.Notify;
                query.Result = err;
                DataTable info = query.DS.Tables.Add("ManagerProtocol");
                info.Columns.Add("table", typeof(string));
                info.Columns.Add("state", typeof(string));
                info.Columns.Add("rows", typeof(int));
                info.Columns.Add("processed", typeof(int));
                info.Rows.Add(TzTableProvider.Instance.GetTableName(table), state, rows, processed);
                if (protocol != null)
                    query.DS.Tables.Add(protocol.ToTable());
                TZ_CI.SendQuery(query);
            }
        }

        /// <summary>Records an error or warning of the manager's table; see AddError(protocol, item).</summary>
        internal TzCommandError AddError(TzErrorItem item) => AddError(errProtocol, item);

        /// <summary>
        /// Records an error or warning in the protocol. A warning, and an error while the import
        /// continues or cancels at its end, give Ok; with ErrorHandling.Break the error stops the
        /// import at once.
        /// </summary>
        internal TzCommandError AddError(TzErrorProtocol protocol, TzErrorItem item)
        {
            errors.Add(item);
            protocol.Add(item);
            if (!(item is TzWarningItem))
                parent.ExistErrors = true;
            if (item is TzWarningItem || parent.errHandling != TzDataManager.ErrorHandling.Break)
                return TzCommandError.Ok;
            return item.Error;
        }

        /// <summary>Whether the incoming table has the stored fields of the table (by name and type); null is no table to check.</summary>
        protected TzCommandError CheckDataTable(DataTable table, TzTable tableEnum)
        {
            if (table == null)
                return TzCommandError.Ok;
            var row = new TzDataRow(tableEnum);
            foreach (Enum field in TzTableProvider.Instance[tableEnum].FilterPrimary)
            {
                TzDataCell cell = row[field];
                if (table.Columns.Contains(cell.Name) && table.Columns[cell.Name].DataType != cell.Type)
                    return ErrorHelper.InvalidInputFieldType(table, cell.Name, cell.Type, true);
            }
            return TzCommandError.Ok;
        }

        /// <summary>For an anonymized export, the values of the table's security fields replaced by the anonymized text.</summary>
        protected DataTable AnonymizeData(DataTable table)
        {
            if (!parent.isAnonymized || table == null)
                return table;
            Enum tableEnum = TzDataTable.FindTable(table.TableName) ?? TableEnum;
            var info = TzTableProvider.Instance[tableEnum];
            foreach (Enum field in info.Filter.Concat(info.FilterSecondary))
            {
                if (TzAttributProvider.GetSecurityFieldAttribute(field) == null)
                    continue;
                string name = TzAttributProvider.GetName(field);
                if (!table.Columns.Contains(name) || table.Columns[name].DataType != typeof(string))
                    continue;
                foreach (DataRow row in table.Rows)
                    if (!row.IsNull(name))
                        row[name] = parent.strAnonymized;
            }
            return table;
        }

        /// <summary>Whether an id is one of a row not stored yet (an int of 0 or less, an empty Guid, or none).</summary>
        internal static bool IsNewID(object id)
        {
            switch (id)
            {
                case null:
                case DBNull _: return true;
                case Guid g: return g == Guid.Empty;
                default: return Convert.ToInt64(id) <= 0;
            }
        }
    }

    /// <summary>
    /// The manager of one table: an import takes each incoming row through OnCheckRow, looks for a
    /// stored row that coincides with it (its TzCoincedenceField fields) and updates that one
    /// (OnUpdateRow) or inserts the row (OnImportRow); IDs maps each incoming id to the id the
    /// row has in the database, so the managers of later tables find the new ids of the rows
    /// they refer to (TzDataManager.FindID). An export selects the client's rows of the table.
    /// </summary>
    public abstract class TzTableManager : TzBaseManager
    {
        /// <summary>The incoming id of each imported row and the id it got in the database.</summary>
        internal Hashtable IDs = new Hashtable();
        internal Hashtable hashIDs => IDs;

        /// <summary>Whether rows whose coincidence fields repeat an earlier row of the import are dropped.</summary>
        internal bool isRemoveDuplicatedRows;

        /// <summary>Whether the rows are inserted as a batch.</summary>
        internal bool bulkInsert;

        /// <summary>The key columns of the manager's cache table (none: the cache is searched by Select).</summary>
        internal DataColumn[] KeyColumns => null;

        private TzDataTable lastData;
        private readonly List<KeyValuePair<TzDataRow, FixTag>> fixTags = new List<KeyValuePair<TzDataRow, FixTag>>();
        private readonly HashSet<string> importedKeys = new HashSet<string>();

        /// <summary>Whether the rows keep their incoming id on insert.</summary>
        internal virtual bool InsertOriginalID => false;

        /// <summary>Whether an export reads only the rows of the client.</summary>
        protected virtual bool UseClientIDInGetData => true;

        internal override void Init()
        {
            base.Init();
            IDs = new Hashtable();
        }

        internal override List<TzTable> GetTables() => new List<TzTable> { TableEnum };

        internal override TzCommandError PreImport()
        {
            importedKeys.Clear();
            fixTags.Clear();
            return base.PreImport();
        }

        /// <summary>Imports the rows of the incoming table, one by one.</summary>
        internal override TzCommandError Import()
        {
            if (dt == null)
                return TzCommandError.Ok;
            foreach (DataRow source in dt.Rows)
            {
                if (source.RowState == DataRowState.Deleted)
                    continue;
                var row = new TzDataRow(TableEnum);
                row.Import(source, false);
                TzCommandError err = ImportRow(row, parent.errHandling != TzDataManager.ErrorHandling.Break);
                if (err != TzCommandError.Ok)
                    return err;
                parent.ProgressManager();
            }
            return TzCommandError.Ok;
        }

        /// <summary>
        /// Imports one row: checks it, then updates the stored row that coincides with it or
        /// inserts it. A row whose id was imported already is skipped. With allowErrors a failed
        /// row is recorded and the import goes on; else its error is returned.
        /// </summary>
        public virtual TzCommandError ImportRow(TzDataRow row, bool allowErrors)
        {
            object oldID = row.PKey.Value;
            if (!IsNewID(oldID) && IDs.ContainsKey(oldID))
                return TzCommandError.Ok;

            TzCommandError err = OnCheckRow(row);
            if (err == TzCommandError.Ok)
            {
                if (isRemoveDuplicatedRows && !importedKeys.Add(CoincidenceKey(row)))
                    return TzCommandError.Ok;
                DataTable coincident = null;
                err = row.CheckCoincedence(dbm, ref coincident);
                if (err == TzCommandError.Ok)
                {
                    if (coincident != null && coincident.Rows.Count > 0)
                    {
                        object dbID = coincident.Rows[0][TzAttributProvider.GetName(row.PKeyEnum)];
                        err = OnUpdateRow(dbID, row);
                        if (err == TzCommandError.Ok)
                            err = OnUseRow(oldID, dbID);
                    }
                    else
                        err = OnImportRow(row);
                }
            }
            errProtocol.counter++;
            if (err == TzCommandError.Ok)
                return err;
            err = ErrorProcessing(row, err);
            TzCommandError recorded = AddError(new TzErrorItem(err, row));
            return allowErrors ? recorded : err;
        }

        /// <summary>Completes an incoming row before it is stored: the client's and the user's id, and the length of its texts.</summary>
        internal virtual TzCommandError OnCheckRow(TzDataRow row)
        {
            if (isSetClientFID && enumClientFID != null)
                row[enumClientFID].Value = parent.clientID;
            if (isSetUserFID && row.TableInfo.filterStringEnum.TryGetValue("userFID", out Enum userFID))
                row[userFID].Value = parent.userID;
            return parent.withValidation ? TzDataManager.CheckRow(row) : TzCommandError.Ok;
        }

        /// <summary>Inserts the row and records its new id.</summary>
        internal virtual TzCommandError OnImportRow(TzDataRow row)
        {
            object oldID = row.PKey.Value;
            dbm.Table = TableEnum;
            dbm.DataRow = row;
            TzDataTable inserted;
            TzCommandError err = InsertOriginalID ? dbm.dbInsertWithID(out inserted) : dbm.dbInsert(out inserted);
            if (err != TzCommandError.Ok)
                return err;
            lastData = inserted;
            object newID = inserted != null && inserted.Rows.Count > 0 ? inserted.Rows[0].PKey.Value : oldID;
            AddElement(oldID, newID);
            FixRows(row, newID);
            return TzCommandError.Ok;
        }

        /// <summary>Writes the row's stored fields into the stored row of that id.</summary>
        internal virtual TzCommandError OnUpdateRow(object dbID, TzDataRow row)
        {
            row.PKey.Value = dbID;
            dbm.Table = TableEnum;
            dbm.DataRow = row;
            dbm.UpdFlt = dbm.UpdFlt.Empty | row.TableInfo.FilterPrimary ^ row.PKeyEnum;
            dbm.Criteria.Add(row.PKeyEnum, TzSQLOperator.Equal, dbID, true);
            TzDataTable updated;
            TzCommandError err = dbm.dbUpdate(out updated);
            if (err == TzCommandError.Ok)
            {
                lastData = updated;
                FixRows(row, dbID);
            }
            return err;
        }

        /// <summary>Maps an incoming id to the id of a stored row that is taken for it.</summary>
        internal virtual TzCommandError OnUseRow(object sourceID, object dbID)
        {
            AddElement(sourceID, dbID);
            return TzCommandError.Ok;
        }

        /// <summary>Records that the incoming id stands for that database id (undone when the save point is rolled back).</summary>
        internal TzCommandError AddElement(object oldID, object newID)
        {
            if (oldID == null || oldID is DBNull)
                return TzCommandError.Ok;
            IDs[oldID] = newID;
            parent.AddPointData(this, oldID);
            return TzCommandError.Ok;
        }

        /// <summary>The rows the last insert or update wrote, as the database gave them back.</summary>
        internal TzCommandError LastData(ref DataTable data)
        {
            data = lastData;
            return lastData == null ? TzCommandError.NoDataFoundInDatabase : TzCommandError.Ok;
        }

        /// <summary>Keeps a tag of the row; OnFixRow gets it with the row's database id once it is stored.</summary>
        protected void AddFixTag(TzDataRow row, FixTag tag)
        {
            fixTags.Add(new KeyValuePair<TzDataRow, FixTag>(row, tag));
        }

        internal virtual void OnFixRow(FixTag tag) { }

        private void FixRows(TzDataRow row, object dbID)
        {
            for (int i = fixTags.Count - 1; i >= 0; i--)
            {
                if (!ReferenceEquals(fixTags[i].Key, row))
                    continue;
                FixTag tag = fixTags[i].Value;
                fixTags.RemoveAt(i);
                tag.dbID = Convert.ToInt32(dbID);
                OnFixRow(tag);
            }
        }

        private static string CoincidenceKey(TzDataRow row)
        {
            var fields = row.TableInfo.Filter.Where(f => TzAttributProvider.GetAttribute<TzCoincedenceFieldAttribute>(f) != null).ToList();
            if (fields.Count == 0)
                fields = row.TableInfo.FilterPrimary.Where(f => !f.Equals(row.PKeyEnum)).ToList();
            return string.Join("\u0001", fields.Select(f => row[f].StringTrimValue.ToUpperInvariant()));
        }

        /// <summary>The rows of the table: the incoming ones during an import, else the client's stored ones.</summary>
        internal TzCommandError GetData(ref DataTable data)
        {
            if (dt != null)
            {
                data = dt;
                return TzCommandError.Ok;
            }
            return parent.FindData(ref data, TableEnum, enumClientFID, new TzCriteria(), null);
        }

        /// <summary>Exports the table's rows (the client's, unless the manager says otherwise) into the outgoing data.</summary>
        internal override TzCommandError Export()
        {
            var criteria = new TzCriteria();
            if (UseClientIDInGetData && enumClientFID != null && parent.clientID != -1)
                criteria.Add(enumClientFID, TzSQLOperator.Equal, parent.clientID, true);
            TzCommandError err = PrepareExportCriteria(criteria);
            if (err != TzCommandError.Ok)
                return err;
            dbm.Table = TableEnum;
            dbm.SelFlt = dbm.SelFlt.All;
            if (parent.withExportValidation)
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzTableProvider.Instance[TableEnum].FilterValidation;
            dbm.Criteria = criteria;
            DataTable table;
            err = dbm.dbSelect(out table);
            if (err != TzCommandError.Ok)
                return err;
            table = OnAfterExport(AnonymizeData(table));
            table.TableName = TableName;
            if (DS_OUT.Tables.Contains(TableName))
                DS_OUT.Tables[TableName].Merge(table, false, MissingSchemaAction.Add);
            else
                DS_OUT.Tables.Add(table);
            return TzCommandError.Ok;
        }

        /// <summary>Lets the manager change the exported table.</summary>
        protected virtual DataTable OnAfterExport(DataTable table) => table;
    }

    /// <summary>
    /// The rows an import stored per incoming id of a row they refer to (an account id, say, and
    /// the VAT rates that name it), so they can be pointed at the new id once that row is stored.
    /// An id may be named by several rows; Add keeps them all.
    /// </summary>
    internal class TzImportHashtable
    {
        private readonly Dictionary<int, List<int>> items = new Dictionary<int, List<int>>();

        internal void Add(int id, int dbID)
        {
            if (!items.TryGetValue(id, out List<int> list))
                items.Add(id, list = new List<int>());
            list.Add(dbID);
        }

        /// <summary>The database ids of the rows that name the id (none when no row does).</summary>
        internal IReadOnlyList<int> this[int id] => items.TryGetValue(id, out List<int> list) ? list : new List<int>();

        internal IEnumerable<int> Keys => items.Keys;

        internal bool ContainsKey(int id) => items.ContainsKey(id);
    }

    internal static class TzDataRowCoincidence
    {
        /// <summary>
        /// The stored rows of the row's table that coincide with it: those with the same values in
        /// its TzCoincedenceField fields (none when the table has no such field).
        /// </summary>
        internal static TzCommandError CheckCoincedence(this TzDataRow row, TzDBManager dbm, ref DataTable result)
        {
            result = null;
            var filter = new TzFilter(row.FilterType);
            foreach (Enum field in row.TableInfo.Filter)
                if (TzAttributProvider.GetAttribute<TzCoincedenceFieldAttribute>(field) != null)
                    filter.Add(field);
            if (filter.Count == 0)
                return TzCommandError.Ok;
            dbm.Table = row.TableEnum;
            dbm.DataRow = row;
            return dbm.dbCheckCoincidence(out result, filter);
        }
    }
}
