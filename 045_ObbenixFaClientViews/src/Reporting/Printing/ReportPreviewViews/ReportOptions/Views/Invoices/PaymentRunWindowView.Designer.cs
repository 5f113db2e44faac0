namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices;

partial class PaymentRunWindowView
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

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

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentRunWindowView));
        panel = new System.Windows.Forms.Panel();
        searchControl = new DevExpress.XtraEditors.SearchControl();
        gridControl = new DevExpress.XtraGrid.GridControl();
        gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
        panel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)searchControl.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
        SuspendLayout();
        // 
        // panel
        // 
        panel.Controls.Add(searchControl);
        resources.ApplyResources(panel, "panel");
        panel.Name = "panel";
        // 
        // searchControl
        // 
        searchControl.Client = gridControl;
        resources.ApplyResources(searchControl, "searchControl");
        searchControl.Name = "searchControl";
        searchControl.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("searchControl.Properties.Appearance.Font");
        searchControl.Properties.Appearance.Options.UseFont = true;
        searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton() });
        searchControl.Properties.Client = gridControl;
        // 
        // gridControl
        // 
        resources.ApplyResources(gridControl, "gridControl");
        gridControl.MainView = gridView;
        gridControl.Name = "gridControl";
        gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.ColumnPanelRowHeight = 30;
        gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2, gridColumn3, gridColumn4, gridColumn11, gridColumn5, gridColumn6, gridColumn7, gridColumn8, gridColumn9, gridColumn10, gridColumn12, gridColumn14, gridColumn13, gridColumn15 });
        gridView.FooterPanelHeight = 30;
        gridView.GridControl = gridControl;
        gridView.Name = "gridView";
        gridView.OptionsBehavior.ReadOnly = true;
        gridView.OptionsNavigation.AutoMoveRowFocus = false;
        gridView.OptionsSelection.CheckBoxSelectorField = "Selected";
        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
        gridView.OptionsSelection.MultiSelect = true;
        gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        gridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
        gridView.OptionsView.ShowDetailButtons = false;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowIndicator = false;
        gridView.RowHeight = 30;
        // 
        // gridColumn1
        // 
        gridColumn1.AppearanceCell.Options.UseTextOptions = true;
        gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumn1, "gridColumn1");
        gridColumn1.FieldName = "DocumentNumber";
        gridColumn1.MinWidth = 40;
        gridColumn1.Name = "gridColumn1";
        gridColumn1.OptionsColumn.AllowEdit = false;
        gridColumn1.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn2
        // 
        resources.ApplyResources(gridColumn2, "gridColumn2");
        gridColumn2.DisplayFormat.FormatString = "d";
        gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        gridColumn2.FieldName = "DocumentDate";
        gridColumn2.MinWidth = 60;
        gridColumn2.Name = "gridColumn2";
        gridColumn2.OptionsColumn.AllowEdit = false;
        gridColumn2.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn3
        // 
        resources.ApplyResources(gridColumn3, "gridColumn3");
        gridColumn3.DisplayFormat.FormatString = "d";
        gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        gridColumn3.FieldName = "ValueDate";
        gridColumn3.Name = "gridColumn3";
        gridColumn3.OptionsColumn.AllowEdit = false;
        gridColumn3.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn4
        // 
        resources.ApplyResources(gridColumn4, "gridColumn4");
        gridColumn4.FieldName = "Text";
        gridColumn4.Name = "gridColumn4";
        gridColumn4.OptionsColumn.AllowEdit = false;
        gridColumn4.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn11
        // 
        gridColumn11.AppearanceCell.Options.UseTextOptions = true;
        gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        resources.ApplyResources(gridColumn11, "gridColumn11");
        gridColumn11.FieldName = "IsConfirmed";
        gridColumn11.Name = "gridColumn11";
        gridColumn11.OptionsColumn.AllowEdit = false;
        gridColumn11.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn5
        // 
        resources.ApplyResources(gridColumn5, "gridColumn5");
        gridColumn5.FieldName = "AccountCode";
        gridColumn5.Name = "gridColumn5";
        gridColumn5.OptionsColumn.AllowEdit = false;
        gridColumn5.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn6
        // 
        resources.ApplyResources(gridColumn6, "gridColumn6");
        gridColumn6.FieldName = "CurrencyCode";
        gridColumn6.Name = "gridColumn6";
        gridColumn6.OptionsColumn.AllowEdit = false;
        gridColumn6.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn7
        // 
        gridColumn7.AppearanceCell.Options.UseTextOptions = true;
        gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumn7, "gridColumn7");
        gridColumn7.DisplayFormat.FormatString = "N2";
        gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        gridColumn7.FieldName = "Amount";
        gridColumn7.Name = "gridColumn7";
        gridColumn7.OptionsColumn.AllowEdit = false;
        gridColumn7.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn8
        // 
        gridColumn8.AppearanceCell.Options.UseTextOptions = true;
        gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumn8, "gridColumn8");
        gridColumn8.DisplayFormat.FormatString = "N2";
        gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        gridColumn8.FieldName = "ForeignCurrencyAmount";
        gridColumn8.Name = "gridColumn8";
        gridColumn8.OptionsColumn.AllowEdit = false;
        gridColumn8.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn9
        // 
        gridColumn9.AppearanceCell.Options.UseTextOptions = true;
        gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumn9, "gridColumn9");
        gridColumn9.DisplayFormat.FormatString = "F6";
        gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        gridColumn9.FieldName = "ExchangeRate";
        gridColumn9.Name = "gridColumn9";
        gridColumn9.OptionsColumn.AllowEdit = false;
        gridColumn9.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn10
        // 
        gridColumn10.AppearanceCell.Options.UseTextOptions = true;
        gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        resources.ApplyResources(gridColumn10, "gridColumn10");
        gridColumn10.FieldName = "InvoicesNumber";
        gridColumn10.Name = "gridColumn10";
        gridColumn10.OptionsColumn.AllowEdit = false;
        gridColumn10.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn12
        // 
        gridColumn12.AppearanceCell.Options.UseTextOptions = true;
        gridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        resources.ApplyResources(gridColumn12, "gridColumn12");
        gridColumn12.FieldName = "IsSent";
        gridColumn12.Name = "gridColumn12";
        gridColumn12.OptionsColumn.AllowEdit = false;
        gridColumn12.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn14
        // 
        resources.ApplyResources(gridColumn14, "gridColumn14");
        gridColumn14.DisplayFormat.FormatString = "d";
        gridColumn14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        gridColumn14.FieldName = "SendDate";
        gridColumn14.Name = "gridColumn14";
        gridColumn14.OptionsColumn.AllowEdit = false;
        gridColumn14.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn13
        // 
        gridColumn13.AppearanceCell.Options.UseTextOptions = true;
        gridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
        gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        resources.ApplyResources(gridColumn13, "gridColumn13");
        gridColumn13.FieldName = "IsInstant";
        gridColumn13.Name = "gridColumn13";
        gridColumn13.OptionsColumn.AllowEdit = false;
        gridColumn13.OptionsColumn.ReadOnly = true;
        // 
        // gridColumn15
        // 
        resources.ApplyResources(gridColumn15, "gridColumn15");
        gridColumn15.FieldName = "FreePartyNum";
        gridColumn15.Name = "gridColumn15";
        gridColumn15.OptionsColumn.AllowEdit = false;
        gridColumn15.OptionsColumn.ReadOnly = true;
        // 
        // PaymentRunWindowView
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(gridControl);
        Controls.Add(panel);
        Name = "PaymentRunWindowView";
        panel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)searchControl.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        ResumeLayout(false);
    }

    #endregion
    public System.Windows.Forms.Panel panel;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
    private DevExpress.XtraEditors.SearchControl searchControl;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
}
