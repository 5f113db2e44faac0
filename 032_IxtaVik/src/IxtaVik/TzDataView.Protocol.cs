using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IxtaVik
{
    /// <summary>The kind of a data view (which views a type has: none, static, a temporary or a user's) and its data state.</summary>
    public enum TzDataViewState
    {
        NONE,
        STATIC,
        TEMP,
        USER,
        ERR,
        Searching,
        Inserted,
        NOT_EMPTY,
        SMALL_DATA,
    }

    /// <summary>How a client reads a data view: whole, or page by page for a virtual grid.</summary>
    public enum TzDataViewMode
    {
        Normal,
        VIRTUAL_GRID,
    }

    /// <summary>What a data view query asks of the server.</summary>
    public enum TzDVActionEnum
    {
        NONE,
        DV_LOAD,
        DV_SAVE,
    }

    /// <summary>
    /// A data view as the client sends it (LoadDataView, SaveDataView) and reads it back: the view's
    /// id, type and state in a "DataView" row, the items' filters in "CriteriaField" rows (one per
    /// item that has a criteria field, by item name), and the type's views in a "DataViews" table.
    /// </summary>
    public partial class TzDataView : IEnumerable<TzDataViewItem>
    {
        public const string DataViewTableName = "DataView";
        public const string CriteriaTableName = "CriteriaField";
        public const string ViewsTableName = "DataViews";

        public Guid ID { get; set; }
        public TzDataViewEnum ViewType { get; set; }
        public TzDataViewMode Mode { get; set; }
        public TzDVActionEnum Action { get; set; }
        public TzDataViewState State { get; set; }
        /// <summary>Whether the server sends the views of the type with the view.</summary>
        public bool WithSchema { get; set; }

        /// <summary>The views of the view's type (rows of the DataView table), as the server last sent them.</summary>
        public List<TzDataRow> ViewsTable { get; } = new List<TzDataRow>();

        public IEnumerator<TzDataViewItem> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void PrepareDataSet(DataSet ds)
        {
            var view = ds.Tables.Add(DataViewTableName);
            view.Columns.Add("dataViewID", typeof(Guid));
            view.Columns.Add("dataViewEnumFID", typeof(int));
            view.Columns.Add("mode", typeof(int));
            view.Columns.Add("action", typeof(int));
            view.Columns.Add("state", typeof(int));
            view.Columns.Add("withSchema", typeof(bool));
            view.Rows.Add(ID, (int)ViewType, (int)Mode, (int)Action, (int)State, WithSchema);

            var criteria = ds.Tables.Add(CriteriaTableName);
            criteria.Columns.Add("item", typeof(string));
            criteria.Columns.Add("singleValue", typeof(string));
            criteria.Columns.Add("firstValue", typeof(string));
            criteria.Columns.Add("lastValue", typeof(string));
            criteria.Columns.Add("isEqual", typeof(bool));
            foreach (var item in Items.Where(i => i.CriteriaField != null))
            {
                TzDataRow row = item.CriteriaField.DataRow;
                criteria.Rows.Add(item.Item.ToString(),
                    row[TzCriteriaFieldFilter.singleValue].StringValue,
                    row[TzCriteriaFieldFilter.firstValue].StringValue,
                    row[TzCriteriaFieldFilter.lastValue].StringValue,
                    item.CriteriaField.IsEqual);
            }
        }

        /// <summary>Takes the view's id and state, the type's views and (withCriteria) the items' filters from the server's answer.</summary>
        public void LoadFrom(DataSet ds, bool withCriteria)
        {
            var view = ds.Tables[DataViewTableName];
            if (view is { Rows.Count: > 0 })
            {
                ID = DataRowHelper.GetSafeValue(view.Rows[0], "dataViewID", ID);
                State = (TzDataViewState)DataRowHelper.GetSafeValue(view.Rows[0], "state", (int)State);
            }

            var views = ds.Tables[ViewsTableName];
            if (views != null)
            {
                ViewsTable.Clear();
                foreach (DataRow row in views.Rows)
                {
                    var viewRow = new TzDataRow(TzTable.DataView);
                    viewRow.Import(row);
                    ViewsTable.Add(viewRow);
                }
            }

            var criteria = ds.Tables[CriteriaTableName];
            if (!withCriteria || criteria == null)
                return;
            foreach (DataRow row in criteria.Rows)
            {
                var item = Items.FirstOrDefault(i => i.CriteriaField != null && string.Equals(i.Item.ToString(), row["item"].ToString(), StringComparison.OrdinalIgnoreCase));
                if (item == null)
                    continue;
                TzDataRow criteriaRow = item.CriteriaField.DataRow;
                criteriaRow[TzCriteriaFieldFilter.singleValue].Value = DataRowHelper.GetSafeValue(row, "singleValue", string.Empty);
                criteriaRow[TzCriteriaFieldFilter.firstValue].Value = DataRowHelper.GetSafeValue(row, "firstValue", string.Empty);
                criteriaRow[TzCriteriaFieldFilter.lastValue].Value = DataRowHelper.GetSafeValue(row, "lastValue", string.Empty);
                item.CriteriaField.IsEqual = DataRowHelper.GetSafeValue(row, "isEqual", true);
            }
        }
    }

    public partial class TzDataViewItem
    {
        public Enum ItemEnum => Item;
    }

    public static partial class TzAttributProvider
    {
        /// <summary>A new data view of the type: the items of its item enum Tz{type}DataView (e.g. TzPostingDataView); none when the type has no such enum.</summary>
        public static TzDataView GetDataView(TzDataViewEnum viewType)
        {
            Type itemEnum = typeof(TzDataView).Assembly.GetType("IxtaVik.Tz" + viewType + "DataView");
            var dataView = itemEnum != null && itemEnum.IsEnum ? new TzDataView(itemEnum) : new TzDataView();
            dataView.ViewType = viewType;
            return dataView;
        }
    }
}
