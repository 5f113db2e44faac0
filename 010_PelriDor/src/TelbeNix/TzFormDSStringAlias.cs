/*
 * Dialog that lists the public aliases of a TzDSStringBuilder in a sortable, filterable grid and
 * returns the chosen one through SelectedAlias. Each row keeps its alias object in Tag. OK is
 * enabled only while the selected row has a Tag, and a double click presses OK when it is enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;


namespace TelbeNix
{
    public class TzFormDSStringAlias : TzForm
    {       
        /// <summary>
        /// Null when no row is selected or the row's Tag is not a TzDSStringAlias.
        /// </summary>
        public TzDSStringAlias SelectedAlias
        {
            get 
            { 
                if (grid.SelectedRow == null) return null;
                return grid.SelectedRow.Tag as TzDSStringAlias; 
            }
        }

        private TzDSStringBuilder builder;

        public TzFormDSStringAlias(TzReportType reportType) : this(TzReportUtils.GetReportStringBuilder(reportType))
        {
            
        }

        /// <summary>
        /// InitForm is called here, after builder is stored, because it reads builder to fill the
        /// grid.
        /// </summary>
        public TzFormDSStringAlias(TzDSStringBuilder builder):base(false, true)
        {
            this.builder = builder;
            InitForm();            
        }
     
        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();

            // Rows are collected and added with one AddRange between BeginUpdate and EndUpdate;
            // the finally block runs EndUpdate even if building a row throws.
            List<TzRow> rows = new List<TzRow>();
            grid.AllowFiltering = true;
            grid.BeginUpdate();
            try
            {
                TzColumn col = new TzColumn() { Name = "Aliases", CaptionID = 95514, Width = 100,  AllowEdit = false };
                grid.Columns.Add(col);
                
                col = new TzColumn() { Name = "Description", CaptionID = 95517, Width = 200,  AllowEdit = false };
                grid.Columns.Add(col);

                foreach (TzDSStringAlias a in builder.GetPublicAliases())
                {
                    TzRow row = grid.NewRow();
                    String aliasText = "";
                    int index = 0;
                    // A localized name wins; otherwise the aliases are joined with a comma and a
                    // space, e.g. a, b and c give "a, b, c".
                    if (a.LocName != String.Empty)
                    {
                        aliasText = a.LocName;
                    }
                    else
                    {
                        foreach (String alias in a.Aliases)
                        {
                            if (index != 0)
                            {
                                aliasText += " ";
                            }
                            aliasText += alias;
                            if (a.Aliases.Length != index + 1)
                            {
                                aliasText += ",";
                            }
                            index++;
                        }
                    }
                    row["Aliases"].Value = aliasText;
                    row["Description"].Value = a.Description;
                    rows.Add(row);
                    // Tag links the row to its alias for SelectedAlias and for the OK check.
                    row.Tag = a;
                }

                grid.Rows.AddRange(rows);
                // Rows are ordered by the displayed alias text, not by the builder's order.
                grid.Sort("Aliases");

                grid.SelectedIndexChanged += (row) =>
                {
                    btn_OK.Enabled = grid.SelectedRow != null && grid.SelectedRow.Tag != null;
                };

                grid.MouseDoubleClick += (s,e) =>
                {
                    if (btn_OK.Enabled)
                        btn_OK.PerformClick();
                };
            
            }
            finally
            {
                grid.EndUpdate();
            }        
        }

        protected override void Localization()
        {
            base.Localization();
            TextID = 96814;

            btn_OK.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
        }

        private TzPanel pnl_Bottom;
        private TzButton btn_Cancel;
        private TzButton btn_OK;
        private TzGrid grid;
        private void InitializeComponent()
        {
            this.pnl_Bottom = new PelriDor.TzPanel();
            this.btn_Cancel = new PelriDor.TzButton();
            this.btn_OK = new PelriDor.TzButton();
            this.grid = new PelriDor.TzGrid();
            this.pnl_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.Controls.Add(this.btn_Cancel);
            this.pnl_Bottom.Controls.Add(this.btn_OK);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(4, 283);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(409, 37);
            this.pnl_Bottom.TabIndex = 0;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(294, 6);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(192, 6);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(100, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            // 
            // grid
            // 
            this.grid.ActivateFirstCellOnEnter = true;
            this.grid.AllowDelete = false;
            this.grid.AllowDrop = true;
            this.grid.AllowFiltering = false;
            this.grid.AllowMultiSelect = false;
            this.grid.BackColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grid.CanAddNewRow = false;
            this.grid.CanSearch = false;
            this.grid.ColumnBackColor = System.Drawing.Color.LightGray;
            this.grid.ConfigActive = true;
            this.grid.ConfirmDelete = true;
            this.grid.CopyCellVisibleWhenCreateNewRow = false;
            this.grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.DoNotShowCaptionCreateNewRow = false;
            this.grid.FirstVisibleRowNumber = 0;
            this.grid.LineColor = System.Drawing.Color.LightGray;
            this.grid.Location = new System.Drawing.Point(4, 4);
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.RowsCount = 0;
            this.grid.RowsCountToSendRequest = 5;
            this.grid.ShowExportExcel = true;
            this.grid.Size = new System.Drawing.Size(409, 279);
            this.grid.Sortable = true;
            this.grid.TabIndex = 1;
            this.grid.UnFocusedSelectedColor = System.Drawing.Color.Gray;
            this.grid.VirtualSorting = false;
            // 
            // TzFormButtonEdit
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(417, 324);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnl_Bottom);
            this.Name = "TzFormButtonEdit";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnl_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
