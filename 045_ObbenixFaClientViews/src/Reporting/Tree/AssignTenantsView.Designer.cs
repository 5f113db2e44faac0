using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.Tree
{
	partial class AssignTenantsView
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.Columns.GridColumn _colAssigned;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}

			base.Dispose (disposing);
		}

		#region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignTenantsView));
	        this.gridTenants = new DevExpress.XtraGrid.GridControl();
	        this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
	        this.colTenantName = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.colTenantPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.colTenantCity = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.panelControlAssign = new DevExpress.XtraEditors.PanelControl();
	        this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
	        this.lblSubTitle = new DevExpress.XtraEditors.LabelControl();
	        this.lblSearchTenants = new DevExpress.XtraEditors.LabelControl();
	        this.searchTenantsConrol = new DevExpress.XtraEditors.SearchControl();
	        this.btnOK = new ObbenixSimpleButton();
	        this.sidePanel = new DevExpress.XtraEditors.SidePanel();
	        this.lbSelectedTenants = new DevExpress.XtraEditors.ListBoxControl();
	        this.lblSelectedTenants = new DevExpress.XtraEditors.LabelControl();
	        this.horizontalLine = new DevExpress.XtraEditors.LabelControl();
	        this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
	        this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
	        this.panelTop = new DevExpress.XtraEditors.PanelControl();
	        this.btn_Close = new ObbenixCloseButton();
	        this.labelTitle = new DevExpress.XtraEditors.LabelControl();
	        ((System.ComponentModel.ISupportInitialize)(this.gridTenants)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControlAssign)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.searchTenantsConrol.Properties)).BeginInit();
	        this.sidePanel.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.lbSelectedTenants)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
	        this.panelControlButtons.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
	        this.panelControlMain.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
	        this.panelTop.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // gridTenants
	        // 
	        resources.ApplyResources(this.gridTenants, "gridTenants");
	        this.gridTenants.MainView = this.gridView;
	        this.gridTenants.Name = "gridTenants";
	        this.gridTenants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
	        // 
	        // gridView
	        // 
	        this.gridView.Appearance.HotTrackedRow.BackColor = System.Drawing.Color.WhiteSmoke;
	        this.gridView.Appearance.HotTrackedRow.Options.UseBackColor = true;
	        this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.White;
	        this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
	        this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTenantName,
            this.colTenantPostalCode,
            this.colTenantCity});
	        this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
	        this.gridView.GridControl = this.gridTenants;
	        this.gridView.Name = "gridView";
	        this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
	        this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
	        this.gridView.OptionsBehavior.Editable = true;
	        this.gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
	        this.gridView.OptionsSelection.CheckBoxSelectorField = "Assigned";
	        this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
	        this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
	        this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
	        this.gridView.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
	        this.gridView.OptionsSelection.MultiSelect = true;
	        this.gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
	        this.gridView.OptionsView.ShowGroupPanel = false;
	        this.gridView.OptionsView.ShowIndicator = false;
	        // 
	        // colTenantName
	        // 
	        resources.ApplyResources(this.colTenantName, "colTenantName");
	        this.colTenantName.FieldName = "Name";
	        this.colTenantName.Name = "colTenantName";
	        this.colTenantName.OptionsColumn.AllowEdit = false;
	        // 
	        // colTenantPostalCode
	        // 
	        resources.ApplyResources(this.colTenantPostalCode, "colTenantPostalCode");
	        this.colTenantPostalCode.FieldName = "PostalCode";
	        this.colTenantPostalCode.Name = "colTenantPostalCode";
	        this.colTenantPostalCode.OptionsColumn.AllowEdit = false;
	        // 
	        // colTenantCity
	        // 
	        resources.ApplyResources(this.colTenantCity, "colTenantCity");
	        this.colTenantCity.FieldName = "City";
	        this.colTenantCity.Name = "colTenantCity";
	        this.colTenantCity.OptionsColumn.AllowEdit = false;
	        // 
	        // panelControlAssign
	        // 
	        this.panelControlAssign.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        resources.ApplyResources(this.panelControlAssign, "panelControlAssign");
	        this.panelControlAssign.Name = "panelControlAssign";
	        // 
	        // repositoryItemTextEdit1
	        // 
	        resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
	        this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
	        // 
	        // lblSubTitle
	        // 
	        this.lblSubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSubTitle.Appearance.Font")));
	        this.lblSubTitle.Appearance.Options.UseFont = true;
	        resources.ApplyResources(this.lblSubTitle, "lblSubTitle");
	        this.lblSubTitle.Name = "lblSubTitle";
	        // 
	        // lblSearchTenants
	        // 
	        this.lblSearchTenants.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSearchTenants.Appearance.Font")));
	        this.lblSearchTenants.Appearance.Options.UseFont = true;
	        resources.ApplyResources(this.lblSearchTenants, "lblSearchTenants");
	        this.lblSearchTenants.Name = "lblSearchTenants";
	        // 
	        // searchTenantsConrol
	        // 
	        resources.ApplyResources(this.searchTenantsConrol, "searchTenantsConrol");
	        this.searchTenantsConrol.Client = this.gridTenants;
	        this.searchTenantsConrol.Name = "searchTenantsConrol";
	        // 
	        // searchTenantsConrol.Properties
	        // 
	        this.searchTenantsConrol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
	        this.searchTenantsConrol.Properties.Client = this.gridTenants;
	        // 
	        // btnOK
	        // 
	        this.btnOK.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(108)))), ((int)(((byte)(189)))));
	        this.btnOK.Appearance.Options.UseBackColor = true;
	        resources.ApplyResources(this.btnOK, "btnOK");
	        this.btnOK.Name = "btnOK";
	        this.btnOK.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
	        // 
	        // sidePanel
	        // 
	        this.sidePanel.Controls.Add(this.lbSelectedTenants);
	        this.sidePanel.Controls.Add(this.lblSelectedTenants);
	        resources.ApplyResources(this.sidePanel, "sidePanel");
	        this.sidePanel.Name = "sidePanel";
	        // 
	        // lbSelectedTenants
	        // 
	        resources.ApplyResources(this.lbSelectedTenants, "lbSelectedTenants");
	        this.lbSelectedTenants.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbSelectedTenants.Appearance.Font")));
	        this.lbSelectedTenants.Appearance.Options.UseFont = true;
	        this.lbSelectedTenants.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.lbSelectedTenants.DisplayMember = "Name";
	        this.lbSelectedTenants.ItemAutoHeight = true;
	        this.lbSelectedTenants.ItemHeight = 16;
	        this.lbSelectedTenants.Name = "lbSelectedTenants";
	        this.lbSelectedTenants.SelectionMode = System.Windows.Forms.SelectionMode.None;
	        this.lbSelectedTenants.ShowFocusRect = false;
	        // 
	        // lblSelectedTenants
	        // 
	        this.lblSelectedTenants.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectedTenants.Appearance.Font")));
	        this.lblSelectedTenants.Appearance.Options.UseFont = true;
	        this.lblSelectedTenants.Appearance.Options.UseTextOptions = true;
	        this.lblSelectedTenants.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
	        this.lblSelectedTenants.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
	        this.lblSelectedTenants.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
	        resources.ApplyResources(this.lblSelectedTenants, "lblSelectedTenants");
	        this.lblSelectedTenants.Name = "lblSelectedTenants";
	        // 
	        // horizontalLine
	        // 
	        resources.ApplyResources(this.horizontalLine, "horizontalLine");
	        this.horizontalLine.LineVisible = true;
	        this.horizontalLine.Name = "horizontalLine";
	        // 
	        // panelControlButtons
	        // 
	        this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.panelControlButtons.Controls.Add(this.btnOK);
	        this.panelControlButtons.Controls.Add(this.horizontalLine);
	        resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
	        this.panelControlButtons.Name = "panelControlButtons";
	        // 
	        // panelControlMain
	        // 
	        this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.panelControlMain.Controls.Add(this.lblSearchTenants);
	        this.panelControlMain.Controls.Add(this.panelControlAssign);
	        this.panelControlMain.Controls.Add(this.gridTenants);
	        this.panelControlMain.Controls.Add(this.searchTenantsConrol);
	        resources.ApplyResources(this.panelControlMain, "panelControlMain");
	        this.panelControlMain.Name = "panelControlMain";
	        // 
	        // panelTop
	        // 
	        this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.panelTop.Controls.Add(this.btn_Close);
	        this.panelTop.Controls.Add(this.labelTitle);
	        this.panelTop.Controls.Add(this.lblSubTitle);
	        resources.ApplyResources(this.panelTop, "panelTop");
	        this.panelTop.Name = "panelTop";
	        // 
	        // btn_Close
	        // 
	        resources.ApplyResources(this.btn_Close, "btn_Close");
	        this.btn_Close.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
	        this.btn_Close.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
	        this.btn_Close.Appearance.Options.UseBackColor = true;
	        this.btn_Close.Appearance.Options.UseForeColor = true;
	        this.btn_Close.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Close.ImageOptions.SvgImage")));
	        this.btn_Close.Name = "btn_Close";
	        this.btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
	        // 
	        // labelTitle
	        // 
	        this.labelTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelTitle.Appearance.Font")));
	        this.labelTitle.Appearance.Options.UseFont = true;
	        resources.ApplyResources(this.labelTitle, "labelTitle");
	        this.labelTitle.Name = "labelTitle";
	        // 
	        // AssignTenantsView
	        // 
	        this.Appearance.BackColor = System.Drawing.Color.White;
	        this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("AssignTenantsView.Appearance.Font")));
	        this.Appearance.Options.UseBackColor = true;
	        this.Appearance.Options.UseFont = true;
	        resources.ApplyResources(this, "$this");
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.Controls.Add(this.panelControlMain);
	        this.Controls.Add(this.sidePanel);
	        this.Controls.Add(this.panelControlButtons);
	        this.Controls.Add(this.panelTop);
	        this.Name = "AssignTenantsView";
	        ((System.ComponentModel.ISupportInitialize)(this.gridTenants)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControlAssign)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.searchTenantsConrol.Properties)).EndInit();
	        this.sidePanel.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.lbSelectedTenants)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
	        this.panelControlButtons.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
	        this.panelControlMain.ResumeLayout(false);
	        this.panelControlMain.PerformLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
	        this.panelTop.ResumeLayout(false);
	        this.panelTop.PerformLayout();
	        this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridTenants;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn colTenantName;
		private DevExpress.XtraEditors.PanelControl panelControlAssign;
		private DevExpress.XtraEditors.SearchControl searchTenantsConrol;
		private DevExpress.XtraEditors.LabelControl lblSearchTenants;
		private DevExpress.XtraEditors.LabelControl lblSubTitle;
		private ObbenixSimpleButton btnOK;
		private DevExpress.XtraEditors.SidePanel sidePanel;
		private DevExpress.XtraEditors.LabelControl lblSelectedTenants;
		private DevExpress.XtraGrid.Columns.GridColumn colTenantPostalCode;
		private DevExpress.XtraGrid.Columns.GridColumn colTenantCity;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.ListBoxControl lbSelectedTenants;
		private DevExpress.XtraEditors.LabelControl horizontalLine;
		private DevExpress.XtraEditors.PanelControl panelControlButtons;
		private DevExpress.XtraEditors.PanelControl panelControlMain;
		private DevExpress.XtraEditors.PanelControl panelTop;
		private ObbenixCloseButton btn_Close;
		private DevExpress.XtraEditors.LabelControl labelTitle;
	}
}
