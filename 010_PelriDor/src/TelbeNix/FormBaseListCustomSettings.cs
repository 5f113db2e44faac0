/*
 * Modal-style dialog that edits how a settings control maps mandatory slots to list fields, and
 * the per-field custom values and filters. Init reads the current state into two parts: a table
 * with one combo box per mandatory slot, plus an optional value textbox, and a grid of the
 * non-read-only fields. Every edit in either part goes through UpdateEnabledFields. It recomputes
 * which fields are taken and rebuilds each combo's choices, so a field mapped to one slot or given
 * a grid value is not offered to another slot. Nothing is written back until OK, which copies the
 * slot choices to properties and replaces FieldValues with the grid rows that have a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    public class FormBaseListCustomSettings : TzForm
    {
        /// <summary>
        /// Source and destination of all settings; when the form is built without one, Init never
        /// runs.
        /// </summary>
        private BaseListCustomSettingsControl _settingsControl;

        /// <summary>
        /// IDs of fields that already carry a grid value, kept out of the combo choices by
        /// GetListFreeToUse; Init fills it from the stored FieldValues and UpdateEnabledFields
        /// replaces it from the grid rows.
        /// </summary>
        private HashSet<string> _hashFields;

        /// <summary>
        /// One combo per mandatory slot, in MandatoryFields order; each combo's Tag is its
        /// BaseListMandatoryField.
        /// </summary>
        private List<TzComboBox> _listMandatoryComboBox = new List<TzComboBox>();

        private ErrorProvider _errorProvider = new ErrorProvider();

        private IContainer components = null;

        private Panel3D panelBottom;

        private TzButton btn_OK;

        private TzButton btn_Cancel;

        private TzGroupBox gb_Top;

        private TableLayoutPanel tableLayoutPanel;

        private TzGroupBox gb_Grid;

        private TzGrid gridFields;

        private void CheckIsSaveEnabled()
        {
            // With no mandatory slots, All returns true and OK becomes enabled.
            btn_OK.Enabled = _listMandatoryComboBox.All((TzComboBox cmb) => cmb.SelectedItem != null);
        }

        private void CheckCmbForError(ComboBox cmb)
        {
            // An empty string clears the error icon.
            _errorProvider.SetError(cmb, (cmb.SelectedItem == null) ? TzLocalization.CreateText(312083, "Set value for mandatory field") : string.Empty);
        }

        /// <summary>
        /// Rebuilt from every slot's current NewValue on each access, so it reflects a combo change
        /// as soon as cmb_SelectedIndexChanged stores it; an unmapped slot contributes an empty
        /// string.
        /// </summary>
        private HashSet<string> GetHashMandatoryFieldsIDs => _settingsControl.MandatoryFields.Select((BaseListMandatoryField f) => f.NewValue).ToHashSet();

        /// <summary>
        /// Non-read-only fields sorted by name, minus those mapped to any slot or carrying a grid
        /// value, except valueException, the slot's own choice, which stays so its selection
        /// survives. Example: fields A, B, C; slot 1 is mapped to A and B has a grid value; slot 1
        /// gets A and C, and an unmapped slot with an empty valueException gets only C.
        /// </summary>
        private List<FieldValue> GetListFreeToUse(string valueException)
        {
            return (from f in _settingsControl.ListFields
                    where 
                        !(GetHashMandatoryFieldsIDs.Contains(f.FieldID) && f.FieldID != valueException) && 
                        !(_hashFields.Contains(f.FieldID) && f.FieldID != valueException) && 
                        !f.ReadOnly
                    orderby f.FieldName
                    select f).ToList();
        }

        public FormBaseListCustomSettings(BaseListCustomSettingsControl settingsControl = null)
        {
            InitializeComponent();
            // OK stays disabled until CheckIsSaveEnabled runs at the end of Init; without a
            // settings control it never runs.
            btn_OK.Enabled = false;
            _settingsControl = settingsControl;
            if (_settingsControl != null)
            {
                Init();
            }
        }

        private void Init()
        {
            // Columns are slot caption, field combo, 'Field Value' label and value textbox,
            // replacing the two-column layout from InitializeComponent.
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Clear();
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 25f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 25f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 25f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 25f));
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.RowCount = _settingsControl.MandatoryFields.Count;
            // Every slot's NewValue must be loaded before any combo is filled, because
            // GetListFreeToUse excludes the fields mapped by all slots, not just earlier ones.
            foreach (BaseListMandatoryField field in _settingsControl.MandatoryFields)
            {
                field.NewValue = _settingsControl.GetPropertyValue(field.Property);
                if (field.PropertyValueProperty != null)
                {
                    field.PropertyValueNewValue = _settingsControl.GetPropertyValue(field.PropertyValueProperty);
                }
            }
            // Seeds the taken-field set from the stored FieldValues, whose FieldName is matched
            // against a field's FieldID elsewhere in this form.
            _hashFields = (from f in _settingsControl.FieldValues select f.FieldName).ToHashSet();
            int row = -1;
            foreach (BaseListMandatoryField field2 in _settingsControl.MandatoryFields)
            {
                tableLayoutPanel.Controls.Add(new TzLabel
                {
                    Text = field2.Caption,
                    Anchor = AnchorStyles.Left
                }, 0, ++row);
                TzComboBox cmb = new TzComboBox
                {
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    DisplayMember = "FieldName",
                    Anchor = AnchorStyles.Left,
                    Tag = field2
                };
                // Items are added and the stored choice selected before SelectedIndexChanged is
                // hooked, so filling does not start UpdateEnabledFields.
                foreach (FieldValue f in GetListFreeToUse(field2.NewValue))
                {
                    cmb.Items.Add(f);
                    if (f.FieldID == field2.NewValue)
                    {
                        cmb.SelectedItem = f;
                    }
                }
                if (field2.PropertyValueProperty != null)
                {
                    string propValue = _settingsControl.GetPropertyValue(field2.PropertyValueProperty);
                    // A blank stored value falls back to the slot's default.
                    if (string.IsNullOrWhiteSpace(propValue))
                    {
                        propValue = field2.PropertyValueDefaultValue;
                    }
                    TzTextBox valueTB = new TzTextBox
                    {
                        Anchor = AnchorStyles.Left,
                        Tag = field2
                    };
                    // Hooked before Text is set, so the initial value is copied into
                    // PropertyValueNewValue; a disabled textbox stores an empty string.
                    valueTB.TextChanged += delegate
                    {
                        (valueTB.Tag as BaseListMandatoryField).PropertyValueNewValue = (valueTB.Enabled ? valueTB.Text : string.Empty);
                    };
                    valueTB.Text = propValue;
                    tableLayoutPanel.Controls.Add(valueTB, 3, row);
                    tableLayoutPanel.Controls.Add(new TzLabel
                    {
                        Text = TzLocalization.CreateText(312081, "Field Value"),
                        Anchor = AnchorStyles.Left,
                        AutoSize = true
                    }, 2, row);
                }
                // Shows the error icon at once for a slot with no stored mapping.
                CheckCmbForError(cmb);
                cmb.SelectedIndexChanged += cmb_SelectedIndexChanged;
                tableLayoutPanel.Controls.Add(cmb, 1, row);
                _listMandatoryComboBox.Add(cmb);
            }
            TzGridButton btnAlias = new TzGridButton
            {
                Text = "..."
            };
            // Appends the chosen alias to the selected row's value as a bracketed token, using
            // LocName first and otherwise the first alias; with neither, nothing is appended. A
            // missing row selection or a cancelled dialog leaves the grid unchanged.
            btnAlias.Click += delegate
            {
                if (gridFields.SelectedRow == null)
                {
                    return;
                }
                using (TzFormDSStringAlias form = new TzFormDSStringAlias(_settingsControl.StringBuilder))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    TzDSStringAlias aliase = form.SelectedAlias;
                    string text = "";
                    if (aliase.LocName != string.Empty)
                    {
                        text = "[" + aliase.LocName + "]";
                    }
                    else if (aliase.Aliases.Length != 0)
                    {
                        text = "[" + (string)aliase.Aliases.GetValue(0) + "]";
                    }
                    gridFields.SelectedRow["value"].Value = gridFields.SelectedRow["value"].StringTrimValue + text;
                    // The value may have gone from empty to non-empty, which takes the field out
                    // of the combo choices.
                    UpdateEnabledFields();
                }
            };
            TzGridComboBox dataTypeComboBox = new TzGridComboBox();
            gridFields.Columns.AddRange(new TzColumn[5]
            {
                new TzColumn("field", "Field")
                {
                    AllowEdit = false,
                    Width = 160,
                    CaptionID = 307009
                },
                new TzColumn("value", "Value")
                {
                    Width = 220,
                    CaptionID = 307010
                },
                new TzColumn("filter", "Filter")
                {
                    Width = 220,
                    CaptionID = 307067
                },
                new TzColumn("aliases", "...")
                {
                    Width = 20,
                    EditControl = btnAlias
                },
                new TzColumn("dataType", TzLocalization.Localize("ID_DATA_TYPE"))
                {
                    Width = 100,
                    EditControl = dataTypeComboBox
                }
            });
            gridFields.BeginUpdate();
            try
            {
                gridFields.AllowFiltering = true;
                gridFields.CanSearch = true;
                HashSet<string> dataTypesCollection = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                List<TzRow> rows = new List<TzRow>();
                // Same fields and order as the combo lists, but mapped and valued fields are kept
                // here.
                foreach (FieldValue field3 in from f in _settingsControl.ListFields
                                              where !f.ReadOnly
                                              orderby f.FieldName
                                              select f)
                {
                    string dataType = field3.DataType ?? string.Empty;
                    if (!dataTypesCollection.Contains(dataType))
                    {
                        dataTypesCollection.Add(dataType);
                    }
                    TzRow item = gridFields.NewRow();
                    item.Tag = field3;
                    item["field"].Value = field3.FieldName;
                    // The first stored value and filter for this field, or null when it has none.
                    string valueLocal = (from fv in _settingsControl.FieldValues
                                         where fv.FieldName == field3.FieldID
                                         select fv.Value).FirstOrDefault();
                    string staticFilter = (from fv in _settingsControl.FieldValues
                                           where fv.FieldName == field3.FieldID
                                           select fv.StaticFilter).FirstOrDefault();
                    bool isLocalField = !string.IsNullOrEmpty(valueLocal);
                    bool isFilterField = !string.IsNullOrEmpty(staticFilter);
                    // True when the field is not mapped to any mandatory slot; it selects among
                    // the three branches below.
                    bool isMandatoryField = GetHashMandatoryFieldsIDs.Contains(field3.FieldID) == false;
                    item["value"].Editable = isMandatoryField;
                    item["filter"].Editable = (isMandatoryField && isLocalField);
                    item["dataType"].Value = dataType;
                    item["dataType"].Editable = false;
                    item["filter"].Value = staticFilter;
                    // An unmapped field with a value shows it, coloured by GetTextColor. A mapped
                    // field gets a grey caption and a hidden alias button. An unmapped field
                    // without a value has an editable value only when no filter is stored.
                    if (isMandatoryField && isLocalField)
                    {
                        item["value"].Value = valueLocal;
                        item["value"].ForeColor = GetTextColor(item["value"]);
                    }
                    else if (!isMandatoryField)
                    {
                        item["field"].ForeColor = Color.DarkGray;
                        item["aliases"].Visible = false;
                    }
                    else if (!isLocalField)
                    {
                        item["value"].Editable = !isFilterField;
                    }
                    rows.Add(item);
                }
                dataTypeComboBox.Items.AddRange(dataTypesCollection.OrderBy((string c) => c).ToArray());
                // The data type column appears only when fields have more than one distinct type;
                // a missing type counts as the empty-string type.
                gridFields.Columns["dataType"].Visible = dataTypesCollection.Count > 1;
                gridFields.Rows.AddRange(rows);
                gridFields.Sort("field");
            }
            finally
            {
                // Runs even if building a row throws, so the grid is not left in update mode.
                gridFields.EndUpdate();
            }
            // After a value edit, the cell is recoloured and an emptied value also clears its
            // filter, since OK drops that row anyway. Every edit then refreshes the taken fields
            // and combos and reapplies this row's editability.
            gridFields.AfterRowEdited += delegate (TzRow row, string columnName)
            {
                if (columnName == "value")
                {
                    row[columnName].ForeColor = GetTextColor(row[columnName]);
                    if (string.IsNullOrEmpty(row["value"].StringTrimValue))
                    {
                        row["filter"].Value = string.Empty;
                    }
                }
                UpdateEnabledFields();
                UpdateEnablesRow(row);
            };
            // Sets OK's first state from the combos just built.
            CheckIsSaveEnabled();
        }

        protected override void Localization()
        {
            base.Localization();
            base.TextID = 312037;
            gb_Top.TextID = 312038;
            gb_Grid.TextID = 312039;
            btn_OK.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
        }

        /// <summary>
        /// Rebuilds the taken-field set from rows whose trimmed value is not empty, then refills
        /// each combo from GetListFreeToUse while keeping its current selection, and finally
        /// reapplies editability to every row.
        /// </summary>
        private void UpdateEnabledFields()
        {
            HashSet<string> hashFields = new HashSet<string>();
            foreach (TzRow gridRow in gridFields.Rows)
            {
                if (gridRow.Tag != null && !string.IsNullOrEmpty(gridRow["value"].StringTrimValue))
                {
                    hashFields.Add(((FieldValue)gridRow.Tag).FieldID);
                }
            }
            _hashFields = hashFields;
            foreach (TzComboBox cmb in _listMandatoryComboBox)
            {
                string valueException = string.Empty;
                if (cmb.SelectedIndex != -1)
                {
                    valueException = (cmb.SelectedItem as FieldValue).FieldID;
                }
                List<FieldValue> availableItems = GetListFreeToUse(valueException);
                // Clearing the items resets the selection, which would fire
                // cmb_SelectedIndexChanged, wipe the slot's NewValue and recurse into this method;
                // the handler is detached until the list is rebuilt.
                cmb.SelectedIndexChanged -= cmb_SelectedIndexChanged;
                cmb.Items.Clear();
                foreach (FieldValue f in availableItems)
                {
                    cmb.Items.Add(f);
                    if (f.FieldID == valueException)
                    {
                        cmb.SelectedItem = f;
                    }
                }
                cmb.SelectedIndexChanged += cmb_SelectedIndexChanged;
            }
            gridFields.BeginUpdate();
            try
            {
                foreach (TzRow row in gridFields.Rows)
                {
                    UpdateEnablesRow(row);
                }
            }
            finally
            {
                gridFields.EndUpdate();
            }
        }

        /// <summary>
        /// A field mapped to a slot gets a grey caption and a read-only value and filter. Otherwise
        /// the caption is black, the value is editable, and the filter is editable only when the
        /// value is not blank. Rows without a Tag are skipped.
        /// </summary>
        private void UpdateEnablesRow(TzRow row)
        {
            if (row.Tag != null)
            {
                FieldValue fv = (FieldValue)row.Tag;
                bool isMapped = GetHashMandatoryFieldsIDs.Contains(fv.FieldID);
                row["field"].ForeColor = (isMapped ? Color.DarkGray : Color.Black);
                row["value"].Editable = !isMapped;
                row["filter"].Editable = !isMapped;
                if (!isMapped)
                {
                    row["filter"].Editable = !string.IsNullOrWhiteSpace(row["value"].StringTrimValue);
                }
            }
        }

        /// <summary>
        /// Stores the chosen FieldID, or an empty string when nothing is selected, in the slot's
        /// NewValue, which GetHashMandatoryFieldsIDs reads. The refresh must come after that store
        /// so other combos and rows see the new mapping.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            TzComboBox cmb = sender as TzComboBox;
            string str = string.Empty;
            if (cmb.SelectedIndex != -1)
            {
                str = (cmb.SelectedItem as FieldValue).FieldID;
            }
            (cmb.Tag as BaseListMandatoryField).NewValue = str;
            UpdateEnabledFields();
            CheckCmbForError(cmb);
            CheckIsSaveEnabled();
        }

        /// <summary>
        /// Returns red when any bracketed token in the cell, such as Name in 'Hi [Name]', matches
        /// no public alias by LocName or by any of its aliases; otherwise it returns the normal
        /// text colour. A cell with no tokens is never red.
        /// </summary>
        private Color GetTextColor(TzCell cell)
        {
            List<TzDSStringAlias> listDSA = _settingsControl.StringBuilder.GetPublicAliases();
            Regex regex = new Regex("\\[(?<alias>[^\\[]+)\\]");
            foreach (Match m in regex.Matches(cell.StringTrimValue))
            {
                if (m.Groups["alias"].Value != null)
                {
                    string value = m.Groups["alias"].Value;
                    if (listDSA.Where((TzDSStringAlias a) => a.LocName == value || a.Aliases.Count((string aa) => aa == value) > 0).SingleOrDefault() == null)
                    {
                        return Color.Red;
                    }
                }
            }
            return SystemColors.ControlText;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves the settings control untouched.
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Commits in two steps. First, each slot's mapping and optional value go to the settings
        /// control's properties. Then FieldValues is emptied and refilled from rows with a
        /// non-empty trimmed value, each keeping its filter. A row with an empty value is dropped
        /// even if it had a filter.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            foreach (BaseListMandatoryField baseField in _settingsControl.MandatoryFields)
            {
                _settingsControl.SetPropertyValue(baseField.Property, baseField.NewValue);
                if (baseField.PropertyValueProperty != null)
                {
                    _settingsControl.SetPropertyValue(baseField.PropertyValueProperty, baseField.PropertyValueNewValue);
                }
            }
            _settingsControl.FieldValues.Clear();
            foreach (TzRow row in gridFields.Rows)
            {
                FieldValue field = (FieldValue)row.Tag;
                string value = (row["value"].Value == null) ? string.Empty : row["value"].StringTrimValue;
                string filter = (row["filter"].Value == null) ? string.Empty : row["filter"].StringTrimValue;
                if (value != string.Empty)
                {
                    FieldValue fv = new FieldValue(field.FieldID, value, null, null)
                    {
                        StaticFilter = filter
                    };
                    _settingsControl.FieldValues.Add(fv);
                }
            }
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; Init later replaces the table's columns and rows and turns grid search
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new PelriDor.Panel3D();
            this.btn_OK = new PelriDor.TzButton();
            this.btn_Cancel = new PelriDor.TzButton();
            this.gb_Top = new PelriDor.TzGroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gb_Grid = new PelriDor.TzGroupBox();
            this.gridFields = new PelriDor.TzGrid();
            this.panelBottom.SuspendLayout();
            this.gb_Top.SuspendLayout();
            this.gb_Grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFields)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btn_OK);
            this.panelBottom.Controls.Add(this.btn_Cancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 526);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(784, 35);
            this.panelBottom.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
            this.btn_OK.Location = new System.Drawing.Point(556, 6);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(100, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "OK";
            this.btn_OK.TextID = 0;
            this.btn_OK.TooltipText = "";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(662, 6);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 23);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // gb_Top
            // 
            this.gb_Top.AutoSize = true;
            this.gb_Top.Controls.Add(this.tableLayoutPanel);
            this.gb_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_Top.Location = new System.Drawing.Point(0, 4);
            this.gb_Top.Name = "gb_Top";
            this.gb_Top.Padding = new System.Windows.Forms.Padding(4);
            this.gb_Top.Size = new System.Drawing.Size(784, 21);
            this.gb_Top.TabIndex = 2;
            this.gb_Top.TabStop = false;
            this.gb_Top.Text = "Mandatory Fields:";
            this.gb_Top.TextID = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.27823F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.72177F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(4, 17);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(776, 0);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // gb_Grid
            // 
            this.gb_Grid.Controls.Add(this.gridFields);
            this.gb_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Grid.Location = new System.Drawing.Point(0, 25);
            this.gb_Grid.Name = "gb_Grid";
            this.gb_Grid.Padding = new System.Windows.Forms.Padding(4);
            this.gb_Grid.Size = new System.Drawing.Size(784, 501);
            this.gb_Grid.TabIndex = 3;
            this.gb_Grid.TabStop = false;
            this.gb_Grid.Text = "Custom Fields";
            this.gb_Grid.TextID = 0;
            // 
            // gridFields
            // 
            this.gridFields.ActivateFirstCellOnEnter = true;
            this.gridFields.AllowDelete = false;
            this.gridFields.AllowDrop = true;
            this.gridFields.AllowFiltering = true;
            this.gridFields.AllowMultiSelect = true;
            this.gridFields.BackColor = System.Drawing.Color.White;
            this.gridFields.BorderColor = System.Drawing.Color.Black;
            this.gridFields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridFields.CanAddNewRow = false;
            this.gridFields.CanSearch = false;
            this.gridFields.ColumnBackColor = System.Drawing.Color.LightGray;
            this.gridFields.ConfigActive = true;
            this.gridFields.ConfirmDelete = true;
            this.gridFields.CopyCellVisibleWhenCreateNewRow = false;
            this.gridFields.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.gridFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFields.DoNotShowCaptionCreateNewRow = false;
            this.gridFields.FirstVisibleRowNumber = 0;
            this.gridFields.LineColor = System.Drawing.Color.LightGray;
            this.gridFields.Location = new System.Drawing.Point(4, 17);
            this.gridFields.Name = "gridFields";
            this.gridFields.ReadOnly = false;
            this.gridFields.RowsCount = 0;
            this.gridFields.RowsCountToSendRequest = 5;
            this.gridFields.ShowExportExcel = true;
            this.gridFields.Size = new System.Drawing.Size(776, 480);
            this.gridFields.Sortable = true;
            this.gridFields.TabIndex = 9;
            this.gridFields.UnFocusedSelectedColor = System.Drawing.Color.Gray;
            this.gridFields.VirtualSorting = false;
            // 
            // FormBaseListCustomSettings
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.gb_Grid);
            this.Controls.Add(this.gb_Top);
            this.Controls.Add(this.panelBottom);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormBaseListCustomSettings";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.Text = "FormBaseListCustomSettings";
            this.panelBottom.ResumeLayout(false);
            this.gb_Top.ResumeLayout(false);
            this.gb_Top.PerformLayout();
            this.gb_Grid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
