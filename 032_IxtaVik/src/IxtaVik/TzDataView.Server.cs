using System;
using System.Data;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// What the server keeps of a data view: the rows the client marked (SelectedItems, by their
    /// position in the view's data), the view's info written back into an answer (MergeInfo), and
    /// a copy for a helper client (CreateSnapshot).
    /// </summary>
    public partial class TzDataView
    {
        public const string SelectedItemsTableName = "SelectedItems";

        public TzDataViewEnum DataViewEnum => ViewType;

        /// <summary>The marked rows of the view: their position (itemNum) in the view's data.</summary>
        public DataTable SelectedItems { get; set; } = CreateSelectedItems();

        private static DataTable CreateSelectedItems()
        {
            var table = new DataTable(SelectedItemsTableName);
            table.Columns.Add("itemNum", typeof(int));
            return table;
        }

        /// <summary>Takes the marked rows that the client sent with the view (none when it sent no such table).</summary>
        public void LoadSelectedItems(DataSet ds)
        {
            SelectedItems = CreateSelectedItems();
            DataTable selected = ds.Tables[SelectedItemsTableName];
            if (selected == null || !selected.Columns.Contains("itemNum"))
                return;
            foreach (DataRow row in selected.Rows)
                SelectedItems.Rows.Add(Convert.ToInt32(row["itemNum"]));
        }

        /// <summary>Writes the view's id, state and filters into the data set, in place of those it holds.</summary>
        public void MergeInfo(DataSet ds)
        {
            foreach (string name in new[] { DataViewTableName, CriteriaTableName })
                if (ds.Tables.Contains(name))
                    ds.Tables.Remove(name);
            PrepareDataSet(ds);
        }

        /// <summary>A copy of the view with its own filter values.</summary>
        public TzDataView CreateSnapshot()
        {
            TzDataView copy = TzAttributProvider.GetDataView(ViewType);
            copy.ID = ID;
            copy.Mode = Mode;
            copy.Action = Action;
            copy.State = State;
            copy.WithSchema = WithSchema;
            copy.BeginDate = BeginDate;
            copy.EndDate = EndDate;
            copy.SelectedItems = SelectedItems.Copy();
            foreach (TzDataViewItem item in Items.Where(i => i.CriteriaField != null))
            {
                TzCriteriaFieldAttribute target = copy[item.Item]?.CriteriaField;
                if (target == null)
                    continue;
                target.DataRow = new TzDataRow(item.CriteriaField.DataRow);
                target.IsEqual = item.CriteriaField.IsEqual;
                target.Enabled = item.CriteriaField.Enabled;
            }
            return copy;
        }
    }
}
