namespace Obbenix.Fa.Client.Views.Cockpit.Settings
{
    partial class AssignTenantsToCockpitView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignTenantsToCockpitView)); 
            gridTenants = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colTenantName = new DevExpress.XtraGrid.Columns.GridColumn();
            colTenantPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colTenantCity = new DevExpress.XtraGrid.Columns.GridColumn();
            lbl_SettingTitle = new DevExpress.XtraEditors.LabelControl(); 
            ce_ForAllTenants = new DevExpress.XtraEditors.CheckEdit();
            lbl_SettingSubTitle = new DevExpress.XtraEditors.LabelControl();
            lbl_SearchTenants = new DevExpress.XtraEditors.LabelControl();
            searchTenantsConrol = new DevExpress.XtraEditors.SearchControl();
            btn_Ok = new Common.Controls.ObbenixSimpleButton();
            lbSelectedTenants = new DevExpress.XtraEditors.ListBoxControl();
            lbl_SelectedTenants = new DevExpress.XtraEditors.LabelControl();
            horizontalLine = new DevExpress.XtraEditors.LabelControl();
            panelBottom = new DevExpress.XtraEditors.PanelControl();
            panelTop = new DevExpress.XtraEditors.PanelControl();
            btn_Close = new DevExpress.XtraEditors.SimpleButton();
            verticalLine = new DevExpress.XtraEditors.LabelControl();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)gridTenants).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce_ForAllTenants.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)searchTenantsConrol.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lbSelectedTenants).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelBottom).BeginInit();
            panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
            panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            SuspendLayout();
            // 
            // gridTenants
            // 
            gridTenants.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            gridTenants.Location = new System.Drawing.Point(24, 154);
            gridTenants.MainView = gridView;
            gridTenants.MinimumSize = new System.Drawing.Size(585, 95);
            gridTenants.Name = "gridTenants";
            gridTenants.Size = new System.Drawing.Size(585, 448);
            gridTenants.TabIndex = 0;
            gridTenants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Appearance.HotTrackedRow.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            gridView.Appearance.HotTrackedRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.White;
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colTenantName, colTenantPostalCode, colTenantCity });
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            gridView.GridControl = gridTenants;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            gridView.OptionsSelection.CheckBoxSelectorField = "Assigned";
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            gridView.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            // 
            // colTenantName
            // 
            colTenantName.FieldName = "Name";
            colTenantName.Name = "colTenantName";
            colTenantName.OptionsColumn.AllowEdit = false;
            colTenantName.Visible = true;
            colTenantName.VisibleIndex = 1;
            colTenantName.Width = 200;
            // 
            // colTenantPostalCode
            // 
            resources.ApplyResources(colTenantPostalCode, "colTenantPostalCode");
            colTenantPostalCode.FieldName = "PostalCode";
            colTenantPostalCode.Name = "colTenantPostalCode";
            colTenantPostalCode.Visible = true;
            colTenantPostalCode.VisibleIndex = 2;
            // 
            // colTenantCity
            // 
            resources.ApplyResources(colTenantCity, "colTenantCity");
            colTenantCity.FieldName = "City";
            colTenantCity.Name = "colTenantCity";
            colTenantCity.Visible = true;
            colTenantCity.VisibleIndex = 3;
            // 
            // lbl_SettingTitle
            // 
            resources.ApplyResources(lbl_SettingTitle, "lbl_SettingTitle");
            lbl_SettingTitle.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lbl_SettingTitle.Appearance.Options.UseFont = true;
            lbl_SettingTitle.Appearance.Options.UseForeColor = true;
            lbl_SettingTitle.Location = new System.Drawing.Point(0, 0);
            lbl_SettingTitle.Margin = new System.Windows.Forms.Padding(0);
            lbl_SettingTitle.Name = "lbl_SettingTitle";
            lbl_SettingTitle.Size = new System.Drawing.Size(159, 32);
            lbl_SettingTitle.TabIndex = 0;
            // 
            // ce_ForAllTenants
            // 
            ce_ForAllTenants.Anchor = AnchorStyles.Bottom;
            ce_ForAllTenants.Location = new System.Drawing.Point(24, 618);
            ce_ForAllTenants.Name = "ce_ForAllTenants";
            ce_ForAllTenants.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ce_ForAllTenants.Properties.Appearance.Options.UseFont = true;
            ce_ForAllTenants.Properties.Caption = "Assign reports to all future tenants";
            ce_ForAllTenants.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            ce_ForAllTenants.Size = new System.Drawing.Size(333, 23);
            ce_ForAllTenants.TabIndex = 31;
            // 
            // lbl_SettingSubTitle
            // 
            resources.ApplyResources(lbl_SettingSubTitle, "lbl_SettingSubTitle");
            lbl_SettingSubTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lbl_SettingSubTitle.Appearance.Options.UseFont = true;
            lbl_SettingSubTitle.Location = new System.Drawing.Point(0, 32);
            lbl_SettingSubTitle.Margin = new System.Windows.Forms.Padding(0);
            lbl_SettingSubTitle.MinimumSize = new System.Drawing.Size(0, 16);
            lbl_SettingSubTitle.Name = "lbl_SettingSubTitle";
            lbl_SettingSubTitle.Size = new System.Drawing.Size(105, 16);
            lbl_SettingSubTitle.TabIndex = 25;
            // 
            // lbl_SearchTenants
            // 
            lbl_SearchTenants.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_SearchTenants.Appearance.Options.UseFont = true;
            lbl_SearchTenants.Location = new System.Drawing.Point(24, 89);
            lbl_SearchTenants.Margin = new System.Windows.Forms.Padding(0);
            lbl_SearchTenants.Name = "lbl_SearchTenants";
            lbl_SearchTenants.Size = new System.Drawing.Size(40, 19);
            lbl_SearchTenants.TabIndex = 30;
            lbl_SearchTenants.Text = "Search";
            // 
            // searchTenantsConrol
            // 
            searchTenantsConrol.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            searchTenantsConrol.Client = gridTenants;
            searchTenantsConrol.Location = new System.Drawing.Point(24, 112);
            searchTenantsConrol.Name = "searchTenantsConrol";
            searchTenantsConrol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
            searchTenantsConrol.Properties.Client = gridTenants;
            searchTenantsConrol.Size = new System.Drawing.Size(585, 20);
            searchTenantsConrol.TabIndex = 10;
            // 
            // btn_Ok
            // 
            btn_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_Ok.Appearance.BackColor = Common.Style.AppColors.BrandBackground.Color;
            btn_Ok.Appearance.Options.UseBackColor = true;
            btn_Ok.Location = new System.Drawing.Point(0, 0);
            btn_Ok.Margin = new System.Windows.Forms.Padding(0);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new System.Drawing.Size(100, 32);
            btn_Ok.TabIndex = 11;
            btn_Ok.Text = "OK";
            // 
            // lbSelectedTenants
            // 
            lbSelectedTenants.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            lbSelectedTenants.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lbSelectedTenants.Appearance.Options.UseFont = true;
            lbSelectedTenants.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            lbSelectedTenants.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lbSelectedTenants.DisplayMember = "Name";
            lbSelectedTenants.ItemAutoHeight = true;
            lbSelectedTenants.ItemHeight = 16;
            lbSelectedTenants.Location = new System.Drawing.Point(634, 146);
            lbSelectedTenants.Margin = new System.Windows.Forms.Padding(0);
            lbSelectedTenants.Name = "lbSelectedTenants";
            lbSelectedTenants.Padding = new System.Windows.Forms.Padding(24, 4, 24, 4);
            lbSelectedTenants.SelectionMode = System.Windows.Forms.SelectionMode.None;
            lbSelectedTenants.ShowFocusRect = false;
            lbSelectedTenants.Size = new System.Drawing.Size(284, 486);
            lbSelectedTenants.TabIndex = 11;
            // 
            // lbl_SelectedTenants
            // 
            resources.ApplyResources(lbl_SelectedTenants, "lbl_SelectedTenants");
            lbl_SelectedTenants.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold);
            lbl_SelectedTenants.Appearance.Options.UseFont = true;
            lbl_SelectedTenants.Appearance.Options.UseForeColor = true;
            lbl_SelectedTenants.Location = new System.Drawing.Point(648, 108);
            lbl_SelectedTenants.Margin = new System.Windows.Forms.Padding(0);
            lbl_SelectedTenants.Name = "lbl_SelectedTenants";
            lbl_SelectedTenants.Size = new System.Drawing.Size(151, 28);
            lbl_SelectedTenants.TabIndex = 0;
            // 
            // horizontalLine
            // 
            horizontalLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            horizontalLine.LineVisible = true;
            horizontalLine.Location = new System.Drawing.Point(24, 642);
            horizontalLine.Name = "horizontalLine";
            horizontalLine.Size = new System.Drawing.Size(894, 12);
            horizontalLine.TabIndex = 18;
            // 
            // panelBottom
            // 
            panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelBottom.Controls.Add(btn_Ok);
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Location = new System.Drawing.Point(24, 656);
            panelBottom.Margin = new System.Windows.Forms.Padding(0);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new System.Drawing.Size(894, 32);
            panelBottom.TabIndex = 24;
            // 
            // panelTop
            // 
            panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelTop.Controls.Add(btn_Close);
            panelTop.Controls.Add(lbl_SettingTitle);
            panelTop.Controls.Add(lbl_SettingSubTitle);
            panelTop.Location = new System.Drawing.Point(24, 24);
            panelTop.Margin = new System.Windows.Forms.Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(894, 65);
            panelTop.TabIndex = 30;
            // 
            // btn_Close
            // 
            btn_Close.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            btn_Close.Appearance.BorderColor = System.Drawing.Color.Transparent;
            btn_Close.Appearance.Options.UseBorderColor = true;
            btn_Close.Appearance.Options.UseTextOptions = true;
            btn_Close.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            btn_Close.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            btn_Close.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btn_Close.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btn_Close.ImageOptions.SvgImage");
            btn_Close.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            btn_Close.Location = new System.Drawing.Point(862, 0);
            btn_Close.Margin = new System.Windows.Forms.Padding(0);
            btn_Close.Name = "btn_Close";
            btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btn_Close.Size = new System.Drawing.Size(32, 32);
            btn_Close.TabIndex = 24;
            // 
            // verticalLine
            // 
            verticalLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            verticalLine.Appearance.BackColor = System.Drawing.Color.FromArgb(190, 190, 190);
            verticalLine.Appearance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            verticalLine.Appearance.Options.UseBackColor = true;
            verticalLine.Appearance.Options.UseForeColor = true;
            verticalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            verticalLine.LineVisible = true;
            verticalLine.Location = new System.Drawing.Point(633, 92);
            verticalLine.Name = "verticalLine";
            verticalLine.Size = new System.Drawing.Size(1, 550);
            verticalLine.TabIndex = 29;
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // AssignTenantsToCockpitView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(verticalLine);
            Controls.Add(lbSelectedTenants);
            Controls.Add(lbl_SearchTenants);
            Controls.Add(searchTenantsConrol);
            Controls.Add(ce_ForAllTenants);
            Controls.Add(gridTenants);
            Controls.Add(horizontalLine);
            Controls.Add(lbl_SelectedTenants);
            Controls.Add(panelTop);
            Controls.Add(panelBottom);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(942, 480);
            Name = "AssignTenantsToCockpitView";
            Padding = new System.Windows.Forms.Padding(24);
            Size = new System.Drawing.Size(942, 712);
            ((System.ComponentModel.ISupportInitialize)gridTenants).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce_ForAllTenants.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)searchTenantsConrol.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lbSelectedTenants).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelBottom).EndInit();
            panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private DevExpress.XtraGrid.GridControl gridTenants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colTenantName;
        private DevExpress.XtraEditors.CheckEdit ce_ForAllTenants;
        private DevExpress.XtraEditors.SearchControl searchTenantsConrol;
        private DevExpress.XtraEditors.LabelControl lbl_SearchTenants;
        private DevExpress.XtraEditors.LabelControl lbl_SettingSubTitle;
        private Common.Controls.ObbenixSimpleButton btn_Ok;
        private DevExpress.XtraEditors.LabelControl lbl_SelectedTenants;
        private DevExpress.XtraGrid.Columns.GridColumn colTenantPostalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTenantCity;
        private DevExpress.XtraEditors.ListBoxControl lbSelectedTenants;
        private DevExpress.XtraEditors.LabelControl horizontalLine;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.SimpleButton btn_Close;
        private DevExpress.XtraEditors.LabelControl verticalLine;
        private DevExpress.XtraEditors.LabelControl lbl_SettingTitle;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    }
}
