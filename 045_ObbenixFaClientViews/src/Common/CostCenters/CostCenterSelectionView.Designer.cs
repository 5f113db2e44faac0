namespace Obbenix.Fa.Client.Views.Common.CostCenters
{
  using Obbenix.Fa.Client.Views.Common.Controls;
  using Obbenix.Fa.Client.Views.Common.Style;

  public partial class CostCenterSelectionView
  {
    private System.ComponentModel.IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterSelectionView));
      this.grid = new DevExpress.XtraGrid.GridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.lblSubTitle = new DevExpress.XtraEditors.LabelControl();
      this.lblSelectItems = new DevExpress.XtraEditors.LabelControl();
      this.searchControl = new DevExpress.XtraEditors.SearchControl();
      this.btn_OK = new ObbenixSimpleButton();
      this.sidePanel = new DevExpress.XtraEditors.SidePanel();
      this.lbSelectedItems = new DevExpress.XtraEditors.ListBoxControl();
      this.lblSelectedItems = new DevExpress.XtraEditors.LabelControl();
      this.horizontalLine = new DevExpress.XtraEditors.LabelControl();
      this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
      this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
      this.panelTop = new DevExpress.XtraEditors.PanelControl();
      this.btn_Close = new ObbenixCloseButton();
      this.labelTitle = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.repositoryItemTextEdit1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.searchControl.Properties).BeginInit();
      this.sidePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.lbSelectedItems).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.panelControlButtons).BeginInit();
      this.panelControlButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.panelControlMain).BeginInit();
      this.panelControlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.panelTop).BeginInit();
      this.panelTop.SuspendLayout();
      this.SuspendLayout();

      // grid
      resources.ApplyResources(this.grid, "grid");
      this.grid.MainView = this.gridView;
      this.grid.Name = "grid";
      this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });

      // gridView
      this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colCode, this.colName });
      this.gridView.GridControl = this.grid;
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView.OptionsBehavior.Editable = false;
      this.gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
      this.gridView.OptionsSelection.CheckBoxSelectorField = "Selected";
      this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
      this.gridView.OptionsSelection.MultiSelect = true;
      this.gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.OptionsView.ShowIndicator = false;

      // colCode
      resources.ApplyResources(this.colCode, "colCode");
      this.colCode.FieldName = "Code";
      this.colCode.Name = "colCode";
      this.colCode.OptionsColumn.AllowEdit = false;

      // colName
      resources.ApplyResources(this.colName, "colName");
      this.colName.FieldName = "Name";
      this.colName.Name = "colName";

      // repositoryItemTextEdit1
      resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
      this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";

      // lblSubTitle
      this.lblSubTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSubTitle.Appearance.Font");
      this.lblSubTitle.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.lblSubTitle, "lblSubTitle");
      this.lblSubTitle.Name = "lblSubTitle";

      // lblSelectItems
      this.lblSelectItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSelectItems.Appearance.Font");
      this.lblSelectItems.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.lblSelectItems, "lblSelectItems");
      this.lblSelectItems.Name = "lblSelectItems";

      // searchControl
      resources.ApplyResources(this.searchControl, "searchControl");
      this.searchControl.Client = this.grid;
      this.searchControl.Name = "searchControl";
      this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Repository.ClearButton(),
        new DevExpress.XtraEditors.Repository.SearchButton(),
      });
      this.searchControl.Properties.Client = this.grid;

      // btn_OK
      this.btn_OK.Appearance.BackColor = AppColors.BrandBackground.Color;
      this.btn_OK.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.btn_OK, "btn_OK");
      this.btn_OK.Name = "btn_OK";

      // sidePanel
      this.sidePanel.Controls.Add(this.lbSelectedItems);
      this.sidePanel.Controls.Add(this.lblSelectedItems);
      resources.ApplyResources(this.sidePanel, "sidePanel");
      this.sidePanel.Name = "sidePanel";

      // lbSelectedItems
      resources.ApplyResources(this.lbSelectedItems, "lbSelectedItems");
      this.lbSelectedItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbSelectedItems.Appearance.Font");
      this.lbSelectedItems.Appearance.Options.UseFont = true;
      this.lbSelectedItems.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.lbSelectedItems.DisplayMember = "DisplayName";
      this.lbSelectedItems.ItemAutoHeight = true;
      this.lbSelectedItems.ItemHeight = 16;
      this.lbSelectedItems.Name = "lbSelectedItems";
      this.lbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.None;
      this.lbSelectedItems.ShowFocusRect = false;

      // lblSelectedItems
      this.lblSelectedItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSelectedItems.Appearance.Font");
      this.lblSelectedItems.Appearance.Options.UseFont = true;
      this.lblSelectedItems.Appearance.Options.UseTextOptions = true;
      this.lblSelectedItems.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.lblSelectedItems.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lblSelectedItems.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.lblSelectedItems, "lblSelectedItems");
      this.lblSelectedItems.Name = "lblSelectedItems";

      // horizontalLine
      resources.ApplyResources(this.horizontalLine, "horizontalLine");
      this.horizontalLine.LineVisible = true;
      this.horizontalLine.Name = "horizontalLine";

      // panelControlButtons
      this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControlButtons.Controls.Add(this.btn_OK);
      this.panelControlButtons.Controls.Add(this.horizontalLine);
      resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
      this.panelControlButtons.Name = "panelControlButtons";

      // panelControlMain
      this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControlMain.Controls.Add(this.lblSelectItems);
      this.panelControlMain.Controls.Add(this.grid);
      this.panelControlMain.Controls.Add(this.searchControl);
      resources.ApplyResources(this.panelControlMain, "panelControlMain");
      this.panelControlMain.Name = "panelControlMain";

      // panelTop
      this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelTop.Controls.Add(this.btn_Close);
      this.panelTop.Controls.Add(this.labelTitle);
      this.panelTop.Controls.Add(this.lblSubTitle);
      resources.ApplyResources(this.panelTop, "panelTop");
      this.panelTop.Name = "panelTop";

      // btn_Close
      resources.ApplyResources(this.btn_Close, "btn_Close");
      this.btn_Close.Name = "btn_Close";
      this.btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;

      // labelTitle
      this.labelTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelTitle.Appearance.Font");
      this.labelTitle.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.labelTitle.Name = "labelTitle";

      // CostCenterSelectionView
      this.Appearance.BackColor = System.Drawing.Color.White;
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelControlMain);
      this.Controls.Add(this.sidePanel);
      this.Controls.Add(this.panelControlButtons);
      this.Controls.Add(this.panelTop);
      this.Name = "CostCenterSelectionView";
      ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.repositoryItemTextEdit1).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.searchControl.Properties).EndInit();
      this.sidePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.lbSelectedItems).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.panelControlButtons).EndInit();
      this.panelControlButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.panelControlMain).EndInit();
      this.panelControlMain.ResumeLayout(false);
      this.panelControlMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.panelTop).EndInit();
      this.panelTop.ResumeLayout(false);
      this.panelTop.PerformLayout();
      this.ResumeLayout(false);
    }

    private DevExpress.XtraGrid.GridControl grid = null!;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colCode = null!;
    private DevExpress.XtraEditors.SearchControl searchControl = null!;
    private DevExpress.XtraEditors.LabelControl lblSelectItems = null!;
    private DevExpress.XtraEditors.LabelControl lblSubTitle = null!;
    private ObbenixSimpleButton btn_OK = null!;
    private DevExpress.XtraEditors.SidePanel sidePanel = null!;
    private DevExpress.XtraEditors.LabelControl lblSelectedItems = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colName = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1 = null!;
    private DevExpress.XtraEditors.ListBoxControl lbSelectedItems = null!;
    private DevExpress.XtraEditors.LabelControl horizontalLine = null!;
    private DevExpress.XtraEditors.PanelControl panelControlButtons = null!;
    private DevExpress.XtraEditors.PanelControl panelControlMain = null!;
    private DevExpress.XtraEditors.PanelControl panelTop = null!;
    private ObbenixCloseButton btn_Close = null!;
    private DevExpress.XtraEditors.LabelControl labelTitle = null!;
  }
}
