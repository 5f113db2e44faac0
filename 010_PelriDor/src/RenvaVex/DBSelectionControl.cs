/*
 * Lets a user choose which databases an automation task covers, either every database or a
 * hand-picked set, and keeps a DatabaseJobSettings object in step with that choice. Setup fills a
 * grid with one row per DBItem and ticks the rows already selected. Ticking rows and switching the
 * radio buttons then write AllDatabases and the DataBases ID list back. An event locker stops each
 * handler from undoing the other's programmatic changes, and both handlers use the settings that
 * Setup stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelbeNix.Automation;
using PelriDor;
using IxtaVik;

namespace RenvaVex
{
    public class DBSelectionControl : UserControl, IAutomationActionSetup
    {
        DatabaseJobSettings _settings;
        /// <summary>
        /// Held locked while code sets the radio buttons, so rb_AllDatabases_CheckedChanged updates
        /// only the flag and does not reset every row and the ID list.
        /// </summary>
        TzEventLocker _eventLocker = new TzEventLocker();
        /// <summary>
        /// Edit control for the instance column; Setup adds each distinct instance name to its
        /// items.
        /// </summary>
        TzGridComboBox gcb_Instances;

        #region components designer...

        private System.ComponentModel.IContainer components = null;
        private TzGrid gridDatabases;
        private Panel panelGrid;
        private TzRadioButton rb_AllDatabases;
        private TzRadioButton rb_SelectDatabases;
        private TzPanel panel_top;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridDatabases = new PelriDor.TzGrid();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.rb_AllDatabases = new PelriDor.TzRadioButton();
            this.rb_SelectDatabases = new PelriDor.TzRadioButton();
            this.panel_top = new PelriDor.TzPanel();
            this.panelGrid.SuspendLayout();
            this.panel_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDatabases
            // 
            this.gridDatabases.ActivateFirstCellOnEnter = true;
            this.gridDatabases.AllowDelete = false;
            this.gridDatabases.AllowDrop = true;
            this.gridDatabases.AllowFiltering = false;
            this.gridDatabases.AllowMultiSelect = false;
            this.gridDatabases.BackColor = System.Drawing.Color.White;
            this.gridDatabases.CanAddNewRow = false;
            this.gridDatabases.CanSearch = true;
            this.gridDatabases.ColumnBackColor = System.Drawing.Color.LightGray;
            this.gridDatabases.ConfigActive = true;
            this.gridDatabases.ConfirmDelete = true;
            this.gridDatabases.CopyCellVisibleWhenCreateNewRow = false;
            this.gridDatabases.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.gridDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatabases.DoNotShowCaptionCreateNewRow = false;
            this.gridDatabases.FirstVisibleRowNumber = 0;
            this.gridDatabases.LineColor = System.Drawing.Color.LightGray;
            this.gridDatabases.Location = new System.Drawing.Point(0, 0);
            this.gridDatabases.Name = "gridDatabases";
            this.gridDatabases.ReadOnly = false;
            this.gridDatabases.RowsCount = 0;
            this.gridDatabases.RowsCountToSendRequest = 5;
            this.gridDatabases.ShowExportExcel = true;
            this.gridDatabases.Size = new System.Drawing.Size(252, 109);
            this.gridDatabases.Sortable = true;
            this.gridDatabases.TabIndex = 5;
            this.gridDatabases.UnFocusedSelectedColor = System.Drawing.Color.Gray;
            this.gridDatabases.VirtualSorting = false;
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.gridDatabases);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 50);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(252, 109);
            this.panelGrid.TabIndex = 6;
            // 
            // rb_AllDatabases
            // 
            this.rb_AllDatabases.AutoSize = true;
            this.rb_AllDatabases.Checked = true;
            this.rb_AllDatabases.Location = new System.Drawing.Point(3, 3);
            this.rb_AllDatabases.Name = "rb_AllDatabases";
            this.rb_AllDatabases.Size = new System.Drawing.Size(90, 17);
            this.rb_AllDatabases.TabIndex = 7;
            this.rb_AllDatabases.Text = "All Databases";
            this.rb_AllDatabases.TextID = 0;
            this.rb_AllDatabases.UseVisualStyleBackColor = true;
            this.rb_AllDatabases.CheckedChanged += new System.EventHandler(this.rb_AllDatabases_CheckedChanged);
            // 
            // rb_SelectDatabases
            // 
            this.rb_SelectDatabases.AutoSize = true;
            this.rb_SelectDatabases.Location = new System.Drawing.Point(3, 26);
            this.rb_SelectDatabases.Name = "rb_SelectDatabases";
            this.rb_SelectDatabases.Size = new System.Drawing.Size(109, 17);
            this.rb_SelectDatabases.TabIndex = 8;
            this.rb_SelectDatabases.Text = "Select Databases";
            this.rb_SelectDatabases.TextID = 0;
            this.rb_SelectDatabases.UseVisualStyleBackColor = true;
            // 
            // panel_top
            // 
            this.panel_top.Controls.Add(this.rb_AllDatabases);
            this.panel_top.Controls.Add(this.rb_SelectDatabases);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(252, 50);
            this.panel_top.TabIndex = 9;
            // 
            // DBSelectionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panel_top);
            this.MinimumSize = new System.Drawing.Size(252, 159);
            this.Name = "DBSelectionControl";
            this.Size = new System.Drawing.Size(252, 159);
            this.panelGrid.ResumeLayout(false);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public DBSelectionControl()
        {
            InitializeComponent();
            gridDatabases.AllowFiltering = true;

            #region grid columns...

            // The column keys checked, database, instance and isMaster are the names Setup and the
            // edit handler use to index row cells.
            TzColumn col = new TzColumn("checked", "");
            col.AllowResize = false;
            col.Width = 24;
            col.EditControl = new TzGridCheckBox();
            col.AllowFiltering = false;
            gridDatabases.Columns.Add(col);

            col = new TzColumn("database", "Database");
            col.Width = 200;
            col.AllowFiltering = true;
            col.CaptionID = 307075;
            gridDatabases.Columns.Add(col);



            gcb_Instances = new TzGridComboBox();
            col = new TzColumn("instance", "Instance");
            col.AllowFiltering = true;
            col.Width = 200;
            col.CaptionID = 307076;
            col.EditControl = gcb_Instances;
            gridDatabases.Columns.Add(col);

            TzGridCheckBox checkBox = new TzGridCheckBox();
            col = new TzColumn("isMaster", "Master");
            col.AllowFiltering = true;
            col.AllowEdit = false;
            col.Width = 140;
            col.EditControl = checkBox;
            gridDatabases.Columns.Add(col);
            #endregion

            gridDatabases.AfterRowEdited += new RowAfterEditedEventHandler(GridDatabases_AfterRowEdited);

            
            gridDatabases.RowSearch["checked"].Editable = false;
            rb_AllDatabases.TextID = 307078;
            rb_SelectDatabases.TextID = 307079;
        }

        protected virtual string CaptionString => "DB Task";

        #region IAutomationActionSetup members

        public Dictionary<string, Control> Setup(AutomationTask task, ISettings settings, IQueryManager manager, List<DBItem> allDbs, SetupHelper helper)
        {
            _settings = settings as DatabaseJobSettings;
            _eventLocker.Lock();
            if (_settings.AllDatabases)
                rb_AllDatabases.Checked = true;
            else
                rb_SelectDatabases.Checked = true;
            // Snapshot of the saved IDs, taken before the list may be cleared below and compared
            // case-insensitively, so a saved "Sales" matches a DBItem ID "SALES".
            var selectedDbs = _settings.DataBases.ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            // In all-databases mode the list is emptied, and the flag alone stands for the
            // selection.
            if (_settings.AllDatabases)
                _settings.DataBases.Clear();
            gridDatabases.Rows.Clear();
            gridDatabases.BeginUpdate();
            foreach (var db in allDbs)
            {
                var obbenixDb = ObbenixDB.FromID(db.ID, false);
                // Keeps the combo box items distinct: three databases on one instance add that
                // instance once.
                if (!gcb_Instances.Items.Contains(obbenixDb.Instance))
                    gcb_Instances.Items.Add(obbenixDb.Instance);
                var row = gridDatabases.NewRow();
                // In all-databases mode every row starts ticked, whatever the saved list holds.
                bool isSel = selectedDbs.Contains(db.ID) || _settings.AllDatabases;
                row["checked"].Value = isSel;
                row["database"].Value = obbenixDb.Database;
                row["database"].Editable = false;
                row["instance"].Value = obbenixDb.Instance;
                row["instance"].Editable = false;
                row["isMaster"].Value = db.IsMaster;
                row["isMaster"].Editable = false;
                // The DBItem travels with the row so the edit handler can read its ID back.
                row.Tag = db;
                gridDatabases.Rows.Add(row);
            }
            gridDatabases.EndUpdate();
            _eventLocker.Unlock();
            return new Dictionary<string, Control>() { { CaptionString, this } };
        }

        public string? CanSave(AutomationTask task)
        {
            return null;
        }

        #endregion

        private void rb_AllDatabases_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the lock check, so programmatic changes during Setup or an edit still
            // keep AllDatabases equal to the button's state.
            _settings.AllDatabases = rb_AllDatabases.Checked;
            if (_eventLocker.Locked)
                return;
            // A user switch ticks all rows or unticks all of them and then empties the list, so
            // switching to Select Databases starts with nothing chosen.
            gridDatabases.BeginUpdate();
            foreach (TzRow row in gridDatabases.Rows)
                row["checked"].Value = rb_AllDatabases.Checked;
            gridDatabases.EndUpdate();
            _settings.DataBases.Clear();
        }

        private void GridDatabases_AfterRowEdited(TzRow row, string columnName)
        {
            if (columnName == "checked")
            {
                // Rebuilds the whole ID list from the ticked rows instead of applying the single
                // edit; only rows tagged with a DBItem count.
                int checkedCount = 0;
                var dbs = new List<string>();
                foreach (TzRow r in gridDatabases.Rows)
                    if (r["checked"].BoolValue)
                        if (r.Tag is DBItem item)
                        {
                            dbs.Add(item.ID);
                            checkedCount++;
                        }
                _settings.DataBases.Clear();
                _eventLocker.Lock();
                // With 3 rows, ticking the third while in select mode switches to All Databases
                // and leaves the list empty. Unticking one while in all mode switches to Select
                // Databases, and the 2 ticked IDs are stored. The lock keeps these switches from
                // resetting the rows.
                if (checkedCount == gridDatabases.Rows.Count && !rb_AllDatabases.Checked)
                    rb_AllDatabases.Checked = true;
                else
                {
                    if (checkedCount != gridDatabases.Rows.Count && rb_AllDatabases.Checked)
                        rb_SelectDatabases.Checked = true;
                    _settings.DataBases.AddRange(dbs);
                }
                _eventLocker.Unlock();

            }
        }
    }


}
