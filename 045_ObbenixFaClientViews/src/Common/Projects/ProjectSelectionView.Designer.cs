using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Common.Projects;

partial class ProjectSelectionView
{
    private System.ComponentModel.IContainer components = null;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSelectionView));
        grid = new DevExpress.XtraGrid.GridControl();
        gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        colCode = new DevExpress.XtraGrid.Columns.GridColumn();
        colName = new DevExpress.XtraGrid.Columns.GridColumn();
        colComment = new DevExpress.XtraGrid.Columns.GridColumn();
        colStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
        colEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
        colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        lblSubTitle = new DevExpress.XtraEditors.LabelControl();
        lblSelectItems = new DevExpress.XtraEditors.LabelControl();
        searchControl = new DevExpress.XtraEditors.SearchControl();
        btn_OK = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton();
        sidePanel = new DevExpress.XtraEditors.SidePanel();
        lbSelectedItems = new DevExpress.XtraEditors.ListBoxControl();
        lblSelectedItems = new DevExpress.XtraEditors.LabelControl();
        horizontalLine = new DevExpress.XtraEditors.LabelControl();
        panelControlButtons = new DevExpress.XtraEditors.PanelControl();
        panelControlMain = new DevExpress.XtraEditors.PanelControl();
        panelTop = new DevExpress.XtraEditors.PanelControl();
        btn_Close = new ObbenixCloseButton();
        labelTitle = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)searchControl.Properties).BeginInit();
        sidePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lbSelectedItems).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
        panelControlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelControlMain).BeginInit();
        panelControlMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
        panelTop.SuspendLayout();
        SuspendLayout();
        // 
        // grid
        // 
        resources.ApplyResources(grid, "grid");
        grid.MainView = gridView;
        grid.Name = "grid";
        grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colCode, colName, colComment, colStartDate, colEndDate, colIsActive });
        gridView.GridControl = grid;
        gridView.Name = "gridView";
        gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        gridView.OptionsBehavior.Editable = false;
        gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
        gridView.OptionsSelection.CheckBoxSelectorField = "Selected";
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
        gridView.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
        gridView.OptionsSelection.MultiSelect = true;
        gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowIndicator = false;
        // 
        // colCode
        // 
        resources.ApplyResources(colCode, "colCode");
        colCode.FieldName = "Code";
        colCode.Name = "colCode";
        colCode.OptionsColumn.AllowEdit = false;
        // 
        // colName
        // 
        resources.ApplyResources(colName, "colName");
        colName.FieldName = "Name";
        colName.Name = "colName";
        // 
        // colComment
        // 
        resources.ApplyResources(colComment, "colComment");
        colComment.FieldName = "Comment";
        colComment.Name = "colComment";
        // 
        // colStartDate
        // 
        resources.ApplyResources(colStartDate, "colStartDate");
        colStartDate.DisplayFormat.FormatString = "d";
        colStartDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colStartDate.FieldName = "StartDate";
        colStartDate.Name = "colStartDate";
        // 
        // colEndDate
        // 
        resources.ApplyResources(colEndDate, "colEndDate");
        colEndDate.DisplayFormat.FormatString = "d";
        colEndDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colEndDate.FieldName = "EndDate";
        colEndDate.Name = "colEndDate";
        // 
        // colIsActive
        // 
        resources.ApplyResources(colIsActive, "colIsActive");
        colIsActive.FieldName = "IsActive";
        colIsActive.Name = "colIsActive";
        colIsActive.OptionsColumn.AllowEdit = false;
        colIsActive.Visible = false;
        // 
        // repositoryItemTextEdit1
        // 
        resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
        repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        // 
        // lblSubTitle
        // 
        lblSubTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSubTitle.Appearance.Font");
        lblSubTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(lblSubTitle, "lblSubTitle");
        lblSubTitle.Name = "lblSubTitle";
        // 
        // lblSelectItems
        // 
        lblSelectItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSelectItems.Appearance.Font");
        lblSelectItems.Appearance.Options.UseFont = true;
        resources.ApplyResources(lblSelectItems, "lblSelectItems");
        lblSelectItems.Name = "lblSelectItems";
        // 
        // searchControl
        // 
        resources.ApplyResources(searchControl, "searchControl");
        searchControl.Client = grid;
        searchControl.Name = "searchControl";
        searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
        searchControl.Properties.Client = grid;
        // 
        // btn_OK
        // 
        btn_OK.Appearance.BackColor = Obbenix.Fa.Client.Views.Common.Style.AppColors.BrandBackground.Color;
        btn_OK.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(btn_OK, "btn_OK");
        btn_OK.Name = "btn_OK";
        // 
        // sidePanel
        // 
        sidePanel.Controls.Add(lbSelectedItems);
        sidePanel.Controls.Add(lblSelectedItems);
        resources.ApplyResources(sidePanel, "sidePanel");
        sidePanel.Name = "sidePanel";
        // 
        // lbSelectedItems
        // 
        resources.ApplyResources(lbSelectedItems, "lbSelectedItems");
        lbSelectedItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbSelectedItems.Appearance.Font");
        lbSelectedItems.Appearance.Options.UseFont = true;
        lbSelectedItems.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        lbSelectedItems.DisplayMember = "DisplayName";
        lbSelectedItems.ItemAutoHeight = true;
        lbSelectedItems.ItemHeight = 16;
        lbSelectedItems.Name = "lbSelectedItems";
        lbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.None;
        lbSelectedItems.ShowFocusRect = false;
        // 
        // lblSelectedItems
        // 
        lblSelectedItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSelectedItems.Appearance.Font");
        lblSelectedItems.Appearance.Options.UseFont = true;
        lblSelectedItems.Appearance.Options.UseTextOptions = true;
        lblSelectedItems.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblSelectedItems.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblSelectedItems.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        resources.ApplyResources(lblSelectedItems, "lblSelectedItems");
        lblSelectedItems.Name = "lblSelectedItems";
        // 
        // horizontalLine
        // 
        resources.ApplyResources(horizontalLine, "horizontalLine");
        horizontalLine.LineVisible = true;
        horizontalLine.Name = "horizontalLine";
        // 
        // panelControlButtons
        // 
        panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelControlButtons.Controls.Add(btn_OK);
        panelControlButtons.Controls.Add(horizontalLine);
        resources.ApplyResources(panelControlButtons, "panelControlButtons");
        panelControlButtons.Name = "panelControlButtons";
        // 
        // panelControlMain
        // 
        panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelControlMain.Controls.Add(lblSelectItems);
        panelControlMain.Controls.Add(grid);
        panelControlMain.Controls.Add(searchControl);
        resources.ApplyResources(panelControlMain, "panelControlMain");
        panelControlMain.Name = "panelControlMain";
        // 
        // panelTop
        // 
        panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelTop.Controls.Add(btn_Close);
        panelTop.Controls.Add(labelTitle);
        panelTop.Controls.Add(lblSubTitle);
        resources.ApplyResources(panelTop, "panelTop");
        panelTop.Name = "panelTop";
        // 
        // btn_Close
        // 
        resources.ApplyResources(btn_Close, "btn_Close");
        btn_Close.Name = "btn_Close";
        btn_Close.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        // 
        // labelTitle
        // 
        labelTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelTitle.Appearance.Font");
        labelTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(labelTitle, "labelTitle");
        labelTitle.Name = "labelTitle";
        // 
        // ProjectSelectionView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(panelControlMain);
        Controls.Add(sidePanel);
        Controls.Add(panelControlButtons);
        Controls.Add(panelTop);
        Name = "ProjectSelectionView";
        ((System.ComponentModel.ISupportInitialize)grid).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)searchControl.Properties).EndInit();
        sidePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lbSelectedItems).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelControlButtons).EndInit();
        panelControlButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelControlMain).EndInit();
        panelControlMain.ResumeLayout(false);
        panelControlMain.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
        panelTop.ResumeLayout(false);
        panelTop.PerformLayout();
        ResumeLayout(false);
    }

    private DevExpress.XtraGrid.GridControl grid;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn colCode;
    private DevExpress.XtraEditors.SearchControl searchControl;
    private DevExpress.XtraEditors.LabelControl lblSelectItems;
    private DevExpress.XtraEditors.LabelControl lblSubTitle;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixSimpleButton btn_OK;
    private DevExpress.XtraEditors.SidePanel sidePanel;
    private DevExpress.XtraEditors.LabelControl lblSelectedItems;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    private DevExpress.XtraEditors.ListBoxControl lbSelectedItems;
    private DevExpress.XtraEditors.LabelControl horizontalLine;
    private DevExpress.XtraEditors.PanelControl panelControlButtons;
    private DevExpress.XtraEditors.PanelControl panelControlMain;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.SimpleButton btn_Close;
    private DevExpress.XtraEditors.LabelControl labelTitle;
    private DevExpress.XtraGrid.Columns.GridColumn colComment;
    private DevExpress.XtraGrid.Columns.GridColumn colStartDate;
    private DevExpress.XtraGrid.Columns.GridColumn colEndDate;
    private DevExpress.XtraGrid.Columns.GridColumn colIsInactive;
    private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
}
