namespace Obbenix.Fa.Client.Views.Vats;

#pragma warning disable CA1861 // Avoid constant arrays as arguments
partial class VatPostingListView
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(VatPostingListView));
        barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(components);
        barManager = new Common.Controls.ObbenixBarManager(components);
        mainBar = new DevExpress.XtraBars.Bar();
        btn_Back = new DevExpress.XtraBars.BarButtonItem();
        standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        panelMain = new System.Windows.Forms.Panel();
        panelGrid = new System.Windows.Forms.Panel();
        gridControl = new DevExpress.XtraGrid.GridControl();
        gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        gridColumnDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnModifyDate = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnDocNum = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnAccCode = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnText = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnInvoiceNum = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnPartyNum = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnVat = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnNetAmount = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnVatAmount = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnPostedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnCalculatedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnDifference = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnLink = new DevExpress.XtraGrid.Columns.GridColumn();
        repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        gridColumnMessage = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnHasHighlightedErrors = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumnHasHighlightedWarnings = new DevExpress.XtraGrid.Columns.GridColumn();
        vatMassMutationControl = new Components.VatMassMutationControl();
        panelHeader = new System.Windows.Forms.Panel();
        svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
        btnOpenTransaction = new DevExpress.XtraBars.BarButtonItem();
        btnMassMutation = new DevExpress.XtraBars.BarButtonItem();
        panelPills = new System.Windows.Forms.Panel();
        pillsControl = new Common.Controls.PillsControl();
        ((System.ComponentModel.ISupportInitialize)barAndDockingController1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
        panelMain.SuspendLayout();
        panelGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit).BeginInit();
        panelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).BeginInit();
        panelPills.SuspendLayout();
        SuspendLayout();
        // 
        // barAndDockingController1
        // 
        barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10.5F);
        barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barManager.AllowQuickCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { mainBar });
        barManager.Controller = barAndDockingController1;
        barManager.DockControls.Add(standaloneBarDockControl);
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btn_Back });
        barManager.MaxItemId = 5;
        barManager.ShowCloseButton = true;
        // 
        // mainBar
        // 
        mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        mainBar.BarName = "Main menu";
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btn_Back, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
        mainBar.OptionsBar.DrawBorder = false;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.OptionsBar.MinHeight = 32;
        mainBar.StandaloneBarDockControl = standaloneBarDockControl;
        resources.ApplyResources(mainBar, "mainBar");
        // 
        // btn_Back
        // 
        resources.ApplyResources(btn_Back, "btn_Back");
        btn_Back.Id = 1;
        btn_Back.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btn_Back.ImageOptions.SvgImage");
        btn_Back.Name = "btn_Back";
        // 
        // standaloneBarDockControl
        // 
        standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.AllSides;
        standaloneBarDockControl.CausesValidation = false;
        resources.ApplyResources(standaloneBarDockControl, "standaloneBarDockControl");
        standaloneBarDockControl.Manager = barManager;
        standaloneBarDockControl.Name = "standaloneBarDockControl";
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
        // panelMain
        // 
        panelMain.BackColor = System.Drawing.Color.White;
        panelMain.Controls.Add(panelGrid);
        panelMain.Controls.Add(vatMassMutationControl);
        resources.ApplyResources(panelMain, "panelMain");
        panelMain.Name = "panelMain";
        // 
        // panelGrid
        // 
        resources.ApplyResources(panelGrid, "panelGrid");
        panelGrid.Controls.Add(gridControl);
        panelGrid.Name = "panelGrid";
        // 
        // gridControl
        // 
        resources.ApplyResources(gridControl, "gridControl");
        gridControl.MainView = gridView;
        gridControl.Name = "gridControl";
        gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit });
        gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.OptionsScrollAnnotations.ShowFocusedRow = DevExpress.Utils.DefaultBoolean.False;
        gridView.Appearance.HeaderPanel.Font = (System.Drawing.Font)resources.GetObject("gridView.Appearance.HeaderPanel.Font");
        gridView.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
        gridView.Appearance.HeaderPanel.Options.UseFont = true;
        gridView.Appearance.HeaderPanel.Options.UseForeColor = true;
        gridView.Appearance.Row.Options.UseFont = true;
        gridView.Appearance.Row.Font = (System.Drawing.Font)resources.GetObject("gridView.Appearance.Row.Font");
        gridView.Appearance.HorzLine.BackColor = System.Drawing.Color.Black;
        gridView.Appearance.HorzLine.Options.UseBackColor = true;
        gridView.Appearance.RowSeparator.Options.UseBackColor = true;
        gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        gridView.CustomizationFormBounds = new System.Drawing.Rectangle(364, 296, 264, 334);
        gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
        gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
        gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
        gridView.OptionsCustomization.AllowColumnMoving = false;
        gridView.OptionsCustomization.AllowFilter = false;
        gridView.OptionsCustomization.AllowSort = false;
        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
        gridView.OptionsSelection.UseIndicatorForSelection = false;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        gridView.OptionsView.ShowIndicator = false;
        gridView.OptionsView.ShowDetailButtons = false;
        gridView.RowHeight = 45;
        gridView.ColumnPanelRowHeight = 33;
        gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumnDocDate, gridColumnModifyDate, gridColumnDocNum, gridColumnAccCode, gridColumnText, gridColumnInvoiceNum, gridColumnPartyNum, gridColumnVat, gridColumnTaxRate, gridColumnNetAmount, gridColumnVatAmount, gridColumnPostedAmount, gridColumnCalculatedAmount, gridColumnDifference, gridColumnLink, gridColumnMessage, gridColumnHasHighlightedErrors, gridColumnHasHighlightedWarnings });
        gridView.GridControl = gridControl;
        gridView.Name = "gridView";
        gridView.CustomDrawColumnHeader += gridView_CustomDrawColumnHeader;
        gridView.CustomDrawCell += gridView_CustomDrawCell;
        gridView.RowStyle += gridView_RowStyle;
        gridView.CustomColumnDisplayText += gridView_CustomColumnDisplayText;
        // 
        // gridColumnDocDate
        // 
        gridColumnDocDate.AppearanceCell.Options.UseTextOptions = true;
        gridColumnDocDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnDocDate.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnDocDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnDocDate, "gridColumnDocDate");
        gridColumnDocDate.FieldName = "Date";
        gridColumnDocDate.MinWidth = 80;
        gridColumnDocDate.Name = "gridColumnDocDate";
        gridColumnDocDate.OptionsColumn.AllowEdit = false;
        gridColumnDocDate.OptionsColumn.AllowFocus = false;
        gridColumnDocDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnDocDate.OptionsColumn.AllowMove = false;
        gridColumnDocDate.OptionsColumn.AllowShowHide = false;
        gridColumnDocDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnDocDate.OptionsColumn.ReadOnly = true;
        gridColumnDocDate.OptionsFilter.AllowAutoFilter = false;
        gridColumnDocDate.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnModifyDate
        // 
        gridColumnModifyDate.AppearanceCell.Options.UseTextOptions = true;
        gridColumnModifyDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnModifyDate.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnModifyDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnModifyDate, "gridColumnModifyDate");
        gridColumnModifyDate.FieldName = "ModifyDate";
        gridColumnModifyDate.MinWidth = 110;
        gridColumnModifyDate.Name = "gridColumnModifyDate";
        gridColumnModifyDate.OptionsColumn.AllowEdit = false;
        gridColumnModifyDate.OptionsColumn.AllowFocus = false;
        gridColumnModifyDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnModifyDate.OptionsColumn.AllowMove = false;
        gridColumnModifyDate.OptionsColumn.AllowShowHide = false;
        gridColumnModifyDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnModifyDate.OptionsColumn.ReadOnly = true;
        gridColumnModifyDate.OptionsFilter.AllowAutoFilter = false;
        gridColumnModifyDate.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnDocNum
        // 
        gridColumnDocNum.AppearanceCell.Options.UseTextOptions = true;
        gridColumnDocNum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        gridColumnDocNum.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnDocNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        resources.ApplyResources(gridColumnDocNum, "gridColumnDocNum");
        gridColumnDocNum.FieldName = "DocumentNumber";
        gridColumnDocNum.MinWidth = 130;
        gridColumnDocNum.Name = "gridColumnDocNum";
        gridColumnDocNum.OptionsColumn.AllowEdit = false;
        gridColumnDocNum.OptionsColumn.AllowFocus = false;
        gridColumnDocNum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnDocNum.OptionsColumn.AllowMove = false;
        gridColumnDocNum.OptionsColumn.AllowShowHide = false;
        gridColumnDocNum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnDocNum.OptionsColumn.ReadOnly = true;
        gridColumnDocNum.OptionsFilter.AllowAutoFilter = false;
        gridColumnDocNum.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnAccCode
        // 
        gridColumnAccCode.AppearanceCell.Options.UseTextOptions = true;
        gridColumnAccCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnAccCode.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnAccCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnAccCode, "gridColumnAccCode");
        gridColumnAccCode.FieldName = "AccountCode";
        gridColumnAccCode.MinWidth = 60;
        gridColumnAccCode.Name = "gridColumnAccCode";
        gridColumnAccCode.OptionsColumn.AllowEdit = false;
        gridColumnAccCode.OptionsColumn.AllowFocus = false;
        gridColumnAccCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnAccCode.OptionsColumn.AllowMove = false;
        gridColumnAccCode.OptionsColumn.AllowShowHide = false;
        gridColumnAccCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnAccCode.OptionsColumn.ReadOnly = true;
        gridColumnAccCode.OptionsFilter.AllowAutoFilter = false;
        gridColumnAccCode.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnText
        // 
        gridColumnText.AppearanceCell.Options.UseTextOptions = true;
        gridColumnText.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        gridColumnText.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnText.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        resources.ApplyResources(gridColumnText, "gridColumnText");
        gridColumnText.FieldName = "Text";
        gridColumnText.MinWidth = 100;
        gridColumnText.Name = "gridColumnText";
        gridColumnText.OptionsColumn.AllowEdit = false;
        gridColumnText.OptionsColumn.AllowFocus = false;
        gridColumnText.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnText.OptionsColumn.AllowMove = false;
        gridColumnText.OptionsColumn.AllowShowHide = false;
        gridColumnText.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnText.OptionsColumn.ReadOnly = true;
        gridColumnText.OptionsFilter.AllowAutoFilter = false;
        gridColumnText.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnInvoiceNum
        // 
        gridColumnInvoiceNum.AppearanceCell.Options.UseTextOptions = true;
        gridColumnInvoiceNum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        gridColumnInvoiceNum.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnInvoiceNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        resources.ApplyResources(gridColumnInvoiceNum, "gridColumnInvoiceNum");
        gridColumnInvoiceNum.FieldName = "InvoiceNumber";
        gridColumnInvoiceNum.MinWidth = 100;
        gridColumnInvoiceNum.Name = "gridColumnInvoiceNum";
        gridColumnInvoiceNum.OptionsColumn.AllowEdit = false;
        gridColumnInvoiceNum.OptionsColumn.AllowFocus = false;
        gridColumnInvoiceNum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnInvoiceNum.OptionsColumn.AllowMove = false;
        gridColumnInvoiceNum.OptionsColumn.AllowShowHide = false;
        gridColumnInvoiceNum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnInvoiceNum.OptionsColumn.ReadOnly = true;
        gridColumnInvoiceNum.OptionsFilter.AllowAutoFilter = false;
        gridColumnInvoiceNum.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnPartyNum
        // 
        gridColumnPartyNum.AppearanceCell.Options.UseTextOptions = true;
        gridColumnPartyNum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        gridColumnPartyNum.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnPartyNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        resources.ApplyResources(gridColumnPartyNum, "gridColumnPartyNum");
        gridColumnPartyNum.FieldName = "PartyNumber";
        gridColumnPartyNum.MinWidth = 120;
        gridColumnPartyNum.Name = "gridColumnPartyNum";
        gridColumnPartyNum.OptionsColumn.AllowEdit = false;
        gridColumnPartyNum.OptionsColumn.AllowFocus = false;
        gridColumnPartyNum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnPartyNum.OptionsColumn.AllowMove = false;
        gridColumnPartyNum.OptionsColumn.AllowShowHide = false;
        gridColumnPartyNum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnPartyNum.OptionsColumn.ReadOnly = true;
        gridColumnPartyNum.OptionsFilter.AllowAutoFilter = false;
        gridColumnPartyNum.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnVat
        // 
        gridColumnVat.AppearanceCell.Options.UseTextOptions = true;
        gridColumnVat.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnVat.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnVat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnVat, "gridColumnVat");
        gridColumnVat.FieldName = "VatCode";
        gridColumnVat.MinWidth = 50;
        gridColumnVat.Name = "gridColumnVat";
        gridColumnVat.OptionsColumn.AllowEdit = false;
        gridColumnVat.OptionsColumn.AllowFocus = false;
        gridColumnVat.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnVat.OptionsColumn.AllowMove = false;
        gridColumnVat.OptionsColumn.AllowShowHide = false;
        gridColumnVat.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnVat.OptionsColumn.ReadOnly = true;
        gridColumnVat.OptionsFilter.AllowAutoFilter = false;
        gridColumnVat.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnTaxRate
        // 
        gridColumnTaxRate.AppearanceCell.Options.UseTextOptions = true;
        gridColumnTaxRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnTaxRate.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnTaxRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnTaxRate, "gridColumnTaxRate");
        gridColumnTaxRate.FieldName = "VatRate";
        gridColumnTaxRate.MinWidth = 50;
        gridColumnTaxRate.Name = "gridColumnTaxRate";
        gridColumnTaxRate.OptionsColumn.AllowEdit = false;
        gridColumnTaxRate.OptionsColumn.AllowFocus = false;
        gridColumnTaxRate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnTaxRate.OptionsColumn.AllowMove = false;
        gridColumnTaxRate.OptionsColumn.AllowShowHide = false;
        gridColumnTaxRate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnTaxRate.OptionsColumn.ReadOnly = true;
        gridColumnTaxRate.OptionsFilter.AllowAutoFilter = false;
        gridColumnTaxRate.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnNetAmount
        // 
        gridColumnNetAmount.AppearanceCell.Options.UseTextOptions = true;
        gridColumnNetAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnNetAmount.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnNetAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnNetAmount, "gridColumnNetAmount");
        gridColumnNetAmount.FieldName = "NetAmount";
        gridColumnNetAmount.MinWidth = 80;
        gridColumnNetAmount.Name = "gridColumnNetAmount";
        gridColumnNetAmount.OptionsColumn.AllowEdit = false;
        gridColumnNetAmount.OptionsColumn.AllowFocus = false;
        gridColumnNetAmount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnNetAmount.OptionsColumn.AllowMove = false;
        gridColumnNetAmount.OptionsColumn.AllowShowHide = false;
        gridColumnNetAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnNetAmount.OptionsColumn.ReadOnly = true;
        gridColumnNetAmount.OptionsFilter.AllowAutoFilter = false;
        gridColumnNetAmount.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnVatAmount
        // 
        gridColumnVatAmount.AppearanceCell.Options.UseTextOptions = true;
        gridColumnVatAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnVatAmount.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnVatAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnVatAmount, "gridColumnVatAmount");
        gridColumnVatAmount.FieldName = "VatAmount";
        gridColumnVatAmount.MinWidth = 70;
        gridColumnVatAmount.Name = "gridColumnVatAmount";
        gridColumnVatAmount.OptionsColumn.AllowEdit = false;
        gridColumnVatAmount.OptionsColumn.AllowFocus = false;
        gridColumnVatAmount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnVatAmount.OptionsColumn.AllowMove = false;
        gridColumnVatAmount.OptionsColumn.AllowShowHide = false;
        gridColumnVatAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnVatAmount.OptionsColumn.ReadOnly = true;
        gridColumnVatAmount.OptionsFilter.AllowAutoFilter = false;
        gridColumnVatAmount.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnPostedAmount
        // 
        gridColumnPostedAmount.AppearanceCell.Options.UseTextOptions = true;
        gridColumnPostedAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnPostedAmount.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnPostedAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnPostedAmount, "gridColumnPostedAmount");
        gridColumnPostedAmount.FieldName = "PostedAmount";
        gridColumnPostedAmount.MinWidth = 50;
        gridColumnPostedAmount.Name = "gridColumnPostedAmount";
        gridColumnPostedAmount.OptionsColumn.AllowEdit = false;
        gridColumnPostedAmount.OptionsColumn.AllowFocus = false;
        gridColumnPostedAmount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnPostedAmount.OptionsColumn.AllowMove = false;
        gridColumnPostedAmount.OptionsColumn.AllowShowHide = false;
        gridColumnPostedAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnPostedAmount.OptionsColumn.ReadOnly = true;
        gridColumnPostedAmount.OptionsFilter.AllowAutoFilter = false;
        gridColumnPostedAmount.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnCalculatedAmount
        // 
        gridColumnCalculatedAmount.AppearanceCell.Options.UseTextOptions = true;
        gridColumnCalculatedAmount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnCalculatedAmount.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnCalculatedAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnCalculatedAmount, "gridColumnCalculatedAmount");
        gridColumnCalculatedAmount.FieldName = "CalculatedAmount";
        gridColumnCalculatedAmount.MinWidth = 80;
        gridColumnCalculatedAmount.Name = "gridColumnCalculatedAmount";
        gridColumnCalculatedAmount.OptionsColumn.AllowEdit = false;
        gridColumnCalculatedAmount.OptionsColumn.AllowFocus = false;
        gridColumnCalculatedAmount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnCalculatedAmount.OptionsColumn.AllowMove = false;
        gridColumnCalculatedAmount.OptionsColumn.AllowShowHide = false;
        gridColumnCalculatedAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnCalculatedAmount.OptionsColumn.ReadOnly = true;
        gridColumnCalculatedAmount.OptionsFilter.AllowAutoFilter = false;
        gridColumnCalculatedAmount.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnDifference
        // 
        gridColumnDifference.AppearanceCell.Options.UseTextOptions = true;
        gridColumnDifference.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnDifference.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnDifference.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnDifference, "gridColumnDifference");
        gridColumnDifference.FieldName = "Difference";
        gridColumnDifference.MinWidth = 60;
        gridColumnDifference.Name = "gridColumnDifference";
        gridColumnDifference.OptionsColumn.AllowEdit = false;
        gridColumnDifference.OptionsColumn.AllowFocus = false;
        gridColumnDifference.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnDifference.OptionsColumn.AllowMove = false;
        gridColumnDifference.OptionsColumn.AllowShowHide = false;
        gridColumnDifference.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnDifference.OptionsColumn.ReadOnly = true;
        gridColumnDifference.OptionsFilter.AllowAutoFilter = false;
        gridColumnDifference.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnLink
        // 
        gridColumnLink.AppearanceCell.Options.UseTextOptions = true;
        gridColumnLink.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnLink.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnLink.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnLink, "gridColumnLink");
        gridColumnLink.ColumnEdit = repositoryItemCheckEdit;
        gridColumnLink.FieldName = "HasLink";
        gridColumnLink.MinWidth = 25;
        gridColumnLink.Name = "gridColumnLink";
        gridColumnLink.OptionsColumn.AllowEdit = false;
        gridColumnLink.OptionsColumn.AllowFocus = false;
        gridColumnLink.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnLink.OptionsColumn.AllowMove = false;
        gridColumnLink.OptionsColumn.AllowShowHide = false;
        gridColumnLink.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnLink.OptionsColumn.ReadOnly = true;
        gridColumnLink.OptionsFilter.AllowAutoFilter = false;
        gridColumnLink.OptionsFilter.AllowFilter = false;
        // 
        // repositoryItemCheckEdit
        // 
        resources.ApplyResources(repositoryItemCheckEdit, "repositoryItemCheckEdit");
        repositoryItemCheckEdit.AllowFocused = false;
        repositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
        // 
        // gridColumnMessage
        // 
        gridColumnMessage.AppearanceCell.Options.UseTextOptions = true;
        gridColumnMessage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumnMessage.AppearanceHeader.Options.UseTextOptions = true;
        gridColumnMessage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumnMessage, "gridColumnMessage");
        gridColumnMessage.FieldName = "Message";
        gridColumnMessage.Name = "gridColumnMessage";
        gridColumnMessage.OptionsColumn.AllowEdit = false;
        gridColumnMessage.OptionsColumn.AllowFocus = false;
        gridColumnMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        gridColumnMessage.OptionsColumn.AllowMove = false;
        gridColumnMessage.OptionsColumn.AllowShowHide = false;
        gridColumnMessage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gridColumnMessage.OptionsColumn.ReadOnly = true;
        gridColumnMessage.OptionsFilter.AllowAutoFilter = false;
        gridColumnMessage.OptionsFilter.AllowFilter = false;
        // 
        // gridColumnHasHighlightedErrors
        // 
        resources.ApplyResources(gridColumnHasHighlightedErrors, "gridColumnHasHighlightedErrors");
        gridColumnHasHighlightedErrors.FieldName = "HasHighlightedErrors";
        gridColumnHasHighlightedErrors.Name = "gridColumnHasHighlightedErrors";
        // 
        // gridColumnHasHighlightedWarnings
        // 
        resources.ApplyResources(gridColumnHasHighlightedWarnings, "gridColumnHasHighlightedWarnings");
        gridColumnHasHighlightedWarnings.FieldName = "HasHighlightedWarnings";
        gridColumnHasHighlightedWarnings.Name = "gridColumnHasHighlightedWarnings";
        // 
        // vatMassMutationControl
        // 
        resources.ApplyResources(vatMassMutationControl, "vatMassMutationControl");
        vatMassMutationControl.Name = "vatMassMutationControl";
        // 
        // panelHeader
        // 
        panelHeader.BackColor = System.Drawing.Color.White;
        panelHeader.Controls.Add(standaloneBarDockControl);
        resources.ApplyResources(panelHeader, "panelHeader");
        panelHeader.Name = "panelHeader";
        // 
        // svgImageCollection
        // 
        svgImageCollection.Add("Attach", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Attach"));
        // 
        // btnOpenTransaction
        // 
        resources.ApplyResources(btnOpenTransaction, "btnOpenTransaction");
        btnOpenTransaction.Id = 3;
        btnOpenTransaction.Name = "btnOpenTransaction";
        // 
        // btnMassMutation
        // 
        resources.ApplyResources(btnMassMutation, "btnMassMutation");
        btnMassMutation.Id = 4;
        btnMassMutation.Name = "btnMassMutation";
        // 
        // panelPills
        // 
        panelPills.Controls.Add(pillsControl);
        resources.ApplyResources(panelPills, "panelPills");
        panelPills.Name = "panelPills";
        // 
        // pillsControl
        // 
        pillsControl.Appearance.BackColor = System.Drawing.Color.White;
        pillsControl.Appearance.Font = (System.Drawing.Font)resources.GetObject("pillsControl.Appearance.Font");
        pillsControl.Appearance.Options.UseBackColor = true;
        pillsControl.Appearance.Options.UseFont = true;
        resources.ApplyResources(pillsControl, "pillsControl");
        pillsControl.Focusable = true;
        pillsControl.IsSmall = false;
        pillsControl.MaxRowCount = -1;
        pillsControl.Name = "pillsControl";
        pillsControl.SelectedPillId = null;
        pillsControl.SingleScrollPanel = true;
        pillsControl.WrapPills = false;
        // 
        // VatPostingListView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Font = (System.Drawing.Font)resources.GetObject("VatPostingListView.Appearance.Font");
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(panelMain);
        Controls.Add(panelPills);
        Controls.Add(panelHeader);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlTop);
        Name = "VatPostingListView";
        ((System.ComponentModel.ISupportInitialize)barAndDockingController1).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
        panelMain.ResumeLayout(false);
        panelGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit).EndInit();
        panelHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)svgImageCollection).EndInit();
        panelPills.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();

    }

    #endregion
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
    private Common.Controls.ObbenixBarManager barManager;
    private DevExpress.XtraBars.Bar mainBar;
    private DevExpress.XtraBars.BarButtonItem btn_Back;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.Panel panelHeader;
    private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnVat;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnAccCode;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnText;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocDate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocNum;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnInvoiceNum;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnNetAmount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnVatAmount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnMessage;
    private Components.VatMassMutationControl vatMassMutationControl;
    private DevExpress.XtraBars.BarButtonItem btnOpenTransaction;
    private DevExpress.XtraBars.BarButtonItem btnMassMutation;
    private System.Windows.Forms.Panel panelGrid;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
    private System.Windows.Forms.Panel panelPills;
    private Common.Controls.PillsControl pillsControl;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnModifyDate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostedAmount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalculatedAmount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDifference;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLink;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxRate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnPartyNum;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnHasHighlightedErrors;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnHasHighlightedWarnings;
}
#pragma warning restore CA1861 // Avoid constant arrays as arguments
