namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

partial class TableMultiAmountControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraBars.PopupMenu popupMenu;

    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    private DevExpress.XtraEditors.PanelControl panelFooter;
    private DevExpress.XtraEditors.DropDownButton btnAddColumn;
    private DevExpress.XtraEditors.SimpleButton removeAllButton;

    private DevExpress.XtraBars.BarButtonItem deleteMenuItem;
    private DevExpress.XtraBars.PopupMenu gridPopupMenu;
    private DevExpress.XtraBars.BarButtonItem mi_Up;
    private DevExpress.XtraBars.BarButtonItem mi_Down;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn columnType;
    private DevExpress.XtraGrid.Columns.GridColumn columnDate;
    private DevExpress.XtraGrid.Columns.GridColumn columnValue;
    private DevExpress.XtraGrid.Columns.GridColumn columnButton;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit editItemButtonEdit;
    private Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager barManager;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableMultiAmountControl));
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.XtraBars.BarAndDockingController barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController();
        gridControl = new DevExpress.XtraGrid.GridControl();
        gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        columnType = new DevExpress.XtraGrid.Columns.GridColumn();
        columnDate = new DevExpress.XtraGrid.Columns.GridColumn();
        columnValue = new DevExpress.XtraGrid.Columns.GridColumn();
        columnButton = new DevExpress.XtraGrid.Columns.GridColumn();
        editItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        panelFooter = new DevExpress.XtraEditors.PanelControl();
        removeAllButton = new DevExpress.XtraEditors.SimpleButton();
        btnAddColumn = new DevExpress.XtraEditors.DropDownButton();
        popupMenu = new DevExpress.XtraBars.PopupMenu(components);
        barManager = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixBarManager(components);
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        deleteMenuItem = new DevExpress.XtraBars.BarButtonItem();
        mi_Up = new DevExpress.XtraBars.BarButtonItem();
        mi_Down = new DevExpress.XtraBars.BarButtonItem();
        gridPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)editItemButtonEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelFooter).BeginInit();
        panelFooter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barAndDockingController1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridPopupMenu).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // gridControl
        // 
        gridControl.AllowDrop = true;
        resources.ApplyResources(gridControl, "gridControl");
        gridControl.MainView = gridView;
        gridControl.Name = "gridControl";
        gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { editItemButtonEdit });
        gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { columnType, columnDate, columnValue, columnButton });
        gridView.GridControl = gridControl;
        gridView.Name = "gridView";
        gridView.OptionsView.ShowDetailButtons = false;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowIndicator = false;
        // 
        // columnType
        // 
        resources.ApplyResources(columnType, "columnType");
        columnType.FieldName = "Type.LocName";
        columnType.MaxWidth = 150;
        columnType.Name = "columnType";
        columnType.OptionsColumn.AllowEdit = false;
        columnType.OptionsColumn.ReadOnly = true;
        // 
        // columnDate
        // 
        resources.ApplyResources(columnDate, "columnDate");
        columnDate.FieldName = "DatesDescription";
        columnDate.Name = "columnDate";
        columnDate.OptionsColumn.AllowEdit = false;
        columnDate.OptionsColumn.ReadOnly = true;
        // 
        // columnValue
        // 
        resources.ApplyResources(columnValue, "columnValue");
        columnValue.FieldName = "Description";
        columnValue.Name = "columnValue";
        columnValue.OptionsColumn.AllowEdit = false;
        columnValue.OptionsColumn.ReadOnly = true;
        // 
        // columnButton
        // 
        resources.ApplyResources(columnButton, "columnButton");
        columnButton.ColumnEdit = editItemButtonEdit;
        columnButton.MaxWidth = 100;
        columnButton.Name = "columnButton";
        columnButton.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
        columnButton.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
        // 
        // editItemButtonEdit
        // 
        resources.ApplyResources(editItemButtonEdit, "editItemButtonEdit");
        resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
        editorButtonImageOptions1.SvgImageSize = new System.Drawing.Size(16, 16);
        editItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("editItemButtonEdit.Buttons"), resources.GetString("editItemButtonEdit.Buttons1"), (int)resources.GetObject("editItemButtonEdit.Buttons2"), (bool)resources.GetObject("editItemButtonEdit.Buttons3"), (bool)resources.GetObject("editItemButtonEdit.Buttons4"), (bool)resources.GetObject("editItemButtonEdit.Buttons5"), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("editItemButtonEdit.Buttons6"), resources.GetObject("editItemButtonEdit.Buttons7"), (DevExpress.Utils.SuperToolTip)resources.GetObject("editItemButtonEdit.Buttons8"), (DevExpress.Utils.ToolTipAnchor)resources.GetObject("editItemButtonEdit.Buttons9")) });
        editItemButtonEdit.Name = "editItemButtonEdit";
        editItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        // 
        // panelFooter
        // 
        panelFooter.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
        panelFooter.Appearance.Options.UseBackColor = true;
        panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelFooter.Controls.Add(removeAllButton);
        panelFooter.Controls.Add(btnAddColumn);
        resources.ApplyResources(panelFooter, "panelFooter");
        panelFooter.Name = "panelFooter";
        // 
        // removeAllButton
        // 
        resources.ApplyResources(removeAllButton, "removeAllButton");
        removeAllButton.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
        removeAllButton.Appearance.Options.UseBackColor = true;
        removeAllButton.Appearance.Options.UseFont = true;
        removeAllButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        removeAllButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("removeAllButton.ImageOptions.SvgImage");
        removeAllButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        removeAllButton.Name = "removeAllButton";
        // 
        // btnAddColumn
        // 
        btnAddColumn.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 103, 192);
        btnAddColumn.Appearance.Font = (System.Drawing.Font)resources.GetObject("btnAddColumn.Appearance.Font");
        btnAddColumn.Appearance.Options.UseBackColor = true;
        btnAddColumn.Appearance.Options.UseFont = true;
        btnAddColumn.DropDownControl = popupMenu;
        resources.ApplyResources(btnAddColumn, "btnAddColumn");
        btnAddColumn.Name = "btnAddColumn";
        // 
        // popupMenu
        // 
        popupMenu.Manager = barManager;
        popupMenu.Name = "popupMenu";
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10F);
        barManager.Controller = barAndDockingController1;
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { deleteMenuItem, mi_Up, mi_Down });
        barManager.MaxItemId = 4;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        resources.ApplyResources(barDockControlTop, "barDockControlTop");
        barDockControlTop.Manager = barManager;
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
        barDockControlBottom.Manager = barManager;
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
        barDockControlLeft.Manager = barManager;
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        resources.ApplyResources(barDockControlRight, "barDockControlRight");
        barDockControlRight.Manager = barManager;
        // 
        // deleteMenuItem
        // 
        resources.ApplyResources(deleteMenuItem, "deleteMenuItem");
        deleteMenuItem.Id = 1;
        deleteMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("deleteMenuItem.ImageOptions.SvgImage");
        deleteMenuItem.Name = "deleteMenuItem";
        // 
        // mi_Up
        // 
        resources.ApplyResources(mi_Up, "mi_Up");
        mi_Up.Id = 2;
        mi_Up.Name = "mi_Up";
        // 
        // mi_Down
        // 
        resources.ApplyResources(mi_Down, "mi_Down");
        mi_Down.Id = 3;
        mi_Down.Name = "mi_Down";
        // 
        // gridPopupMenu
        // 
        gridPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(mi_Up), new DevExpress.XtraBars.LinkPersistInfo(mi_Down), new DevExpress.XtraBars.LinkPersistInfo(deleteMenuItem) });
        gridPopupMenu.Manager = barManager;
        gridPopupMenu.Name = "gridPopupMenu";
        // 
        // TableMultiAmountControl
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Font = (System.Drawing.Font)resources.GetObject("TableMultiAmountControl.Appearance.Font");
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Controls.Add(gridControl);
        Controls.Add(panelFooter);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "TableMultiAmountControl";
        resources.ApplyResources(this, "$this");
        Title = "Columns";
        Controls.SetChildIndex(barDockControlTop, 0);
        Controls.SetChildIndex(barDockControlBottom, 0);
        Controls.SetChildIndex(barDockControlRight, 0);
        Controls.SetChildIndex(barDockControlLeft, 0);
        Controls.SetChildIndex(panelFooter, 0);
        Controls.SetChildIndex(gridControl, 0);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)editItemButtonEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelFooter).EndInit();
        panelFooter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
        ((System.ComponentModel.ISupportInitialize)barAndDockingController1).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridPopupMenu).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
