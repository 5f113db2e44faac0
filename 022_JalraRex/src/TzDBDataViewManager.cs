using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The server side of a data view (a list the client filters and pages through; the client
    /// side is IxtaVik.TzDataView). A request carries the view as TzDataView.PrepareDataSet writes
    /// it: a "DataView" row (id, type, mode, action, state, withSchema) and "CriteriaField" rows
    /// (one per filtered item). The manager of the view's type (found by its DataViewType) turns
    /// the items into the select of the view's table (FillDBManager: the fields, the filters and
    /// the order) and reads its rows (FillDBTable). Stored views are rows of the DataView table
    /// with their filters in CriteriaField rows (criteriaFieldID = the item, dataViewFID = the
    /// view). The view last read becomes the client's current view (TzNetClient.CurrentView).
    /// </summary>
    internal abstract class TzDBDataViewManager
    {
        protected TzDataView m_dataView;
        protected readonly TzNetClient TZ_CI;

        private static Dictionary<TzDataViewEnum, Type> managerTypes;

        internal TzDBDataViewManager(TzNetClient TZ_CI)
        {
            this.TZ_CI = TZ_CI;
            m_dataView = TzAttributProvider.GetDataView(DataViewType);
        }

        protected abstract TzDataViewEnum DataViewType { get; }

        internal TzDataViewEnum DataViewEnum => DataViewType;

        internal TzDataView DataView => m_dataView;

        /// <summary>Whether the type has a static view (the view a client gets when it names none).</summary>
        protected virtual bool HasStatic => true;

        /// <summary>Whether the views of the type are sent with every read.</summary>
        protected virtual bool AlwaysWithSchema => false;

        /// <summary>Whether the client pages through the view's rows.</summary>
        internal virtual bool IsVirtualView => false;

        /// <summary>Whether an export of the view's data is limited to the current fiscal year.</summary>
        protected virtual bool UseFiscalYearFilerOnExport => true;

        internal bool IsStatic => m_dataView.State == TzDataViewState.STATIC || m_dataView.State == TzDataViewState.NONE;

        /// <summary>The table whose rows the view shows: the table of its items' fields.</summary>
        internal TzTable? Table
        {
            get
            {
                Enum shown = m_dataView.Items.Select(i => i.TableEnum).FirstOrDefault(f => f != null && TzAttributProvider.GetSetupTable(f.GetType()) != null);
                return shown == null ? null : TzAttributProvider.GetSetupTable(shown.GetType());
            }
        }

        /// <summary>The temporary table that a client's paged views are kept in (dropped when the client leaves or changes).</summary>
        internal static string GetTempTableName(INetClient TZ_CI) => "tmpDataView_" + TZ_CI.ID.ToString("N");

        #region Instances

        /// <summary>The manager of the view that the request names (its "DataView" row), with the request's filters.</summary>
        internal static TzCommandError GetInstance(TzNetClient TZ_CI, ref TzDBDataViewManager manager)
        {
            DataTable view = TZ_CI.ds_in?.Tables[TzDataView.DataViewTableName];
            if (view == null || view.Rows.Count != 1 || !view.Columns.Contains("dataViewEnumFID"))
                return TzCommandError.InvalidArguments;
            return GetInstance(TZ_CI, (TzDataViewEnum)Convert.ToInt32(view.Rows[0]["dataViewEnumFID"]), true, ref manager);
        }

        /// <summary>The manager of a view of the type, with the filters of the request.</summary>
        internal static TzCommandError GetInstance(TzNetClient TZ_CI, TzDataViewEnum viewType, ref TzDBDataViewManager manager)
        {
            return GetInstance(TZ_CI, viewType, true, ref manager);
        }

        /// <summary>
        /// The manager of a view of the type: with fromRequest the view and filters the request
        /// carries (the view stored under its id, when it carries none), else the client's current
        /// view when it is of the type (a new one otherwise).
        /// </summary>
        internal static TzCommandError GetInstance(TzNetClient TZ_CI, TzDataViewEnum viewType, bool fromRequest, ref TzDBDataViewManager manager)
        {
            manager = Create(TZ_CI, viewType);
            if (fromRequest)
                return manager.LoadFromRequest();
            if (TZ_CI.CurrentView != null && TZ_CI.CurrentView.DataViewEnum == viewType)
                manager.m_dataView = TZ_CI.CurrentView.CreateSnapshot();
            manager.EnableCriteria();
            return TzCommandError.Ok;
        }

        private static TzDBDataViewManager Create(TzNetClient TZ_CI, TzDataViewEnum viewType)
        {
            lock (typeof(TzDBDataViewManager))
            {
                if (managerTypes == null)
                {
                    managerTypes = new Dictionary<TzDataViewEnum, Type>();
                    foreach (Type type in typeof(TzDBDataViewManager).Assembly.GetTypes()
                        .Where(t => !t.IsAbstract && typeof(TzDBDataViewManager).IsAssignableFrom(t) && t != typeof(TzDefaultDVManager)))
                    {
                        // The type is read from an object whose constructor has not run: DataViewType is a constant of the class.
                        var probe = (TzDBDataViewManager)RuntimeHelpers.GetUninitializedObject(type);
                        managerTypes[probe.DataViewType] = type;
                    }
                }
            }
            return managerTypes.TryGetValue(viewType, out Type managerType)
                ? (TzDBDataViewManager)Activator.CreateInstance(managerType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { TZ_CI }, null)
                : new TzDefaultDVManager(TZ_CI, viewType);
        }

        private TzCommandError LoadFromRequest()
        {
            DataSet ds = TZ_CI.ds_in;
            DataTable view = ds?.Tables[TzDataView.DataViewTableName];
            if (view != null && view.Rows.Count == 1)
            {
                DataRow row = view.Rows[0];
                m_dataView.ID = DataRowHelper.GetSafeValue(row, "dataViewID", Guid.Empty);
                m_dataView.Mode = (TzDataViewMode)DataRowHelper.GetSafeValue(row, "mode", 0);
                m_dataView.Action = (TzDVActionEnum)DataRowHelper.GetSafeValue(row, "action", 0);
                m_dataView.State = (TzDataViewState)DataRowHelper.GetSafeValue(row, "state", (int)(HasStatic ? TzDataViewState.STATIC : TzDataViewState.NONE));
                m_dataView.WithSchema = DataRowHelper.GetSafeValue(row, "withSchema", false);
            }
            if (ds != null && ds.Tables.Contains(TzDataView.CriteriaTableName))
                m_dataView.LoadFrom(ds, true);
            else if (m_dataView.ID != Guid.Empty)
            {
                TzCommandError err = LoadStoredCriteria();
                if (err != TzCommandError.Ok)
                    return err;
            }
            if (ds != null)
                m_dataView.LoadSelectedItems(ds);
            EnableCriteria();
            return TzCommandError.Ok;
        }

        private TzCommandError LoadStoredCriteria()
        {
            var dbm = new TzDBManager(TZ_CI, TzTable.CriteriaField);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzCriteriaFieldFilter.dataViewFID, TzSQLOperator.Equal, m_dataView.ID, true);
            TzDataTable stored;
            TzCommandError err = dbm.dbSelect(out stored);
            if (err != TzCommandError.Ok)
                return err;
            foreach (TzDataRow row in stored.Rows)
            {
                int itemValue = row[TzCriteriaFieldFilter.criteriaFieldID].IntValue;
                TzDataViewItem item = m_dataView.Items.FirstOrDefault(i => i.CriteriaField != null && Convert.ToInt32(i.Item) == itemValue);
                if (item == null)
                    continue;
                item.CriteriaField.DataRow[TzCriteriaFieldFilter.singleValue].Value = row[TzCriteriaFieldFilter.singleValue].StringValue;
                item.CriteriaField.DataRow[TzCriteriaFieldFilter.firstValue].Value = row[TzCriteriaFieldFilter.firstValue].StringValue;
                item.CriteriaField.DataRow[TzCriteriaFieldFilter.lastValue].Value = row[TzCriteriaFieldFilter.lastValue].StringValue;
            }
            return TzCommandError.Ok;
        }

        /// <summary>A filter takes part when it has values.</summary>
        private void EnableCriteria()
        {
            foreach (TzDataViewItem item in m_dataView.Items.Where(i => i.CriteriaField != null))
                item.CriteriaField.Enabled = !item.CriteriaField.IsEmpty;
        }

        #endregion

        #region Reading

        /// <summary>Adds the views of the type ("DataViews": the static one, the temporary one and the user's) to the answer.</summary>
        internal virtual TzCommandError FillSchema()
        {
            var views = new TzDataTable(TzTable.DataView);
            views.TableName = TzDataView.ViewsTableName;
            if (!views.Columns.Contains("TableType"))
                views.Columns.Add("TableType", typeof(int));
            if (!views.Columns.Contains("ViewName"))
                views.Columns.Add("ViewName", typeof(string));
            if (HasStatic)
                AddView(views, Guid.Empty, TzDataViewState.STATIC, string.Empty);
            var dbm = new TzDBManager(TZ_CI, TzTable.DataView);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzDataViewFilter.dataViewEnumFID, TzSQLOperator.Equal, (int)DataViewType, true);
            TzDataTable stored;
            TzCommandError err = dbm.dbSelect(out stored);
            if (err != TzCommandError.Ok)
                return err;
            foreach (TzDataRow row in stored.Rows)
                AddView(views, row[TzDataViewFilter.dataViewID].GuidValue, TzDataViewState.USER, row[TzDataViewFilter.name].StringTrimValue);
            TZ_CI.AddOutTable(views.Export());
            return TzCommandError.Ok;
        }

        private static void AddView(TzDataTable views, Guid id, TzDataViewState kind, string name)
        {
            TzDataRow row = views.AddNewRow();
            row[TzDataViewFilter.dataViewID].Value = id;
            row[TzDataViewFilter.name].Value = name;
            row["TableType"].Value = (int)kind;
            row["ViewName"].Value = name;
        }

        /// <summary>Sets the select of the view's table up: its fields (only the visible ones), its filters and its order.</summary>
        internal virtual TzCommandError FillDBManager(TzDBManager dbm, bool onlyVisible = true)
        {
            TzTable? table = Table;
            if (table == null)
                return TzCommandError.InvalidArguments;
            dbm.Table = table.Value;
            var settings = TzAttributProvider.GetTableSettingsAttribute(table.Value);
            dbm.SelFlt = dbm.SelFlt.Empty;
            dbm.FrnFlt = dbm.FrnFlt.Empty;
            foreach (TzDataViewItem item in m_dataView.Items)
            {
                var select = TzAttributProvider.GetAttribute<TzSelectFieldAttribute>(item.Item);
                if (onlyVisible && select != null && !select.Visible && select.Position != -1)
                    continue;
                if (item.TableEnum.GetType() == settings.Type)
                    dbm.SelFlt |= item.TableEnum;
                else if (item.TableEnum.GetType() == settings.TypePartial)
                    dbm.FrnFlt |= item.TableEnum;
            }
            if (settings.KeyEnum != null)
                dbm.SelFlt |= settings.KeyEnum;
            foreach (TzDataViewItem item in m_dataView.Items)
            {
                var order = TzAttributProvider.GetAttribute<TzOrderFieldAttribute>(item.Item);
                if (order == null)
                    continue;
                if (order.Fields.Length == 0)
                    dbm.Order.Add(item.TableEnum, order.Descending ? SortOrder.Descending : SortOrder.Ascending);
                else
                    foreach (Enum field in order.Fields)
                        dbm.Order.Add(m_dataView[field]?.TableEnum ?? field, order.Descending ? SortOrder.Descending : SortOrder.Ascending);
            }
            return FillDBManagerCriteria(dbm);
        }

        /// <summary>Adds the view's filters to the select: those of the client's values, and those that depend on the client or the fiscal year.</summary>
        internal virtual TzCommandError FillDBManagerCriteria(TzDBManager dbm)
        {
            foreach (TzDataViewItem item in m_dataView.Items.Where(i => i.CriteriaField != null))
            {
                TzCriteriaFieldAttribute criteria = item.CriteriaField;
                if (criteria.Enabled)
                    criteria.SetCriteriaField(dbm.Criteria);
                else if (criteria.DependType == TzFilterDependentType.Client && TZ_CI.ClientID != TzConst.cNotSelectedID)
                    dbm.Criteria.Add(item.TableEnum, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                else if (criteria.DependType == TzFilterDependentType.FiscalYear && TZ_CI.FiscalYearID != TzConst.cNotSelectedID)
                    dbm.Criteria.Add(item.TableEnum, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            }
            return TzCommandError.Ok;
        }

        /// <summary>Reads the rows of the view.</summary>
        internal virtual TzCommandError FillDBTable(TzDBManager dbm, ref DataTable dt)
        {
            DataTable rows;
            TzCommandError err = dbm.dbSelect(out rows);
            if (err == TzCommandError.Ok)
                dt = rows;
            return err;
        }

        /// <summary>Reads the rows of the view; withAll reads them whole, even of a paged view.</summary>
        internal TzCommandError FillDBTable(TzDBManager dbm, ref DataTable dt, bool withAll) => FillDBTable(dbm, ref dt);

        #endregion

        #region Export

        /// <summary>The tables an export of the view's data takes along.</summary>
        protected virtual TzFilter GetExportFilter()
        {
            var filter = new TzFilter(typeof(TzTable));
            if (Table != null)
                filter.Add(Table.Value);
            return filter;
        }

        /// <summary>The report types whose data an export of the view takes along.</summary>
        protected virtual TzReportType[] GetReportTypes() => new TzReportType[0];

        /// <summary>Lets the manager change an exported data set (for an import into another client when isForImport).</summary>
        protected virtual void OnPrepareExportedDS(TzNetClient TZ_CI, DataRow drImportSettings, DataSet ds, bool isForImport) { }

        /// <summary>Whether a data set exported from a view of the type may be imported into the client.</summary>
        protected virtual TzCommandError OnCheckImportedDS(TzNetClient TZ_CI, DataSet ds, Guid clientGuid) => TzCommandError.Ok;

        #endregion

        #region Commands

        /// <summary>GetTableView: the rows of the view the client names (and the views of its type when asked or always).</summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI)
        {
            TzDBDataViewManager manager = null;
            TzCommandError err = GetInstance(TZ_CI, ref manager);
            if (err != TzCommandError.Ok)
                return err;
            if (manager.m_dataView.WithSchema || manager.AlwaysWithSchema)
            {
                err = manager.FillSchema();
                if (err != TzCommandError.Ok)
                    return err;
            }
            var dbm = new TzDBManager(TZ_CI, false);
            err = manager.FillDBManager(dbm, true);
            if (err != TzCommandError.Ok)
                return err;
            DataTable rows = null;
            err = manager.FillDBTable(dbm, ref rows);
            if (err != TzCommandError.Ok)
                return err;
            TZ_CI.AddOutTable(rows);
            if (!TZ_CI.ds_out.Tables.Contains(TzDataView.DataViewTableName))
                manager.m_dataView.MergeInfo(TZ_CI.ds_out);
            TZ_CI.CurrentView = manager.m_dataView;
            return TzCommandError.Ok;
        }

        /// <summary>SaveTableView: stores the view and its filters under its id (a new id for a new view) and answers with the id.</summary>
        internal static TzCommandError bllOnSave(TzNetClient TZ_CI)
        {
            TzDBDataViewManager manager = null;
            TzCommandError err = GetInstance(TZ_CI, ref manager);
            if (err != TzCommandError.Ok)
                return err;
            TzDataView view = manager.m_dataView;
            bool isNew = view.ID == Guid.Empty;
            if (isNew)
                view.ID = Guid.NewGuid();
            string name = TZ_CI.ds_in.Tables[TzDataView.DataViewTableName].Columns.Contains("name")
                ? Convert.ToString(TZ_CI.ds_in.Tables[TzDataView.DataViewTableName].Rows[0]["name"]) : string.Empty;

            var dbm = new TzDBManager(TZ_CI, TzTable.DataView);
            var row = new TzDataRow(TzTable.DataView);
            row[TzDataViewFilter.dataViewID].Value = view.ID;
            row[TzDataViewFilter.dataViewEnumFID].Value = (int)view.DataViewEnum;
            row[TzDataViewFilter.name].Value = name;
            dbm.DataRow = row;
            if (isNew)
                err = dbm.dbInsertWithID();
            else
            {
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzDataViewFilter.name;
                dbm.Criteria.Add(TzDataViewFilter.dataViewID, TzSQLOperator.Equal, view.ID, true);
                err = dbm.dbUpdate();
            }
            if (err != TzCommandError.Ok)
                return err;
            err = DeleteCriteria(TZ_CI, view.ID);
            if (err != TzCommandError.Ok)
                return err;
            foreach (TzDataViewItem item in view.Items.Where(i => i.CriteriaField != null && !i.CriteriaField.IsEmpty))
            {
                var criteria = new TzDataRow(TzTable.CriteriaField);
                criteria[TzCriteriaFieldFilter.criteriaFieldID].Value = Convert.ToInt32(item.Item);
                criteria[TzCriteriaFieldFilter.dataViewFID].Value = view.ID;
                criteria[TzCriteriaFieldFilter.singleValue].Value = item.CriteriaField.DataRow[TzCriteriaFieldFilter.singleValue].StringValue;
                criteria[TzCriteriaFieldFilter.firstValue].Value = item.CriteriaField.DataRow[TzCriteriaFieldFilter.firstValue].StringValue;
                criteria[TzCriteriaFieldFilter.lastValue].Value = item.CriteriaField.DataRow[TzCriteriaFieldFilter.lastValue].StringValue;
                var insert = new TzDBManager(TZ_CI, criteria);
                err = insert.dbInsertWithID();
                if (err != TzCommandError.Ok)
                    return err;
            }
            view.State = TzDataViewState.USER;
            view.MergeInfo(TZ_CI.ds_out);
            return TzCommandError.Ok;
        }

        /// <summary>DeleteTableView: deletes the stored view the client names, with its filters.</summary>
        internal static TzCommandError bllOnDelete(TzNetClient TZ_CI)
        {
            TzDBDataViewManager manager = null;
            TzCommandError err = GetInstance(TZ_CI, ref manager);
            if (err != TzCommandError.Ok)
                return err;
            Guid id = manager.m_dataView.ID;
            if (id == Guid.Empty)
                return TzCommandError.InvalidArguments;
            err = DeleteCriteria(TZ_CI, id);
            if (err != TzCommandError.Ok)
                return err;
            var dbm = new TzDBManager(TZ_CI, TzTable.DataView);
            dbm.Criteria.Add(TzDataViewFilter.dataViewID, TzSQLOperator.Equal, id, true);
            return dbm.dbDelete();
        }

        private static TzCommandError DeleteCriteria(TzNetClient TZ_CI, Guid viewID)
        {
            var dbm = new TzDBManager(TZ_CI, TzTable.CriteriaField);
            dbm.Criteria.Add(TzCriteriaFieldFilter.dataViewFID, TzSQLOperator.Equal, viewID, true);
            return dbm.dbDelete();
        }

        /// <summary>
        /// GetTableViewCsv: the rows of the view the client names (of the current fiscal year when
        /// the type says so), as a data set the manager prepares for the client's "ImportSettings"
        /// (isForImport: for an import into another client).
        /// </summary>
        internal static TzCommandError Export(TzNetClient TZ_CI)
        {
            TzDBDataViewManager manager = null;
            TzCommandError err = GetInstance(TZ_CI, ref manager);
            if (err != TzCommandError.Ok)
                return err;
            var dbm = new TzDBManager(TZ_CI, false);
            err = manager.FillDBManager(dbm, false);
            if (err != TzCommandError.Ok)
                return err;
            if (manager.UseFiscalYearFilerOnExport && TZ_CI.FiscalYearID != TzConst.cNotSelectedID
                && TzTableProvider.Instance[dbm.Table].AllStringEnum.TryGetValue("fiscalYearFID", out Enum fiscalYearField))
                dbm.Criteria.Add(fiscalYearField, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            DataTable rows = null;
            err = manager.FillDBTable(dbm, ref rows, true);
            if (err != TzCommandError.Ok)
                return err;
            var exported = new DataSet();
            rows.TableName = TzTableProvider.Instance.GetTableName(dbm.Table);
            exported.Tables.Add(rows);
            DataTable settings = TZ_CI.ds_in.Tables["ImportSettings"];
            DataRow settingsRow = settings != null && settings.Rows.Count > 0 ? settings.Rows[0] : null;
            bool isForImport = settingsRow != null && settings.Columns.Contains("isForImport") && settingsRow["isForImport"] is bool b && b;
            manager.OnPrepareExportedDS(TZ_CI, settingsRow, exported, isForImport);
            foreach (DataTable table in exported.Tables.Cast<DataTable>().ToList())
            {
                exported.Tables.Remove(table);
                TZ_CI.AddOutTable(table);
            }
            return TzCommandError.Ok;
        }

        #endregion
    }

    /// <summary>The manager of a data view type that needs nothing beyond the items of its view.</summary>
    internal sealed class TzDefaultDVManager : TzDBDataViewManager
    {
        private readonly TzDataViewEnum viewType;

        internal TzDefaultDVManager(TzNetClient TZ_CI, TzDataViewEnum viewType) : base(TZ_CI)
        {
            this.viewType = viewType;
            m_dataView = TzAttributProvider.GetDataView(viewType);
        }

        protected override TzDataViewEnum DataViewType => viewType;
    }
}
