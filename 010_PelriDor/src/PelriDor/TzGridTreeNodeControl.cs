/*
 * Shows a grid's rows as a collapsible tree through one column whose cells hold TzGridTreeNodeInfo
 * objects. When a node expands, its child rows are inserted into the grid; when it collapses, they
 * are removed. The constructor adds that column with this control as its editor and hooks the
 * grid's filter events. AddRow and AddSubRows number nodes through a shared ref counter, and the
 * Sort method orders node infos by those numbers. A left click on the selected row toggles its
 * node, and the filter handlers, guarded by a TzEventLocker, expand collapsed nodes before
 * filtering and restore the saved states afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Контрол "Дерево"
    /// </summary>
    public class TzGridTreeNodeControl : Control,IControlsInfo
    {
        /// <summary>
        /// The owning grid, fixed by the constructor; info is the node drawn by OnPaint and is set
        /// through Value.
        /// </summary>
        private TzGrid grid;
        private TzGridTreeNodeInfo info;

        public static readonly Image groupImage = global::TelbeNix.Properties.Resources.GroupClosed.ToBitmap();
        public static readonly Image itemImage = global::TelbeNix.Properties.Resources.Report.ToBitmap();

        /// <summary>
        /// Name of the owned column and the key for reading every row's node info; the constructor
        /// replaces the default only with a non-empty argument.
        /// </summary>
        public string ColumnName { get; private set; } = "TzGridTreeNodeControl";
        /// <summary>
        /// A null grid throws ArgumentNullException. Otherwise the constructor sets up the shared
        /// StringFormat for single-line, ellipsis-trimmed text and registers a 60-pixel column
        /// named ColumnName whose EditControl is this instance. It then subscribes to
        /// BeforeFilterRows and AfterFilterRows.
        /// </summary>
        public TzGridTreeNodeControl(TzGrid grid, string columnName = null)
        {
            if (grid is null)
            {
                throw new ArgumentNullException(nameof(grid));
            }

            if (!string.IsNullOrEmpty(columnName))
            {
                this.ColumnName = columnName;
            }
            this.grid = grid;
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            var column = new TzColumn
            {
                Name = this.ColumnName,
                Width = 60
            };
            column.EditControl = this;
            grid.Columns.Add(column);
            grid.BeforeFilterRows += Grid_BeforeFilterRows;
            grid.AfterFilterRows += Grid_AfterFilterRows;
        }

        /// <summary>
        /// Created with true; its Locked state decides whether the two filter handlers do their
        /// expand and restore work.
        /// </summary>
        private TzEventLocker _nodeLocker = new TzEventLocker(true);

        /// <summary>
        /// Reads Locked before locking. Only when it was already locked does the handler lock once
        /// more, call BeginUpdate and walk the rows. For each node it copies Expanded into
        /// ExpandedValue and opens the node if it is collapsed. The matching EndUpdate is in
        /// Grid_AfterFilterRows, whose restore branch runs only while the locker still reports
        /// Locked after one Unlock.
        /// </summary>
        private void Grid_BeforeFilterRows()
        {
            bool needEndUpdate = _nodeLocker.Locked;
            _nodeLocker.Lock();
            if (needEndUpdate)
            {
                _nodeLocker.Lock();
                grid.BeginUpdate();

                foreach (TzRow gridRow in grid.Rows)
                {
                    TzGridTreeNodeInfo info = (TzGridTreeNodeInfo)gridRow[this.ColumnName].Value;
                    if (info != null)
                    {
                        // Saved even for nodes that are already open, so the restore step
                        // recognises every visited node by ExpandedValue.HasValue.
                        info.ExpandedValue = info.Expanded;
                        if (!info.Expanded)
                        {
                            info.Expanded = true;
                            ExpandRows(gridRow, info.Rows, info.Expanded);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks rows by index against RowsCount. Each node with a saved state gets it back and has
        /// the saved value cleared, and then ExpandRows is applied with the node's current state.
        /// The EndUpdate at the end closes the BeginUpdate from Grid_BeforeFilterRows.
        /// </summary>
        private void Grid_AfterFilterRows()
        {
            _nodeLocker.Unlock();
            if (_nodeLocker.Locked)
            {
                for (int k = 0; k < grid.RowsCount; ++k)
                {
                    TzRow gridRow = grid.Rows[k];
                    TzGridTreeNodeInfo info = (TzGridTreeNodeInfo)gridRow[this.ColumnName].Value;
                    if (info != null)
                    {
                        if (info.ExpandedValue.HasValue)
                        {
                            info.Expanded = info.ExpandedValue.Value;
                            info.ExpandedValue = null;
                        }

                        ExpandRows(gridRow, info.Rows, info.Expanded);
                    }
                }
                grid.EndUpdate();
            }

        }

        /// <summary>
        /// Advances the shared counter before storing it: a counter at 0 gives this row Index 1 and
        /// leaves the counter at 1.
        /// </summary>
        public void AddRow(ref int index, TzRow row)
        {
            index = index + 1;
            row[this.ColumnName].Value = new TzGridTreeNodeInfo(index);
        }

        /// <summary>
        /// Numbers the group row and then each child consecutively. With index 4 and three child
        /// rows, the group row gets 5, the children get 6, 7 and 8, and index ends at 8. Each
        /// child's cell receives a new node info that replaces any value already there.
        /// </summary>
        public void AddSubRows(ref int index, TzRow row, Image image, string text, List<TzRow> rows,
            bool expanded = false, bool isAutoExpand = false)
        {
            index = index + 1;
            TzGridTreeNodeInfo info = new TzGridTreeNodeInfo(index);
            foreach (TzRow row1 in rows)
            {
                index = index + 1;
                row1[this.ColumnName].Value = new TzGridTreeNodeInfo(index);
            }
            info.ParentRow = row;
            row[this.ColumnName].Editable = true;
            row[this.ColumnName].Visible = true;
            row[this.ColumnName].Value = info;
            info.Text = text;
            info.Image = image;
            // The list is copied, so later changes to the caller's list do not reach the node. An
            // empty list leaves the default empty Rows, which Draw and OnMouseDown treat as having
            // no children.
            if (rows != null && rows.Count > 0)
            {
                info.Rows = new List<TzRow>(rows);
            }

            info.Expanded = expanded;
            info.IsAutoExpand = isAutoExpand;
            // IsAutoExpand forces the node open, and ExpandRows then inserts the children directly
            // below row.
            if (info.IsAutoExpand && !info.Expanded)
            {
                info.Expanded = true;
            }

            if (info.Expanded)
            {
                ExpandRows(row, info.Rows, true);
            }
        }

        /// <summary>
        /// Expanding inserts the rows right after row's current grid position and makes info their
        /// Parent, which is what Level counts for indentation. A collapsed IsAutoExpand child that
        /// has rows is opened recursively, with its rows placed just below it. Collapsing removes
        /// the node's Rows from the grid, then flips every expanded descendant that has rows to
        /// collapsed and removes its rows too. EndUpdate is skipped once this control is disposed.
        /// </summary>
        private void ExpandRows(TzRow row, List<TzRow> rows, bool toExpand)
        {
            grid.BeginUpdate();
            try
            {
                TzGridTreeNodeInfo info = (TzGridTreeNodeInfo)row[this.ColumnName].Value;
                if (toExpand)
                {
                    int rowIndex = grid.Rows.IndexOf(row) + 1;
                    grid.InsertRows(rowIndex, rows.ToArray());

                    foreach (TzRow subrow in rows)
                    {
                        TzGridTreeNodeInfo subInfo = subrow[this.ColumnName].Value as TzGridTreeNodeInfo;
                        subInfo.Parent = info;
                        if (subInfo.IsAutoExpand)
                        {
                            if (!subInfo.Expanded)
                            {
                                if (subInfo.Rows.Count > 0)
                                {
                                    subInfo.Expanded = !subInfo.Expanded;
                                    ExpandRows(subrow, subInfo.Rows, toExpand);
                                }
                            }
                        }
                    }
                }
                else
                {
                    grid.Rows.Remove(info.Rows);
                    foreach (TzRow subrow in rows)
                    {
                        TzGridTreeNodeInfo subInfo = subrow[this.ColumnName].Value as TzGridTreeNodeInfo;
                        if (subInfo.Expanded)
                        {
                            if (subInfo.Rows.Count > 0)
                            {
                                subInfo.Expanded = !subInfo.Expanded;
                                ExpandRows(subrow, subInfo.Rows, toExpand);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (!base.IsDisposed)
                {
                    grid.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Acts on the grid's selected row, not on the click position. A left click on a node with
        /// child rows toggles Expanded, inserts or removes the children, and sorts this column
        /// ascending. ControlLostFocus runs for every mouse button, whether or not anything was
        /// toggled.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TzRow gridRow = grid.SelectedRow;
            if (gridRow != null && e.Button == MouseButtons.Left)
            {
                TzGridTreeNodeInfo info = (TzGridTreeNodeInfo)gridRow[this.ColumnName].Value;
                if (info != null)
                {
                    if (info.Rows.Count > 0)
                    {
                        info.Expanded = !info.Expanded;
                        grid.BeginUpdate();
                        try
                        {
                            ExpandRows(gridRow, info.Rows, info.Expanded);
                            // The Sort method of this class compares node infos by Index, the
                            // numbering AddRow and AddSubRows assigned.
                            grid.Sort(this.ColumnName, SortOrder.Ascending);
                        }
                        finally
                        {
                            grid.EndUpdate();
                        }
                    }
                }
            }
            grid.ControlLostFocus(false, true);
        }

        /// <summary>
        /// Passes Color.Blue as the background, which makes Draw use white text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, this.ClientRectangle, this.info, this.Font, this.ForeColor, Color.Blue, true);
        }


        /// <summary>
        /// Brushes cached per text colour and reused by later Draw calls with that colour; entries
        /// remain for the life of the control.
        /// </summary>
        Dictionary<Color, Brush> ht_Brushes = new Dictionary<Color, Brush>();

        /// <summary>
        /// Lays the cell out left to right: a 6-pixel indent per Level, a 7x7 box when the node has
        /// rows, the image scaled to a Height-sized square, then the text. Each part is skipped if
        /// it would not fit. Example: Left 0, Level 2, Height 18, width 100 puts the box at x 14,
        /// the image at 23 and the text at 43 with width 55. A value that is not a
        /// TzGridTreeNodeInfo leaves only the background fill.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font,
            Color foreColor, Color backColor, bool editable)
        {
            g.FillRectangle(new SolidBrush(backColor), DisplayRectangle);
            string text = "";
            int level = 0;
            Image image = null;
            bool expanded = true;
            bool hasRows = false;
            if (value != null && value is TzGridTreeNodeInfo)
            {
                TzGridTreeNodeInfo info = (TzGridTreeNodeInfo)value;
                text = info.Text;
                image = info.Image;
                level = info.Level;
                expanded = info.Expanded;
                hasRows = info.Rows.Count > 0;
            }

            int x = DisplayRectangle.Left + 2 + level * 6;
            if (hasRows && x + 9 < DisplayRectangle.Right)
            {
                // The box with its horizontal line is a minus; a collapsed node gets the extra
                // vertical stroke, which turns it into a plus.
                g.DrawRectangle(Pens.Gray, x, DisplayRectangle.Top + DisplayRectangle.Height / 2 - 3, 6, 6);
                g.DrawLine(Pens.Gray, x, DisplayRectangle.Top + DisplayRectangle.Height / 2,
                    x + 6, DisplayRectangle.Top + DisplayRectangle.Height / 2);
                if (!expanded)
                {
                    g.DrawLine(Pens.Gray, x + 3, DisplayRectangle.Top + DisplayRectangle.Height / 2 - 3,
                        x + 3, DisplayRectangle.Top + DisplayRectangle.Height / 2 + 3);
                }
            }
            // The 9 pixels for the box are reserved for leaf rows too, so their images and text
            // line up with rows that have a box.
            x += 9;

            if (image != null)
            {
                if (x + DisplayRectangle.Height + 2 < DisplayRectangle.Right)
                {
                    g.DrawImage(image, x, DisplayRectangle.Top,
                        DisplayRectangle.Height, DisplayRectangle.Height);
                    x += DisplayRectangle.Height + 2;
                }
            }
            int x0 = x - DisplayRectangle.X;
            if (DisplayRectangle.Width - x0 > 8)
            {
                if (!ht_Brushes.ContainsKey(foreColor))
                {
                    ht_Brushes.Add(foreColor, new SolidBrush(foreColor));
                }
                RectangleF rectText = new RectangleF(x, DisplayRectangle.Top + 2,
                    DisplayRectangle.Width - x0 - 2, DisplayRectangle.Height);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Near;
                // A Color.Blue background gets white text; any other background uses the cached
                // brush for foreColor.
                Brush brush = (backColor == Color.Blue) ? Brushes.White : ht_Brushes[foreColor];
                g.DrawString(text, font, brush, rectText, stringFormat);
            }
        }


        /// <summary>
        /// Shared by every Draw call, which resets Alignment and LineAlignment to Near each time,
        /// so the constructor's centred line alignment does not last.
        /// </summary>
        System.Drawing.StringFormat stringFormat = StringFormat.GenericTypographic;

        #region IControlsInfo
        public event EventHandler ValueChanged;

        public string ToolTipText => string.Empty;

        /// <summary>
        /// No filter control is supplied, and ParseFilter below returns false for any text.
        /// </summary>
        public TzFilterControl FilterControl => null;

        public bool GenerateValueChangedOnLeaving => false;

        public bool IsDefaultDrawing => false;
        public bool EmulateMouseClick => true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return null; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get { return false; } set { } }
        /// <summary>
        /// Accepts only null or a TzGridTreeNodeInfo; any other value is ignored, and OnPaint keeps
        /// drawing the previous node.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get
            {
                return info;
            }
            set
            {
                if (value == null || value is TzGridTreeNodeInfo)
                {
                    info = (TzGridTreeNodeInfo)value;
                }
            }
        }
        /// <summary>
        /// Returns a boxed bool: true for null or a node info, false otherwise.
        /// </summary>
        public object IsCorrectValue(object value)
        {

            if (value == null || value is TzGridTreeNodeInfo)
            {
                return true;
            }
            return false;
        }
        public bool ParseFilter(string text,
            ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            return false;
        }
        /// <summary>
        /// The node's Text; any other value, including null, gives string.Empty.
        /// </summary>
        public string TextValue(object value)
        {
            if (value != null && value is TzGridTreeNodeInfo)
            {
                return ((TzGridTreeNodeInfo)value).Text;
            }
            return string.Empty;
        }

        /// <summary>
        /// Sorts the list in place by node Index, ascending. Because ArrayList uses the comparer's
        /// non-generic path, nulls sort first and elements of any other type raise
        /// ArgumentException.
        /// </summary>
        public void Sort(ArrayList ar)
        {
            System.Collections.Generic.Comparer<TzGridTreeNodeInfo> formatComparer =
                Comparer<TzGridTreeNodeInfo>.Create(delegate (TzGridTreeNodeInfo k1, TzGridTreeNodeInfo k2)
                {
                    return k1.Index.CompareTo(k2.Index);
                }); ar.Sort(formatComparer);
        }
        #endregion

    }

    /// <summary>
    /// Per-row tree state stored as the value of the tree column's cell: a fixed Index for
    /// ordering, the child rows that expanding inserts, and the Parent links that give the depth.
    /// </summary>
    public class TzGridTreeNodeInfo
    {
        public int Index { get; }

        public TzGridTreeNodeInfo Parent { get; set; }
        public string Text { get; set; } = string.Empty;
        public Image Image { get; set; }
        public bool Expanded { get; set; }

        /// <summary>
        /// Holds the state saved by Grid_BeforeFilterRows until Grid_AfterFilterRows restores it;
        /// null means nothing is saved.
        /// </summary>
        public bool? ExpandedValue { get; set; }

        public bool IsAutoExpand { get; set; }
        /// <summary>
        /// Set by AddSubRows to the group row whose cell holds this node.
        /// </summary>
        public TzRow ParentRow { get; set; }
        /// <summary>
        /// Counts Parent links up to the root: a node with no Parent is 0, a child linked by
        /// ExpandRows is 1, and its child is 2.
        /// </summary>
        public int Level
        {
            get
            {
                int result = 0;
                TzGridTreeNodeInfo node = this;
                while (node?.Parent != null)
                {
                    result++;
                    node = node.Parent;
                }
                return result;
            }
        }

        /// <summary>
        /// Child rows in display order; the default empty list marks a node without children.
        /// </summary>
        public List<TzRow> Rows { get; set; } = new List<TzRow>();
        public TzGridTreeNodeInfo(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Returns the Index as text, not the displayed Text.
        /// </summary>
        public override string ToString()
        {
            return this.Index.ToString();
        }
    }
}
