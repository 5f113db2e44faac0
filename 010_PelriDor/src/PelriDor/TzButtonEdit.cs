/*
 * Combines a text box and a button into one input control, and keeps its list of choices as rows
 * of a TzGrid that is never added to Controls. Typing runs ProcessFoundText, which prefix-searches
 * sorted per-column indexes and completes the text. Those indexes are List<FindItem> objects that
 * CreateSearchIndexes stores in each search column's Tag. The button, F5 or a double-click opens a
 * modal TzButtonEditForm through ShowEditForm, and the row chosen there becomes SelectedItem. A
 * change of grid selection reaches OnSelectedItemChanged, which rewrites the text and raises
 * SelectedItemChanged and ValueChanged, while lockers keep these paths from re-entering one
 * another. Value maps to the selected row's Tag, or, when IsBindingGrid is set, to its TzDataRow
 * ID through an ID-to-row dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Only the button and the edit box are placed in Controls; m_grid only holds the choice rows
    /// and their columns.
    /// </summary>
    public class TzButtonEdit : UserControl, IControlsInfo
    {
        /// <summary>
        /// When true, SelectItem and ShowEditForm sort the rows by DefaultColumn before moving the
        /// selection or showing the dialog.
        /// </summary>
        protected bool _isAutoSort = true;
        /// <summary>
        /// Selects the dialog path in ShowEditForm: true uses CreateFormCore and takes the grid
        /// selection as the result; false uses the overridable CreateForm and merges the form's
        /// SelectedRow into the grid by ID.
        /// </summary>
        protected bool isUsualForm = true;
        protected TzGrid m_grid;
        protected TzButton m_Button;
        protected TzButtonEditTextBox m_Edit;
        protected ToolTip tooltip;

        protected string captionText = String.Empty;
        /// <summary>
        /// -1 means no caption ID; ShowEditForm copies it into the form's TextID.
        /// </summary>
        protected int captionTextID = -1;

        /// <summary>
        /// Names of the columns that autocomplete searches. Order matters, because ProcessFoundText
        /// stops at the first column that yields a match. AddSearchColumn skips duplicates, but
        /// CopyTo appends without that check.
        /// </summary>
        protected List<string> searchNameColumns;

        protected FlatStyle m_FlatStyle;

        /// <summary>Редактирование только внутри контрола или с помощью формы списка</summary>
        protected bool m_IsReadOnly;

        /// <summary>
        /// Mirrored onto the button's Enabled state; PerformClick and F5 still open the dialog when
        /// this is false.
        /// </summary>
        protected bool m_Selectable = true;

        /// <summary>ширина кнопки</summary>
        protected int m_ButtonWidth;
        /// <summary>ширина кнопки в процентах от ширины контрола</summary>
        protected int m_ButtonWidthPercent;
        /// <summary>Фиксированная ширина кнопки - ButtonWidth</summary>
        protected bool m_FixedButton;
        /// <summary>
        /// -1 means no default column, so DefaultColumn returns null and Sort does nothing.
        /// DefaultColumn passes the index through Columns.RealIndex, while ProcessFoundText and
        /// TextValue use it directly.
        /// </summary>
        protected int m_DefaultColumnIndex = -1;

        /// <summary>
        /// Backs the public AutoComplete setting, which edit_LostFocus checks. It is separate from
        /// isAutoComplete, which ProcessCmdKey resets on each key.
        /// </summary>
        protected bool m_AutoComplete = true;

        /// <summary>
        /// Invoked after an OK result in the non-usual form path, before the form's SelectedRow is
        /// merged into the grid.
        /// </summary>
        protected NullEventHandler updateDataHandler;

        /// <summary>
        /// Редактор блокируется
        /// </summary>
        protected TzEventLocker m_LockUpdate = new TzEventLocker(true);

        /// <summary>
        /// Редактор блокируется
        /// </summary>
        protected TzEventLocker m_LockEdit = new TzEventLocker(true);

        /// <summary>
        /// Блокирует установку текста (подстановка в строку ввода)
        /// </summary>
        protected TzEventLocker m_LockSelectedIndex = new TzEventLocker(true);

        private TzButtonEditStyle editStyle;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TzButtonEditStyle EditStyle
        {
            get { return editStyle; }
            set
            {
                // Re-lays out the children only when the style actually changes.
                if (editStyle != value)
                {
                    editStyle = value;
                    ResizeControls();
                }
            }
        }

        /// <summary>
        /// Нашли одинаковый текст в по умолчанию или в другом(поиск-больше-меньше)
        /// </summary>
        protected bool isFoundInDefault = true;
        /// <summary>
        /// Per-keystroke switch: ProcessCmdKey sets it true and clears it for Back and Delete, so
        /// the text left after a deletion is not completed again.
        /// </summary>
        internal bool isAutoComplete = true;

        protected object m_DefaultValue;
        /// <summary>
        /// Maps TzDataRow.ID to its row. It is rebuilt only in the IsBindingGrid setter, and the
        /// first row seen for an ID wins.
        /// </summary>
        private Dictionary<int, TzRow> ht_Values = new Dictionary<int, TzRow>();
        private bool isBindingGrid;
        /// <summary>
        /// Created on first read of FilterControl.
        /// </summary>
        protected TzButtonEditFilter filterControl;

        public TzButtonEdit()
        {
            // InitControl is virtual and runs from the base constructor, so a derived override
            // runs before the derived constructor body. TzButtonFixedEdit depends on this.
            InitControl();
            Grid.UnFocusedSelectedColor = Color.Blue;
        }

        #region Events
        public event EventHandler SelectedItemChanged;
        public event EventHandler EditTextChanged;
        public event EventHandler EnterClicked;
        public event EventHandler EditKeyDown;
        #endregion

        #region SelectedItem

        #endregion

        #region EditText
        /// <summary>
        /// Выделяет весь текст в строке ввода
        /// </summary>
        public void SelectAll()
        {
            // Does nothing on empty text; otherwise it collapses the selection to the start and
            // then selects the whole text.
            if (m_Edit.Text.Length > 0)
            {
                m_Edit.Select(0, 0);
                m_Edit.SelectAll();
            }
        }

        #endregion

        public void PerformClick()
        {
            // Opens the dialog directly rather than clicking the button, so it works even when
            // Selectable has disabled the button.
            ShowEditForm();
        }

        #region Grid
        public TzRowCollection Items { get { return Grid.Rows; } }
        public TzColumnCollection Columns { get { return Grid.Columns; } }
        public TzGrid Grid { get { return m_grid; } }
        #endregion

        #region ButtonWidth
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ButtonWidth
        {
            get
            {
                return m_ButtonWidth;
            }
            set
            {
                // Keeps the percentage in step with the new pixel width and then re-lays out; for
                // example, 30 px on a 150 px control gives 20%.
                if (m_ButtonWidth != value)
                {
                    m_ButtonWidth = value;
                    this.CalcButtonWidthPercent();
                    this.ResizeControls();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ButtonWidthPercent
        {
            get
            {
                return m_ButtonWidthPercent;
            }
            set
            {
                // Zero is ignored, and so is any value when FixedButton is set, which keeps the
                // pixel width. For example, 20% of a 150 px control gives a 30 px button.
                if (m_ButtonWidthPercent != value && value != 0)
                {
                    if (!FixedButton)
                    {
                        m_ButtonWidthPercent = value;
                        CalcButtonWidth();
                        this.ResizeControls();
                    }
                }
            }
        }
        #endregion
        #region DefaultColumn
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DefaultColumnIndex
        {
            get { return this.m_DefaultColumnIndex; }
            // No validation here; the index is only resolved when DefaultColumn is read.
            set { this.m_DefaultColumnIndex = value; }
        }

        public TzColumn DefaultColumn
        {
            get
            {
                if (DefaultColumnIndex == -1) return null;
                // The stored index is translated by Columns.RealIndex before the column collection
                // is indexed.
                int index = Columns.RealIndex(DefaultColumnIndex);
                return Columns[index];
            }
        }
        #endregion
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Caption { get { return this.captionText; } set { this.captionText = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CaptionID { get { return this.captionTextID; } set { this.captionTextID = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FlatStyle FlatStyle
        {
            get
            {
                return this.m_FlatStyle;
            }
            set
            {
                this.m_FlatStyle = value;
                // Stored here and also pushed to the button; CopyTo writes only the field.
                this.m_Button.FlatStyle = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ButtonText { get { return this.m_Button.Text; } set { this.m_Button.Text = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ButtonTextID { get { return this.m_Button.TextID; } set { this.m_Button.TextID = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string EditText
        {
            get
            {
                // Null-safe because DoneControl sets m_Edit to null during disposal.
                return m_Edit?.Text ?? string.Empty;
            }
            set
            {
                // Writing Text raises TextChanged, which leads to ProcessFoundText. That method
                // checks the same locker, so the assigned value is shown as given and is not
                // autocompleted. A write that happens while the lock is held, for example from
                // SetText inside ProcessFoundText, is silently dropped.
                if (this.m_LockEdit.Unlocked)
                {
                    this.m_LockEdit.Lock();
                    this.m_Edit.Text = value;
                    this.SelectAll();
                    this.m_LockEdit.Unlock();
                }
            }
        }
        #region SelectedIndex
        /// <summary>Текущая строка-объект в списке выбора</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TzRow SelectedItem
        {
            get
            {
                return Grid.SelectedRow;
            }
            set
            {
                // A grid selection change is routed through Grid_SelectedIndexChanged to
                // OnSelectedItemChanged, which updates the text and raises the change events.
                Grid.SelectedRow = value;
            }
        }
        #endregion
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            get { return this.m_IsReadOnly; }
            set
            {
                // ReadOnly also turns off the key handling in ProcessCmdKey and the double-click
                // in edit_DoubleClick, but the button stays usable.
                this.m_IsReadOnly = value;
                this.m_Edit.ReadOnly = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Selectable { get { return this.m_Selectable; } set { this.m_Selectable = value; this.m_Button.Enabled = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool FixedButton
        {
            get { return m_FixedButton; }
            set { this.m_FixedButton = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoComplete
        {
            get
            {
                return this.m_AutoComplete;
            }
            set
            {
                this.m_AutoComplete = value;
            }
        }

        public override bool Focused
        {
            get
            {
                // Reports the inner text box's focus, not this container's.
                return this.m_Edit.Focused;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUsualForm
        {
            get { return this.isUsualForm; }
            set { this.isUsualForm = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullEventHandler UpdateDataHandler
        {
            get { return this.updateDataHandler; }
            set { this.updateDataHandler = value; }
        }

        #region Обработка данных
        public void Clear()
        {
            this.Grid.ClearRows();
        }

        public void BeginUpdate()
        {
            // Calls must be paired with EndUpdate or EndUpdateNone, which end the grid update and
            // release m_LockUpdate.
            m_LockUpdate.Lock();
            this.Grid.BeginUpdate();
        }

        public void EndUpdate()
        {
            this.Grid.EndUpdate();
            m_LockUpdate.Unlock();
        }

        public void EndUpdateNone()
        {
            // Same as EndUpdate, but it passes TzGridRedrawObjectType.None to the grid.
            this.Grid.EndUpdate(TzGridRedrawObjectType.None);
            m_LockUpdate.Unlock();
        }

        public TzRow FindByTag(object tag)
        {
            foreach (TzRow row in Items)
            {
                // Uses object reference equality, so a separately boxed equal value does not
                // match. A boxed 5 in Tag does not match another boxed 5.
                if (row.Tag == tag) return row;
            }
            return null;
        }

        #endregion

        public void SetTooltip(string text)
        {
            this.tooltip.SetToolTip(this, text);
        }

        public void DelTooltip()
        {
            this.tooltip.RemoveAll();
        }

        public void AddSearchColumn(TzColumn column)
        {
            // Stores the column name, not the column; CreateSearchIndexes and ProcessFoundText
            // look the column up again by that name.
            if (!this.searchNameColumns.Contains(column.Name))
            {
                this.searchNameColumns.Add(column.Name);
            }
        }

        /// <summary>
        /// Empty hooks that derived controls override to fill the rows.
        /// </summary>
        public virtual void ImportFromTable(System.Data.DataTable dt) { }

        public virtual void ImportFromTable(TzDataTable dt) { }

        public virtual TzRow NewItem(TzDataRow dataRow)
        {
            // Creates the row from the grid with its columns, but does not add it to Items; the
            // caller must do that.
            TzRow row = NewItem();
            FillRow(row, dataRow);
            return row;
        }

        protected virtual void FillRow(TzRow row, TzDataRow dataRow)
        {
            // The base version only attaches the data row as Tag; overrides can also fill the
            // cells. Value, TextValue and the ID merge in ShowEditForm read this Tag.
            row.Tag = dataRow;
        }

        public void Sort()
        {
            if (DefaultColumn != null)
                Grid.Sort(DefaultColumn.Name, SortOrder.Ascending);
        }

        /// <summary>
        /// Clears the target, copies the settings into its fields, clones the columns, then copies
        /// each cell's Value and Visible by column name. All of this runs inside the target's
        /// BeginUpdate/EndUpdate. Row Tags are not copied, and no search indexes are built.
        /// </summary>
        public void CopyTo(TzButtonEdit be_Copy)
        {
            be_Copy.BeginUpdate();
            be_Copy.Items.Clear();
            be_Copy.Columns.Clear();

            be_Copy.ButtonText = this.ButtonText;
            be_Copy.Caption = this.Caption;
            be_Copy.ButtonTextID = this.ButtonTextID;
            be_Copy.CaptionID = this.CaptionID;
            be_Copy.m_DefaultValue = this.m_DefaultValue;

            // These are direct field writes, so the target's button style and layout are not
            // refreshed by setters here.
            be_Copy.m_FlatStyle = this.m_FlatStyle;
            be_Copy.m_IsReadOnly = this.m_IsReadOnly;
            be_Copy.m_ButtonWidth = this.m_ButtonWidth;
            be_Copy.m_ButtonWidthPercent = this.m_ButtonWidthPercent;
            be_Copy.m_FixedButton = this.m_FixedButton;

            be_Copy.m_AutoComplete = m_AutoComplete;
            be_Copy.isAutoComplete = isAutoComplete;

            be_Copy.m_DefaultColumnIndex = m_DefaultColumnIndex;

            foreach (string s in searchNameColumns)
            {
                be_Copy.searchNameColumns.Add(s);
            }

            be_Copy.Caption = this.Caption;

            // Names of the cloned columns, used to address the same cell in the source row and the
            // new row.
            ArrayList arColumns = new ArrayList();
            foreach (TzColumn col in Columns)
            {
                TzColumn c = col.Clone();
                be_Copy.Columns.Add(c, -1);
                arColumns.Add(c.Name);
            }

            ArrayList arRow = new ArrayList();
            foreach (TzRow row in Items)
            {
                // The row comes from the target's grid, so it already has the cloned columns.
                TzRow newRow = be_Copy.NewItem();
                foreach (string colName in arColumns)
                {
                    newRow[colName].Value = row[colName].Value;
                    newRow[colName].Visible = row[colName].Visible;
                }
                arRow.Add(newRow);
            }

            // All rows are added in one AddRange call inside the update bracket.
            be_Copy.Items.AddRange(arRow);
            be_Copy.EndUpdate();
        }

        /// <summary>
        /// Linear scan, search column first, then row, comparing upper-cased text. A hit needs the
        /// trimmed cell to start with the input, so "ab" matches "Abc". The first hit fills both
        /// ref arguments.
        /// </summary>
        internal bool FindString1(string text, ref TzRow row, ref TzColumn column)
        {
            string txt = text.ToUpper();
            foreach (string name in searchNameColumns)
            {
                TzColumn col = Columns[name];
                foreach (TzRow r in Items)
                {
                    if (r[col].StringTrimValue.ToUpper().IndexOf(txt) == 0)
                    {
                        row = r;
                        column = col;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pairs a search column's trimmed cell text with its row; CreateSearchIndexes sorts lists
        /// of these using CompareTo.
        /// </summary>
        internal class FindItem : IComparable<FindItem>
        {
            public string text;
            public TzRow row;
            public FindItem(string text, TzRow row)
            {
                this.text = text;
                this.row = row;
            }

            public int CompareTo(FindItem other)
            {
                // String.Compare with no options is a culture-sensitive comparison.
                return String.Compare(text, other.text);
            }
        }

        /// <summary>
        /// Autocomplete core, run on every text change and from SetValue and edit_LostFocus. It
        /// finds the first search column whose index holds an entry starting with the input and
        /// completes the text to that entry. It then makes the matched row (or null) the selection.
        /// </summary>
        internal void ProcessFoundText(TzTextBox textBox)
        {
            if (m_LockEdit.Unlocked)
            {
                // Holds the lock so that setting textBox.Text below, which raises TextChanged
                // again, returns at once instead of recursing.
                this.m_LockEdit.Locked = true;

                TzRow row = null;
                TzColumn column = null;
                bool isFound = false;
                string text = String.Empty;

                string strInput = textBox.Text;
                // Empty input, or input left after Back/Delete, skips the search; row stays null,
                // so the selection is cleared below.
                if (strInput.Length > 0 && isAutoComplete)
                {
                    foreach (string name in searchNameColumns)
                    {
                        TzColumn c = Columns[name];

                        // A null Tag means no index was built for this column yet, so the column
                        // is skipped.
                        if (c.Tag != null)
                        {
                            List<FindItem> searchIndex = c.Tag as List<FindItem>;

                            FindItem f;
                            if (Find(strInput, searchIndex, out f))
                            {
                                isFound = true;
                                row = f.row;
                                column = c;
                                break;
                            }
                        }
                    }
                }

                // Нашли одинаковый текст
                if (isFound)
                {
                    // Remembers whether the match came from the default column; edit_LostFocus
                    // uses this to decide whether to normalise the text.
                    this.isFoundInDefault = (Columns.IndexOf(column) == this.DefaultColumnIndex);
                    if (isAutoComplete)
                    {
                        // Example: input "ab" matching "Abcdef" sets the text to "Abcdef" and
                        // selects from 2 for 4 characters. The next typed character replaces
                        // "cdef", and the casing of the typed part follows the row.
                        text = row[column].StringTrimValue;
                        textBox.Text = text;
                        textBox.Select(strInput.Length, text.Length - strInput.Length);
                    }
                    else
                    {
                        textBox.Text = strInput;
                    }
                }
                else // Одинакового текста нет
                {
                    // No match counts as found-in-default, so edit_LostFocus acts only when
                    // AutoComplete is on.
                    this.isFoundInDefault = true;
                }
                // The selection changes even to null. The handler chain reaches SetText, but
                // m_LockEdit is still held, so the typed text is not overwritten.
                this.SelectedItem = row;
                this.m_LockEdit.Unlocked = true;
            }
        }

        /// <summary>
        /// Override point for the form that ShowEditForm uses when isUsualForm is false.
        /// </summary>
        protected virtual TzButtonEditForm CreateForm()
        {
            return this.CreateFormCore();
        }

        TzButtonEditForm CreateFormCore()
        {
            return new TzButtonEditForm(this);
        }

        protected virtual void OnSelectedItemChanged()
        {
            // Suppressed while m_LockSelectedIndex is held (during the dialog). Otherwise the text
            // is synced first, so handlers of both events see the new text.
            if (this.m_LockSelectedIndex.Unlocked)
            {
                this.SetText();

                if (this.SelectedItemChanged != null)
                {
                    this.SelectedItemChanged(this, EventArgs.Empty);
                }

                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Runs from the constructor. InitializeComponent sets 150x20, then the button gets half
        /// the width (75 px, 50%). The Height of 23 set at the end triggers OnResize, which
        /// recomputes 50% of 150 = 75 unless the button is fixed.
        /// </summary>
        protected virtual void InitControl()
        {
            this.searchNameColumns = new List<string>();
            this.tooltip = new ToolTip();

            #region Button
            this.m_Button = new TzButton();
            this.m_Button.Name = "Button";
            this.m_Button.TabStop = false;
            #endregion

            #region Edit Box
            this.m_Edit = new TzButtonEditTextBox(this);
            this.m_Edit.Name = "Edit";
            this.m_Edit.AutoSize = false;
            #endregion

            #region TzGrid
            this.m_grid = new TzGrid();
            this.m_grid.ConfigActive = false;
            this.m_grid.Name = "Grid";
            this.m_grid.SelectedIndexChanged += Grid_SelectedIndexChanged;
            this.m_grid.RowsCountChanged += new EventHandler(m_grid_RowsCountChanged);
            #endregion

            this.InitializeComponent();

            // Both width fields need Width to be set already, which InitializeComponent has done.
            this.m_ButtonWidth = this.Width / 2;
            this.CalcButtonWidthPercent();
            // Set through the property so the button gets the style as well.
            this.FlatStyle = FlatStyle.System;

            this.ResizeControls();

            this.m_Button.Click += new EventHandler(button_Click);
            m_Edit.TextChanged += new EventHandler(edit_TextChanged);
            m_Edit.DoubleClick += new EventHandler(edit_DoubleClick);
            m_Edit.GotFocus += new EventHandler(edit_GotFocus);
            m_Edit.LostFocus += new EventHandler(edit_LostFocus);
            m_Edit.KeyDown += m_Edit_KeyDown;

            this.Controls.Add(this.m_Button);
            // The grid is deliberately not added; it lives only as the data store.
            this.Controls.Add(this.m_Edit);

            this.Name = "TzButtonEdit";
            this.Height = 23;
        }

        /// <summary>
        /// Locks m_LockEdit first so that text events raised while the parts are torn down skip
        /// autocomplete. Fields are set to null, which EditText and edit_LostFocus check for.
        /// </summary>
        protected virtual void DoneControl()
        {
            m_LockEdit.Lock();
            if (tooltip != null)
            {
                tooltip.Dispose();
                tooltip = null;
            }

            if (m_Button != null)
            {
                m_Button.Click -= new EventHandler(button_Click);
                m_Button.Dispose();
                m_Button = null;
            }

            if (m_Edit != null)
            {
                m_Edit.TextChanged -= new EventHandler(edit_TextChanged);
                m_Edit.DoubleClick -= new EventHandler(edit_DoubleClick);
                m_Edit.GotFocus -= new EventHandler(edit_GotFocus);
                m_Edit.LostFocus -= new EventHandler(edit_LostFocus);
                m_Edit.KeyDown -= m_Edit_KeyDown;
                m_Edit.Dispose();
                m_Edit = null;
            }

            if (m_grid != null)
            {
                m_grid.RowsCountChanged -= new EventHandler(m_grid_RowsCountChanged);
                m_grid.SelectedIndexChanged -= Grid_SelectedIndexChanged;
                m_grid.Dispose();
                m_grid = null;
            }
        }

        // change true - вперед, false - назад
        protected virtual bool SelectItem(bool forward)
        {
            // Batches the optional re-sort and the move so the grid redraws once, with
            // TzGridRedrawObjectType.None. The result is always false.
            Grid.BeginUpdate();
            try
            {
                if (_isAutoSort)
                {
                    // Sorts only if the default column is not already marked ascending, so
                    // repeated arrow moves do not re-sort each time.
                    if (this.DefaultColumn != null && this.DefaultColumn.SortType != SortOrder.Ascending)
                    {
                        this.Sort();// сортируем по умолчанию
                    }
                }
                Grid.SelectRow(forward);
            }
            finally
            {
                Grid.EndUpdate(TzGridRedrawObjectType.None);
            }
            return false;
        }

        public bool SelectPrevItem()
        {
            return this.SelectItem(false);
        }

        public bool SelectNextItem()
        {
            return this.SelectItem(true);
        }

        public virtual void ShowEditForm()
        {
            // The using block disposes the form after the dialog closes, whichever path produced
            // it.
            using (TzButtonEditForm formEdit = isUsualForm ? CreateFormCore() : CreateForm())
            {
                formEdit.Name = Name + "Form";
                formEdit.Text = this.captionText;
                formEdit.TextID = this.captionTextID;
                // Saved so that Cancel can restore it.
                TzRow oldRow = SelectedItem;

                // Selection changes made while the dialog is open raise no events and do not
                // rewrite the text; the outcome is applied after the dialog closes.
                m_LockSelectedIndex.Lock();

                formEdit.Prepare();
                formEdit.LoadConfig();

                // Grid and form configurations are loaded before the dialog and saved after it,
                // bracketing its use.
                Grid.LoadConfig(false);

                if (_isAutoSort)
                {
                    this.Sort();
                }

                DialogResult dr = formEdit.ShowDialog();
                formEdit.SaveConfig();

                Grid.SaveConfig(false);

                // Released before the result is applied, so the SelectedItem assignments below
                // raise events normally.
                m_LockSelectedIndex.Unlock();

                if (dr == DialogResult.OK)
                {
                    if (isUsualForm)
                    {
                        // The grid selection already holds the choice; the events held back during
                        // the dialog are raised once here.
                        OnSelectedItemChanged();
                    }
                    else
                    {
                        if (updateDataHandler != null)
                            updateDataHandler();

                        TzDataRow r = formEdit.SelectedRow;
                        if (r != null)
                        {
                            bool isFound = false;
                            foreach (TzRow row in Grid.Rows)
                            {
                                // Every row's Tag must be a TzDataRow here; rows are matched to
                                // the form's row by ID.
                                TzDataRow dataRow = row.Tag as TzDataRow;
                                if (dataRow.ID == r.ID)
                                {
                                    dataRow.Import(r);
                                    FillRow(row, dataRow);
                                    // Clearing before reselecting forces a selection-change
                                    // notification even when the same row is chosen again, so the
                                    // refreshed text and events are produced.
                                    SelectedItem = null;
                                    SelectedItem = row;
                                    isFound = true;
                                    break;
                                }
                            }
                            if (!isFound)
                            {
                                // A row the grid did not have is created from the data row,
                                // appended and selected.
                                TzRow row = NewItem(r);
                                this.Items.Add(row);
                                SelectedItem = row;
                            }
                        }
                        else
                        {
                            SelectedItem = null;
                        }
                    }
                }
                else
                {
                    // On Cancel, the old row is restored only if it still exists; otherwise
                    // whatever the dialog left selected stays.
                    if (this.Grid.Rows.Contains(oldRow))
                        SelectedItem = oldRow;
                }

                if (m_Edit != null)
                    m_Edit.Focus();
            }
        } // End ShowEditForm

        /// <summary>
        /// Rebuilds the indexes, shows the value's text (m_LockEdit blocks completion during that
        /// write), then runs the search explicitly. It returns the resulting row, or null. Example:
        /// value "Ab" selects the first row whose search column starts with "ab", compared
        /// case-insensitively.
        /// </summary>
        public TzRow SetValue(object value)
        {
            CreateSearchIndexes();
            EditText = TextValue(value);
            this.ProcessFoundText(m_Edit);
            this.SelectAll();
            return SelectedItem;
        }

        /// <summary>
        /// For each search column, builds a List&lt;FindItem&gt; of trimmed cell text and row,
        /// sorts it, and stores it in the column's Tag, replacing any earlier list. Find relies on
        /// this sorted order for its binary search.
        /// </summary>
        protected void CreateSearchIndexes()
        {
            foreach (string name in searchNameColumns)
            {
                List<FindItem> searchIndex = new List<FindItem>();
                TzColumn col = Columns[name];
                foreach (TzRow row in Items)
                {
                    searchIndex.Add(new FindItem(row[name].StringTrimValue, row));
                }
                searchIndex.Sort();
                col.Tag = searchIndex;
            }
        }

        public TzRow NewItem()
        {
            return Grid.NewRow();
        }


        public void Reset()
        {
            SelectedItem = null;
        }

        private void SetText()
        {
            if (SelectedItem == null)
            {
                EditText = "";
                return;
            }
            // DefaultColumn must be set whenever a row is selected, because its Name picks the
            // cell shown.
            EditText = SelectedItem[this.DefaultColumn.Name].StringTrimValue;
        }

        /// <summary>
        /// Расстановка контролов правильным образом
        /// </summary>
        private void ResizeControls()
        {
            // Example: Width 150, Height 23, ButtonWidth 30, ButtonRight puts the edit at (0,1)
            // sized 119x21 and the button at x 120 sized 30x23. ButtonLeft mirrors this with the
            // edit starting at x 31.
            switch (EditStyle)
            {
                case TzButtonEditStyle.ButtonLeft:
                    {
                        this.m_Button.Location = new Point(0, 0);
                        this.m_Button.Size = new Size(this.m_ButtonWidth, this.Height);
                        this.m_Edit.Location = new Point(m_Button.Right + 1, 1);
                        this.m_Edit.Size = new Size(this.Width - m_ButtonWidth - 1, this.Height - 2);
                        break;
                    }
                case TzButtonEditStyle.ButtonRight:
                    {
                        this.m_Edit.Location = new Point(0, 1);
                        this.m_Edit.Size = new Size(this.Width - m_ButtonWidth - 1, this.Height - 2);
                        this.m_Button.Location = new Point(m_Edit.Right + 1, 0);
                        this.m_Button.Size = new Size(this.m_ButtonWidth, this.Height);
                        break;
                    }
            }
        }

        /// <summary>
        /// Расчет процента кнопки в зависимости от абсолютной ширины
        /// </summary>
        private void CalcButtonWidth()
        {
            // Pixel width from the percentage, with integer truncation: 33% of 150 gives 49.
            // Skipped for a fixed button so it keeps its pixels.
            if (!FixedButton)
                this.m_ButtonWidth = this.ButtonWidthPercent * this.Width / 100;
        }

        /// <summary>
        /// Расчет абсолютной ширины кнопки в зависимости от процентной
        /// </summary>
        private void CalcButtonWidthPercent()
        {
            // Percentage from the pixel width: 30 px of 150 gives 20. Integer division, so Width
            // must be non-zero.
            this.m_ButtonWidthPercent = this.ButtonWidth * 100 / this.Width;
        }

        /// <summary>
        /// Drops entries shorter than the input so that FindCore can take a prefix of the input's
        /// length. The remaining entries keep their sorted order. Example: input "ab" against "a",
        /// "abc", "b" keeps "abc" and "b".
        /// </summary>
        private bool Find(string text, List<FindItem> items, out FindItem item)
        {
            item = null;

            List<FindItem> findItems = new List<FindItem>();
            foreach (FindItem i in items)
            {
                if (i.text.Length >= text.Length)
                    findItems.Add(i);
            }

            if (findItems.Count == 0)
                return false;

            int startIndex = 0;
            int stopIndex = findItems.Count - 1;
            FindCore(text, findItems, startIndex, stopIndex, out item);

            return item != null;
        }

        /// <summary>
        /// Recursive binary search for the leftmost entry whose prefix, lowercased, equals the
        /// lowercased input. Example: ["abc","abd","bcd"] with "ab" goes 0..2, then 0..1, then
        /// 0..0, and returns "abc". Find reads the out item, not the bool.
        /// </summary>
        private bool FindCore(string text, List<FindItem> items, int startIndex, int stopIndex, out FindItem item)
        {
            item = null;
            int index = (startIndex + stopIndex) / 2;
            FindItem middle = items[index];

            int middleLen = text.Length;

            string value = text.ToLower();
            string middleValue = middle.text.Substring(0, middleLen).ToLower();

            int cmp = string.Compare(value, middleValue);

            if (startIndex == stopIndex)
            {
                if (cmp == 0)
                {
                    item = middle;
                    return true;
                }
                return false;
            }

            // Ties move left, which is why the first equal prefix is found rather than any one.
            if (cmp <= 0)
                stopIndex = index;

            if (cmp > 0)
                startIndex = index + 1;

            return FindCore(text, items, startIndex, stopIndex, out item);
        }

        #region Override
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Rebuilds the indexes on every entry, so rows added since the last focus are
            // searchable.
            CreateSearchIndexes();
            m_Edit.Select();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // The whole control shows the button's tooltip text while the mouse is over it.
            this.SetTooltip(m_Button.TooltipText);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.DelTooltip();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Re-derives the button's pixels from its percentage, then re-lays out the children.
            this.CalcButtonWidth();
            this.ResizeControls();
        }
        #endregion

        /// <summary>
        /// Every key seen here re-enables completion when the control is editable. Back and Delete
        /// disable it and return false so the text box still processes them. F5 opens the dialog.
        /// </summary>
        protected override bool ProcessCmdKey(ref  Message msg, Keys keyData)
        {
            if (!ReadOnly)
            {
                this.isAutoComplete = true;

                switch (keyData)
                {
                    case Keys.Back:
                    case Keys.Delete:
                        {
                            this.isAutoComplete = false;
                            return false;
                        }
                    case Keys.F5:
                        {
                            PerformClick();
                            return false;
                        }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the children and their handlers only on explicit disposal, before the
                // base class disposes.
                DoneControl();
            }
            base.Dispose(disposing);
        }

        #region EventHandlers
        void button_Click(object sender, EventArgs args)
        {
            this.ShowEditForm();
        }

        void edit_TextChanged(object sender, EventArgs args)
        {
            // Completion runs before EditTextChanged, so subscribers see the completed text. A
            // completion triggers a nested TextChanged, so they can be notified twice.
            ProcessFoundText(m_Edit);

            if (this.EditTextChanged != null)
            {
                EditTextChanged(sender, args);
            }
        }

        void edit_DoubleClick(object sender, EventArgs e)
        {
            if (!ReadOnly)
            {
                PerformClick();
            }
        }

        /// <summary>
        /// Wired up and unwired but empty.
        /// </summary>
        void edit_GotFocus(object sender, EventArgs e) { }

        void edit_LostFocus(object sender, EventArgs e)
        {
            // Focus can be lost during disposal, after the grid is gone.
            if (m_grid == null || m_grid.IsDisposed) return;

            if (this.AutoComplete || !this.isFoundInDefault)
            {
                // Typed text with no selected row gets one more lookup. Bound controls rebuild the
                // indexes and search; others go through SetValue, which also selects all the text.
                if (SelectedItem == null && EditText != "")
                {
                    if (this.IsBindingGrid)
                    {
                        CreateSearchIndexes();
                        this.ProcessFoundText(m_Edit);
                    }
                    else
                    {
                        SetValue(EditText);
                    }
                }
                // Replaces the typed text with the default column's text of the selected row, or
                // clears it if nothing matched.
                SetText();
            }
            OnLostFocus(e);
        }
        void Grid_SelectedIndexChanged(TzRow row)
        {
            // Applies the same dialog lock as OnSelectedItemChanged; the row argument is not used.
            if (m_LockSelectedIndex.Unlocked)
            {
                this.OnSelectedItemChanged();
            }
        }

        void m_grid_RowsCountChanged(object sender, EventArgs e)
        {
            // A non-null Tag on column 0 is taken as the sign that indexes exist. Otherwise, row
            // changes wait for the next OnEnter or SetValue to rebuild them.
            if (Columns.Count == 0) return;
            if (Columns[0].Tag == null) return;

            this.CreateSearchIndexes();
        }

        void m_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter first raises EnterClicked; every key then raises EditKeyDown, without passing
            // on the key data.
            if (e.KeyData == Keys.Enter)
            {
                if (EnterClicked != null)
                    EnterClicked(this, EventArgs.Empty);
            }

            if (EditKeyDown != null)
                EditKeyDown(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Name and Size set here; InitControl then overwrites Name and Height.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "TzButtonEditBox";
            this.Size = new System.Drawing.Size(150, 20);
        }

        public event EventHandler ValueChanged;
        public string ToolTipText
        {
            get
            {
                // Always empty; the visible tooltip comes from the button's TooltipText.
                return String.Empty;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid
        {
            get { return isBindingGrid; }
            set
            {
                // Turning it on sets DefaultValue to -1 and rebuilds the ID map from the current
                // rows, whose Tags must be TzDataRow. Turning it off leaves the map as it was.
                this.isBindingGrid = value;

                if (isBindingGrid)
                {
                    this.m_DefaultValue = -1;

                    ht_Values.Clear();
                    foreach (TzRow row in Items)
                    {
                        TzDataRow dataRow = (TzDataRow)row.Tag;
                        if (!ht_Values.ContainsKey(dataRow.ID))
                        {
                            ht_Values.Add(dataRow.ID, row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits filter text into flags and bounds. It reads an optional "!" (invert), an optional
        /// "=" (exact), then either "&gt;" or "&lt;" with an optional "=", a from-to range split on
        /// TzTypesSettings.SeparatorFilterFromTo, or a plain value. Example: "!&gt;= 10" gives
        /// isInvert true, isEqual true, minValue "10".
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            if (text.Length > 0)
            {
                if (text[0] == '!')
                {
                    isInvert = true;
                    text = text.Remove(0, 1);
                }
                else
                {
                    isInvert = false;
                }

                // A lone "!" or "=" means a filter on empty values.
                if (text.Length == 0)
                {
                    isEmpty = true;
                    return true;
                }

                if (text[0] == '=')
                {
                    isEqual = true;
                    text = text.Remove(0, 1);
                }
                else
                {
                    isEqual = false;
                }

                if (text.Length == 0)
                {
                    isEmpty = true;
                    return true;
                }

                // Text that is only two double quotes, spaces ignored, is flagged empty, but
                // parsing continues, so it also ends up as the plain value.
                isEmpty = text.Replace(" ", string.Empty) == "\"\"";
                if (text.Length == 0)
                {
                    isEmpty = true;
                    return true;
                }

                if (text[0] == '>') // больше
                {
                    // Text after ">" is trimmed, so "> 5" gives "5".
                    text = text.Substring(1).Trim();
                    if (text.Length > 0 && text[0] == '=')
                    {
                        isEqual = true;
                        text = text.Remove(0, 1);
                    }
                    minValue = text;
                    return true;
                }

                if (text[0] == '<') // меньше
                {
                    text = text.Substring(1).Trim();
                    if (text.Length > 0 && text[0] == '=')
                    {
                        isEqual = true;
                        text = text.Remove(0, 1);
                    }
                    maxValue = text;
                    return true;
                }
                int retVal = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
                // The separator must have text on both sides to form a range. When it is first or
                // last, neither branch applies and the method returns false.
                if (retVal > 0 && retVal < text.Length - 1)
                {
                    minValue = text.Substring(0, retVal).Trim();
                    maxValue = text.Substring(retVal + 1).Trim();

                    if (minValue != null && maxValue != null)
                    {
                        isEqual = true;
                        return true;
                    }
                }
                else
                {
                    value = text;
                    return true;
                }
            }
            else
            {
                // Empty input yields an empty value; the invert, equal and empty flags are left
                // untouched.
                value = String.Empty;
                return true;
            }
            return false;
        }

        public TzFilterControl FilterControl
        {
            get
            {
                if (filterControl == null)
                {
                    // Created once and reused on later reads.
                    filterControl = new TzButtonEditFilter(this);
                }
                return filterControl;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            // Unbound: the selected row's Tag, or DefaultValue. Bound: the selected row's
            // TzDataRow.ID, or -1 for no selection.
            get
            {
                if (!this.IsBindingGrid)
                {
                    if (SelectedItem == null) return DefaultValue;
                    return SelectedItem.Tag;
                }

                if (SelectedItem == null) return -1;
                return ((TzDataRow)SelectedItem.Tag).ID;
            }
            set
            {
                // Unbound values are matched by reference through FindByTag, and no match clears
                // the selection. Bound values are unboxed as int, with -1 clearing and an unknown
                // ID leaving the selection unchanged.
                if (!this.IsBindingGrid)
                {
                    if (value == null)
                    {
                        this.SelectedItem = null;
                        return;
                    }
                    this.SelectedItem = FindByTag(value);
                    return;
                }

                if ((int)value == -1)
                {
                    SelectedItem = null;
                    return;
                }

                if (ht_Values.ContainsKey((int)value))
                {
                    SelectedItem = ht_Values[(int)value];
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        public string TextValue(object value)
        {
            // Unbound: the value's trimmed ToString. Bound: the ID's row, with the cell picked by
            // DefaultColumnIndex without RealIndex; -1 or an unknown ID gives empty text.
            if (!this.IsBindingGrid)
            {
                if (value == null) return String.Empty;
                return value.ToString().Trim();
            }
            else
            {
                int key = (int)value;
                if (key == -1) return string.Empty;
                if (ht_Values.ContainsKey(key))
                {
                    return ht_Values[key][DefaultColumnIndex].Value.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// These members give fixed answers: the value is returned as is, leaving raises a value
        /// change, no mouse-click emulation, default drawing; Draw and Filtering do nothing.
        /// </summary>
        public object IsCorrectValue(object value) { return value; }

        public bool GenerateValueChangedOnLeaving
        {
            get { return true; }
        }

        public bool EmulateMouseClick
        {
            get { return false; }
        }

        public bool IsDefaultDrawing
        {
            get { return true; }
        }

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable) { }

        public void Filtering(TzGrid grid, TzColumn column)
        {

        }
    }


    /// <summary>
    /// Sets FixedButton before base initialisation, so CalcButtonWidth never rescales the button.
    /// It keeps its pixel width (75 px from the initial 150 px width) until ButtonWidth is set, and
    /// ButtonWidthPercent assignments are ignored.
    /// </summary>
    public class TzButtonFixedEdit : TzButtonEdit
    {
        protected override void InitControl()
        {
            this.FixedButton = true;
            base.InitControl();
        }
    }
}
