/*
 * A pick-list dialog that shows the owning TableButtonEdit's DataTable in a grid, jumps to the
 * first matching row as the user types in a find box, and hands the chosen row back to that owner.
 * The owner supplies the data, the column definitions, the id and sort columns, the toolbar menu
 * items and the disabled-item check. The owner receives the result through SelectedIndex or
 * SelectedRow, RetryAction and OnSelectedItem. OnLoad calls RefreshControl, which rebuilds the
 * toolbar and then RefreshGrid binds and arranges the columns. Typing runs StartSearch, whose
 * result moves the current cell and fills in the find text under m_LockEdit so that this write
 * does not start another search. Closing through OK, double-click, Cancel, New or Properties sets
 * DialogResult, and DoneForm copies the column widths back to the owner before it releases the
 * controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TableButtonEditForm : TzForm
    {
        /// <summary>
        /// True from OnActivated until OnDeactivate; tbFind_LostFocus only pulls focus back to the
        /// find box while this is set.
        /// </summary>
        protected bool activeForm;

        protected System.Windows.Forms.Panel gridPanel;
        protected TableButtonEditGridView grid;
        protected TableButtonEdit m_parent;
        protected Panel3D panelButtons;
        protected TzButton btn_OK;
        protected TzButton btn_Cancel;
        protected TzLabel lblFind;
        protected TzTextBox m_Edit;
        protected TzToolStrip toolStrip;
        protected TzStatusStrip statusStrip;
        protected TzToolStripStatusLabel tsi_RowsCount;

        /// <summary>
        /// Held while the form itself writes the find box text: StartSearch returns at once while
        /// it is locked, and EditText skips its write if it is already locked, so text the form
        /// puts into the box never starts a search.
        /// </summary>
        private TzEventLocker m_LockEdit = new TzEventLocker();

        /// <summary>
        /// Owned by the search in progress; each new StartSearch cancels and disposes the previous
        /// one before it starts, and DoneForm does the same when the form is torn down.
        /// </summary>
        private CancellationTokenSource _cts;
        private CancellationToken _cancelToken;
        /// <summary>
        /// Reset to true on every key in ProcessCmdKey and cleared by Backspace or Delete, so the
        /// TextChanged raised by deleting characters does not start a search that would retype the
        /// characters just removed.
        /// </summary>
        private bool m_isAutoComplete = true;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditText
        {
            get { return m_Edit.Text; }
            // When the lock is already held the new value is dropped. Otherwise the value is
            // written under the lock so that the search started by tb_Find_TextChanged returns at
            // once, then all text is selected and the selection stays visible even when the box
            // has no focus.
            set
            {
                if (m_LockEdit.Unlocked)
                {
                    m_LockEdit.Lock();
                    m_Edit.Text = value;
                    m_Edit.SelectAll();
                    m_Edit.HideSelection = false;
                    m_LockEdit.Unlock();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Info
        {
            set
            {
                // Null or empty leaves the form unchanged. Otherwise a 54-pixel band with bold,
                // centred, read-only text is docked at the top; each non-empty set adds a new
                // panel rather than replacing an earlier one.
                if (! string.IsNullOrEmpty(value))
                {
                    var panel = new System.Windows.Forms.Panel();
                    panel.Height = 54;
                    panel.Dock = System.Windows.Forms.DockStyle.Top;
                    var textBox = new System.Windows.Forms.TextBox();
                    textBox.TabStop = false;
                    textBox.ReadOnly = true;
                    textBox.Font = new Font(textBox.Font, FontStyle.Bold);
                    textBox.Margin = new System.Windows.Forms.Padding(4);
                    textBox.TextAlign = HorizontalAlignment.Center;
                    textBox.BorderStyle = BorderStyle.FixedSingle;
                    textBox.Multiline = true;
                    textBox.Dock = DockStyle.Fill;
                    textBox.Height = panel.Height;
                    textBox.Text = value;
                    textBox.Location = grid.Location;
                    panel.Controls.Add(textBox);
                    Controls.Add(panel);
                    textBox.SendToBack();
                }
            }
        }

        /// <summary>
        /// m_parent has to be set before InitForm runs, because the row-paint handler and every
        /// later event handler read the owner through it.
        /// </summary>
        public TableButtonEditForm(TableButtonEdit parent)
            : base(false)
        {
            m_parent = parent;
            InitForm();
        }

        /// <summary>
        /// All controls are built in code. gridPanel (Fill) is added first because WinForms docks
        /// the controls added last first: the status strip takes the bottom edge, the button panel
        /// sits above it, the tool strip takes the top, and the grid panel fills what is left.
        /// </summary>
        protected override void InitForm()
        {
            base.InitForm();

            SuspendLayout();
            
            Name = "TableButtonEditBoxForm";
            Text = "Data";
            Size = new System.Drawing.Size(800, 640);
            MinimumSize = new System.Drawing.Size(640, 400);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;

            tsi_RowsCount = new TzToolStripStatusLabel();
            tsi_RowsCount.Name = "tsi_RowsCount";
            tsi_RowsCount.Text = "";
            toolStrip = new TzToolStrip();
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Size = new System.Drawing.Size(800, 22);
            toolStrip.Dock = DockStyle.Top;
            toolStrip.Name = "toolStrip";

            gridPanel = new System.Windows.Forms.Panel();
            gridPanel.Dock = DockStyle.Fill;
            gridPanel.Location = new Point(22, 0x0);
            gridPanel.Padding = new System.Windows.Forms.Padding(3);
            gridPanel.Size = new System.Drawing.Size(800, 560);

            grid = new TableButtonEditGridView();
            grid.Dock = DockStyle.Fill;
            grid.Location = new Point(3, 3);
            grid.Size = new System.Drawing.Size(794, 554);
            grid.CurrentCellChanged += new System.EventHandler(grid_CurrentCellChanged);
            grid.Sorted += new System.EventHandler(grid_Sorted);
            grid.MouseDoubleClick += new MouseEventHandler(grid_MouseDoubleClick);

            panelButtons = new Panel3D();
            panelButtons.Name = "PanelButtons";
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 418);
            panelButtons.Size = new Size(800, 40);

            lblFind = new TzLabel();
            lblFind.Name = "lblFind";
            lblFind.Location = new Point(10, 10);
            lblFind.Size = new Size(60, 20);
            lblFind.Text = "Find";

            m_Edit = new TzTextBox();
            m_Edit.Text = "";
            m_Edit.Location = new Point(70, 10);
            // With the panel's starting width of 800 the box is 540 wide, spanning x 70 to 610,
            // which leaves room for OK at 620 and Cancel at 710; the Left|Right anchor keeps that
            // gap as the form is resized.
            m_Edit.Size = new Size(panelButtons.Width - 260, 20);
            m_Edit.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            m_Edit.TextChanged += new System.EventHandler(tb_Find_TextChanged);
            m_Edit.LostFocus += new System.EventHandler(tbFind_LostFocus);
            m_Edit.MouseWheel += new MouseEventHandler(tbFind_MouseWheel);
            

            btn_OK = new TzButton();
            btn_OK.Name = "btnOK";
            btn_OK.Location = new Point(panelButtons.Width - 180, 8);
            btn_OK.Size = new Size(80, 24);
            btn_OK.Text = "OK";
            btn_OK.FlatStyle = FlatStyle.System;
            btn_OK.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btn_OK.Click += new System.EventHandler(btn_OK_Click);
            
            btn_Cancel = new TzButton();
            btn_Cancel.Name = "btnCancel";
            btn_Cancel.Location = new Point(panelButtons.Width - 90, 8);
            btn_Cancel.Size = new Size(80, 24);
            btn_Cancel.Text = "Cancel";
            btn_Cancel.FlatStyle = FlatStyle.System;
            btn_Cancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btn_Cancel.Click += new System.EventHandler(btn_Cancel_Click);

            panelButtons.Controls.Add(lblFind);
            panelButtons.Controls.Add(m_Edit);
            panelButtons.Controls.Add(btn_OK);
            panelButtons.Controls.Add(btn_Cancel);

            statusStrip = new TzStatusStrip();
            statusStrip.Location = new System.Drawing.Point(0, 458);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(640, 22);
            statusStrip.TabIndex = 0;
            statusStrip.Items.Add(tsi_RowsCount);
            statusStrip.Dock = DockStyle.Bottom;

            gridPanel.Controls.Add(this.grid);

            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;

            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.statusStrip);

            ResumeLayout(false);
            PerformLayout();

            // Runs just before each row is drawn: it maps the row's id to the owner's data index
            // and paints rows that the owner reports as disabled in GrayText. SetText and the
            // double-click handler use the same check to refuse those rows.
            grid.RowPrePainted += delegate (DataGridViewRow row)
                {
                    var rowView = (DataRowView)row.DataBoundItem;
                    var id = rowView.Row[m_parent.IDColumnDef].ToString();
                    int dataIndex = m_parent.FindIndexById(id);
                    row.DefaultCellStyle.ForeColor = m_parent.IsItemDisabled(dataIndex) ? System.Drawing.SystemColors.GrayText : Color.Black;
                };

        }

        /// <summary>
        /// The pending search is cancelled first so that its continuation returns instead of
        /// reaching into a grid that is about to be disposed. The grid's current widths are then
        /// written into the owner's column definitions, and RefreshGrid later reuses them as
        /// FillWeight.
        /// </summary>
        protected override void DoneForm()
        {
            if (!(_cts == null))
            {
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }

            if (!(grid == null))
            {
                foreach (DataGridViewColumn dataColumn in grid.Columns)
                {
                    // Only grid columns that have a same-named owner column get their width saved;
                    // the others are skipped.
                    var column = m_parent.Columns[dataColumn.Name];
                    if (column != null)
                        column.Width = dataColumn.Width;
                }

                grid.CurrentCellChanged -= new System.EventHandler(grid_CurrentCellChanged);
                grid.Sorted -= new System.EventHandler(grid_Sorted);
                grid.MouseDoubleClick -= new MouseEventHandler(grid_MouseDoubleClick);
                grid.Dispose();
                grid = null;
            }

            if (!(btn_OK == null))
            {
                btn_OK.Click -= new System.EventHandler(btn_OK_Click);
                btn_OK.Dispose();
                btn_OK = null;
            }

            if (!(btn_Cancel == null))
            {
                btn_Cancel.Click -= new System.EventHandler(btn_Cancel_Click);
                btn_Cancel.Dispose();
                btn_Cancel = null;
            }

            if (!(lblFind == null))
            {
                lblFind.Dispose();
                lblFind = null;
            }

            if (!(m_Edit == null))
            {
                m_Edit.TextChanged -= new System.EventHandler(tb_Find_TextChanged);
                m_Edit.LostFocus -= new System.EventHandler(tbFind_LostFocus);
                m_Edit.MouseWheel -= new MouseEventHandler(tbFind_MouseWheel);
                m_Edit = null;
            }

            if (!(panelButtons == null))
            {
                panelButtons.Dispose();
                panelButtons = null;
            }

            base.DoneForm();
        }

        #region Localization

        protected override void Localization()
        {
            base.Localization();
            btn_OK.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
            lblFind.TextID = TzLocStrings.BTN_FIND;
        }

        #endregion

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            RefreshControl();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (m_parent != null)
            {
                // The owner sees the same CancelEventArgs before base processing runs.
                m_parent.OnFormClosing(this, e);
            }
            base.OnClosing(e);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // Every '&' is removed from the caption. Assigning Text raises this override again,
            // but the second pass finds no '&' and stops.
            if (Text.Contains("&"))
                Text = Text.Replace("&", "");
        }

        /// <summary>
        /// Keys reach this method before the focused control, so the arrow keys move through the
        /// grid while typing goes into the find box.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            m_isAutoComplete = true;
            switch (keyData)
            {
                // Enter and Escape click OK or Cancel only when that button is not already
                // focused, because a focused button handles the key itself. Returning false passes
                // the key on to normal processing.
                case Keys.Enter:
                    if (!btn_OK.Focused)
                        btn_OK.PerformClick();
                    return false;
                case Keys.Escape:
                    if (!btn_Cancel.Focused)
                        btn_Cancel.PerformClick();
                    return false;
                case Keys.Back:
                case Keys.Delete:
                    m_isAutoComplete = false;
                    break;
                // Up and Down are consumed only while the grid has a current row; otherwise they
                // go on to base processing.
                case Keys.Up:
                    if (SelectItem(forward:false))
                        return true;
                    break;
                case Keys.Down:
                    if (SelectItem(forward: true))
                        return true;
                    break;
                case Keys.F5:
                    OnRefreshData();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            activeForm = true;
            if (m_Edit != null)
            {
                // Selecting all of the text means the next typed character replaces the previous
                // search.
                m_Edit.Focus();
                m_Edit.SelectAll();
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            activeForm = false;
        }

        protected virtual void OnNewClick()
        {
            // Nothing is created here. The work is stored on the owner as RetryAction with
            // force:true, and the dialog ends with Retry.
            m_parent.RetryAction = () =>  m_parent.NewData(force:true);
            DialogResult = DialogResult.Retry;
        }

        protected virtual void OnPropertiesClick()
        {
            if (grid.SelectedRows.Count > 0)
            {
                var row = (DataRowView)grid.SelectedRows[0].DataBoundItem;
                // The id column has to hold a boxed int; any other stored type makes this cast
                // throw InvalidCastException.
                int id = (int)(row.Row[m_parent.IDColumnDef]);
                m_parent.RetryAction = () => m_parent.GetProperties(id, force: true);
                DialogResult = DialogResult.Retry;
            }
        }

        protected virtual void OnRefreshData()
        {
            // The grid is rebound only when the owner's RefreshDataTable returns true.
            if (m_parent.RefreshDataTable())
            {
                RefreshGrid();
            }
        }

        public virtual void ToCloseForm(bool cancel = false)
        {
            if (cancel)
                btn_Cancel.PerformClick();
            else
                btn_OK.PerformClick();
        }

        /// <summary>
        /// Rebinds to the owner's DataTable and shows only columns that have owner definitions,
        /// with their captions. Saved widths become FillWeight, which the grid's Fill sizing treats
        /// as proportions. Columns are ordered by the owner's Index, the rows are sorted ascending
        /// by the owner's sort column, and the selection is restored. The row count and
        /// OnRefreshGrid are updated even when the table has no columns.
        /// </summary>
        public void RefreshGrid()
        {
            tsi_RowsCount.Text = "";
            grid.DataSource = m_parent.DataTable;
            if (grid.ColumnCount > 0)
            {
                // set column headers and visiablity
                foreach (DataGridViewColumn dataColumn in grid.Columns)
                {
                    var column = m_parent.Columns[dataColumn.Name]; ;
                    if (column != null)
                    {
                        dataColumn.Visible = true;
                        dataColumn.HeaderText = column.Caption;
                        // A width of 0 means no width was saved, so the column keeps its default
                        // weight.
                        if (column.Width != 0)
                            dataColumn.FillWeight = column.Width;
                        m_parent.OnGridColumnProcessing(dataColumn);
                    }
                    else
                        dataColumn.Visible = false;
                }

                // set column order
                foreach (var column in m_parent.Columns)
                    grid.Columns[column.Name].DisplayIndex = column.Index;

                // The selected id is read before sorting, because Sort raises grid_Sorted, which
                // selects again.
                var id = m_parent.SelectedDataID;

                // sorting grid
                var sortedColumn = grid.Columns[m_parent.SortedColumn];
                // When the owner's SortedColumn names no grid column, no sort is applied.
                if (sortedColumn != null)
                    grid.Sort(sortedColumn, ListSortDirection.Ascending);

                SelectRow(id);
            }
            // show row count
            tsi_RowsCount.Text = TzLocalization.CreateText(520088, "{0} Rows", grid.RowCount);
            m_parent.OnRefreshGrid(grid);
        }


        public void NewClick()
        {
            OnNewClick();
        }

        public void PropertiesClick()
        {
            OnPropertiesClick();
        }

        public void RefreshClick()
        {
            OnRefreshData();
        }
        
        /// <summary>
        /// An id of -1 clears the selection. Any other id is looked up in IDColumnDef, and its row
        /// becomes current at the sort column's cell so that SetText shows that column's value. An
        /// id that is not found changes nothing.
        /// </summary>
        public void SelectRow(int id)
        {
            if (id == -1)
            {
                if (grid.SelectedCells.Count > 0)
                    grid.SelectedCells[0].Selected = false;
            }
            else
            {
                int rowIndex = FindRowIndex(id, m_parent.IDColumnDef);
                if (rowIndex != -1)
                    grid.CurrentCell = grid.Rows[rowIndex].Cells[m_parent.SortedColumn];
            }
        }

        public void RefreshControl()
        {
            toolStrip.Items.Clear();
            // Only TzMenuItem entries become buttons, each followed by a separator. The menu item
            // is stored in Tag so that btn_Click can forward the click to it, and its check state
            // is copied onto the button.
            foreach (ToolStripItem item in m_parent.DropDownItems)
            {
                if (item is TzMenuItem menuItem)
                {
                    var button = new TzToolStripButton();
                    button.Text = item.Text;
                    button.TextID = menuItem.TextID;
                    button.ToolTipText = menuItem.ToolTipText;
                    button.Tag = menuItem;
                    button.CheckOnClick = menuItem.CheckOnClick;
                    button.CheckState = menuItem.CheckState;
                    button.Click += new System.EventHandler(btn_Click);
                    toolStrip.Items.Add(button);
                    toolStrip.Items.Add(new ToolStripSeparator());
                }
            }
            RefreshGrid();
        }

        /// <summary>
        /// Scans the displayed rows in their current sort order and returns the first match, or -1
        /// when there is none. The comparison uses Equals, so the id has to have the same runtime
        /// type as the stored value: a boxed int 5 does not match a long 5 or the string "5".
        /// Without idColumn the owner's IDColumn is used, not IDColumnDef.
        /// </summary>
        private int FindRowIndex(object id, string idColumn = null)
        {
            if (idColumn == null)
                idColumn = m_parent.IDColumn;
            for (int i = 0; i < grid.RowCount; i++)
            {
                if (((DataRowView)grid.Rows[i].DataBoundItem).Row[idColumn].Equals(id))
                    return i;
            }
            return -1; 
        }

        /// <summary>
        /// The find box shows the current row's sort-column value, written through EditText so that
        /// no search starts. OK is disabled when there is no current row or the row's item is
        /// disabled, and PerformClick does nothing on a disabled button, so Enter cannot choose
        /// either case.
        /// </summary>
        private void SetText()
        {
            var currentRow = grid.CurrentRow;
            if (currentRow == null)
            {
                EditText = "";
                btn_OK.Enabled = false;
            }
            else
            {
                EditText = currentRow.Cells[m_parent.SortedColumn].Value.ToString();
                var rowView = (DataRowView)grid.CurrentRow.DataBoundItem;
                var id = rowView.Row[m_parent.IDColumnDef].ToString();
                int dataIndex = m_parent.FindIndexById(id);
                btn_OK.Enabled = ! m_parent.IsItemDisabled(dataIndex);
            }
        }

        /// <summary>
        /// Moves the current cell one row. At the first or last row it stays put but still returns
        /// true, so the arrow key is consumed: with 10 rows and index 9, Down does not move and
        /// returns true. It returns false only when there is no current row.
        /// </summary>
        private bool SelectItem(bool forward)
        {
            if (grid.CurrentRow != null)
            {
                int currentIndex = grid.CurrentRow.Index;
                int step = forward ? 1 : -1;
                if (forward && currentIndex < grid.Rows.Count - 1 || 
                    !forward && currentIndex > 0)
                {
                    grid.CurrentCell = grid.Rows[currentIndex + step].Cells[m_parent.SortedColumn];
                    SetText();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Started from every TextChanged. It first returns if the text is being set by the form or
        /// the grid is gone, then cancels any earlier search, so even empty text or a Backspace
        /// ends a pending autocompletion. Both tasks run on the UI scheduler, so they do not run in
        /// parallel with UI code; newer typing can only slip in at the await points.
        /// </summary>
        private async void StartSearch(string text)
        {
            if (m_LockEdit.Locked || grid.IsDisposed)
                return;
            if (!(_cts == null))
            {
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }
            if (grid.Rows.Count == 0 || string.IsNullOrEmpty(text) || ! m_isAutoComplete)
                return;
  
            _cts = new CancellationTokenSource();
            _cancelToken = _cts.Token;
            var token = _cancelToken;
            // Carries the typed text in and returns the matched column name and grid row index; an
            // index of -1 after the task means nothing to select.
            SearchData searchData = new SearchData(text);
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // Runs on the UI thread because it reads grid columns and rows; the token is checked so
            // a search made stale by newer typing stops.
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    if (token.IsCancellationRequested)
                        return;
                    // create a list of the searched columns in display order
                    DisplayColumns columns = new DisplayColumns();
                    foreach (DataGridViewColumn dataColumn in grid.Columns)
                    {
                        if (dataColumn.Visible)
                        {
                            // This cannot be null here: RefreshGrid makes visible only the columns
                            // that have owner definitions.
                            if (m_parent.Columns[dataColumn.Name].IsSearchColumn)
                            {
                                columns.Add(dataColumn);
                                if (token.IsCancellationRequested)
                                    return;
                            }
                        }
                    }
                    columns.Sort();

                    // The first column, in display order, in which the owner's FindRows returns
                    // any row wins, and the first row found sets the target.
                    foreach (var column in columns)
                    {
                        if (token.IsCancellationRequested)
                            return;
                        var rows = m_parent.FindRows(column.Name, searchData.text);
                        if (rows.Length > 0)
                        {
                            var id = m_parent.GetID(rows[0]);
                            searchData.columnName = column.Name;
                            searchData.index = FindRowIndex(id);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    TzTypesSettings.LogException(nameof(TableButtonEditForm), e);
                }
            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
            
            // Stops if newer typing cancelled this search during the await, or if no row matched
            // or the matched id is not in the grid.
            if (token.IsCancellationRequested || searchData.index == -1)
                return;
            // Setting CurrentCell raises CurrentCellChanged, so SetText briefly shows the
            // sort-column text before the matched column's text replaces it below. SelectedRows[0]
            // is that same row because of FullRowSelect.
            grid.CurrentCell = grid.Rows[searchData.index].Cells[m_parent.SortedColumn];

            string foundedText = grid.SelectedRows[0].Cells[searchData.columnName].Value.ToString();
            // The write happens under the lock so that its TextChanged does not start another
            // search. If "ab" was typed and "abc" found, the box reads "abc" with Select(2, 1)
            // highlighting "c", and the next keystroke replaces the suggested tail.
            await Task.Factory.StartNew(() =>
            {
                if (token.IsCancellationRequested)
                    return;
                m_LockEdit.Lock();
                m_Edit.Text = foundedText;
                m_Edit.Select(searchData.text.Length, foundedText.Length - searchData.text.Length);
                m_LockEdit.Unlock();
            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
        }

        private void grid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            SetText();
        }

        /// <summary>
        /// A double-click on an enabled row picks it straight away. Unlike OK, it sets SelectedRow
        /// and always calls OnSelectedItem, without comparing against the previous selection.
        /// </summary>
        private void grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (grid.CurrentRow != null)
            {
                var rowView = (DataRowView)grid.CurrentRow.DataBoundItem;
                var row = rowView.Row;
                var id = row[m_parent.IDColumnDef].ToString();
                int dataIndex = m_parent.FindIndexById(id);
                if (!m_parent.IsItemDisabled(dataIndex))
                {
                    m_parent.SelectedRow = row;
                    DialogResult = DialogResult.OK;
                    m_parent.OnSelectedItem();
                }
            }
        }

        private void btn_OK_Click(object sender, System.EventArgs args)
        {
            // The selection goes back as an index through FindIndexById, or as a null SelectedRow
            // when no row is current. OnSelectedItem runs only when SelectedItem is not the same
            // object as previousSelectedRow.
            DialogResult = DialogResult.OK;
            if (grid.CurrentRow != null)
            {
                var rowView = (DataRowView)grid.CurrentRow.DataBoundItem;
                var id = rowView.Row[m_parent.IDColumnDef].ToString();
                m_parent.SelectedIndex = m_parent.FindIndexById(id);
            }
            else
                m_parent.SelectedRow = null;
            if (!ReferenceEquals(m_parent.SelectedItem, m_parent.previousSelectedRow))
                m_parent.OnSelectedItem();
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs args)
        {
            // Escape, the Cancel button and ToCloseForm(cancel: true) all end the dialog with
            // Retry rather than Cancel.
            DialogResult = DialogResult.Retry;
            Close();
        }

        private void tb_Find_TextChanged(object sender, System.EventArgs args)
        {
            StartSearch(m_Edit.Text);
        }

        private void tbFind_LostFocus(object sender, System.EventArgs e)
        {
            // Focus is pulled back whenever the find box loses it while the form is visible and
            // active, so clicking the grid still selects a row but typing keeps going to the find
            // box.
            if (Visible && activeForm)
                m_Edit.Focus();
        }

        private void tbFind_MouseWheel(object sender, MouseEventArgs e)
        {
            // A wheel turn toward the user (negative Delta) moves one row forward and a turn away
            // moves one row back, one row per event whatever the Delta size.
            SelectItem(e.Delta < 0);
        }

        /// <summary>
        /// After a header-click sort, the new column is stored as the owner's SortedColumn so that
        /// later refreshes, SetText and SelectRow use it, and the owner's selected id is selected
        /// again.
        /// </summary>
        private void grid_Sorted(object sender, System.EventArgs e)
        {
            int id = m_parent.SelectedDataID;
            m_parent.SortedColumn = grid.SortedColumn.Name;
            SelectRow(id);
        }

        private void tbtn_New_Click(object sender, System.EventArgs e)
        {
            OnNewClick();
        }

        private void tbtn_Properties_Click(object sender, System.EventArgs e)
        {
            OnPropertiesClick();
        }

        private void btn_Click(object sender, System.EventArgs e)
        {
            // Forwards the toolbar click to the menu item stored in Tag by RefreshControl.
            if (sender is TzToolStripButton btn)
                if (btn.Tag != null)
                    (btn.Tag as TzMenuItem).PerformClick();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TableButtonEditForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 640);
            this.Name = "TableButtonEditForm";
            this.ResumeLayout(false);

        }
    }
}
