/*
 * Wraps DataRowView rows for the grid. Each row builds one cell object per table column, keyed by
 * column name. Cells read their value from the row on every access, so changes to the row show
 * through.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace PelriDor
{
    public class TzCellReadOnly
    {
        public DataRowView Row { get; }
        public string ColumnName { get; }

		public bool Visible { get; set; } = true;
		public Color ForeColor { get; set; } = Color.Empty;

        public object Value => Row[ColumnName];

        internal TzCellReadOnly(DataRowView row, string columnName)
        {
            Row = row;
            ColumnName = columnName;
        }
    }

	public class TzRowReadOnly
    {
        public DataRowView Row { get; }

        public Color BackColor { get; set; } = Color.Empty;
        /// <summary>
        /// Uses a column named "enabled" if the table has one, casting its value to bool. Rows
        /// without that column count as enabled.
        /// </summary>
        public bool Enabled => hash.ContainsKey("enabled") ? (bool)hash["enabled"].Value : true;

        private Dictionary<string, TzCellReadOnly> hash = new Dictionary<string, TzCellReadOnly>();

		public TzCellReadOnly this[string name] => hash[name];

        internal TzRowReadOnly(DataRowView row)
        {
            Row = row;
            foreach (DataColumn c in Row.DataView.Table.Columns)
                hash.Add(c.ColumnName, new TzCellReadOnly(Row, c.ColumnName));
        }
    }
}
