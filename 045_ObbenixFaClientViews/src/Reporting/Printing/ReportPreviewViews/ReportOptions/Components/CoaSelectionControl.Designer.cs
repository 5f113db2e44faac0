namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

partial class CoaSelectionControl
{
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl panelContent;
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl pn_View;
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl pn_Area;
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl pn_COA;
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpEditCoa;
	private DevExpress.XtraEditors.LabelControl lbl_ChartOfAccountsSubTitle;
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpEditAccArea;
	private DevExpress.XtraEditors.LabelControl lbl_AreaSubTitle;
	private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpEditView;
	private DevExpress.XtraEditors.LabelControl lbl_ViewSubTitle;

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoaSelectionControl));
		this.panelContent = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl();
		this.pn_View = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl();
		this.lookUpEditView = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
		this.lbl_ViewSubTitle = new DevExpress.XtraEditors.LabelControl();
		this.pn_Area = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl();
		this.lookUpEditAccArea = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
		this.lbl_AreaSubTitle = new DevExpress.XtraEditors.LabelControl();
		this.pn_COA = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixPanelControl();
		this.lookUpEditCoa = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
		this.lbl_ChartOfAccountsSubTitle = new DevExpress.XtraEditors.LabelControl();
		((System.ComponentModel.ISupportInitialize)(this.panelContent)).BeginInit();
		this.panelContent.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pn_View)).BeginInit();
		this.pn_View.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookUpEditView.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pn_Area)).BeginInit();
		this.pn_Area.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccArea.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pn_COA)).BeginInit();
		this.pn_COA.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookUpEditCoa.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
		this.SuspendLayout();
		// 
		// panelContent
		// 
		resources.ApplyResources(this.panelContent, "panelContent");
		this.panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelContent.Controls.Add(this.pn_View);
		this.panelContent.Controls.Add(this.pn_Area);
		this.panelContent.Controls.Add(this.pn_COA);
		this.panelContent.Name = "panelContent";
		// 
		// pn_View
		// 
		resources.ApplyResources(this.pn_View, "pn_View");
		this.pn_View.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.pn_View.Controls.Add(this.lookUpEditView);
		this.pn_View.Controls.Add(this.lbl_ViewSubTitle);
		this.pn_View.Name = "pn_View";
		// 
		// lookUpEditView
		// 
		resources.ApplyResources(this.lookUpEditView, "lookUpEditView");
		this.lookUpEditView.Name = "lookUpEditView";
		this.lookUpEditView.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditView.Properties.Appearance.Font")));
		this.lookUpEditView.Properties.Appearance.Options.UseFont = true;
		this.lookUpEditView.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditView.Properties.Buttons"))))});
		this.lookUpEditView.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditView.Properties.Columns"), resources.GetString("lookUpEditView.Properties.Columns1"))});
		this.lookUpEditView.Properties.DisplayMember = "Name";
		this.lookUpEditView.Properties.ShowHeader = false;
		this.lookUpEditView.Properties.ValueMember = "Id";
		// 
		// lbl_ViewSubTitle
		// 
		this.lbl_ViewSubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_ViewSubTitle.Appearance.Font")));
		this.lbl_ViewSubTitle.Appearance.Options.UseFont = true;
		resources.ApplyResources(this.lbl_ViewSubTitle, "lbl_ViewSubTitle");
		this.lbl_ViewSubTitle.Name = "lbl_ViewSubTitle";
		// 
		// pn_Area
		// 
		resources.ApplyResources(this.pn_Area, "pn_Area");
		this.pn_Area.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.pn_Area.Controls.Add(this.lookUpEditAccArea);
		this.pn_Area.Controls.Add(this.lbl_AreaSubTitle);
		this.pn_Area.Name = "pn_Area";
		// 
		// lookUpEditAccArea
		// 
		resources.ApplyResources(this.lookUpEditAccArea, "lookUpEditAccArea");
		this.lookUpEditAccArea.Name = "lookUpEditAccArea";
		this.lookUpEditAccArea.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditAccArea.Properties.Appearance.Font")));
		this.lookUpEditAccArea.Properties.Appearance.Options.UseFont = true;
		this.lookUpEditAccArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccArea.Properties.Buttons"))))});
		this.lookUpEditAccArea.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditAccArea.Properties.Columns"), resources.GetString("lookUpEditAccArea.Properties.Columns1"))});
		this.lookUpEditAccArea.Properties.DisplayMember = "Name";
		this.lookUpEditAccArea.Properties.ShowHeader = false;
		this.lookUpEditAccArea.Properties.ValueMember = "Id";
		// 
		// lbl_AreaSubTitle
		// 
		this.lbl_AreaSubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_AreaSubTitle.Appearance.Font")));
		this.lbl_AreaSubTitle.Appearance.Options.UseFont = true;
		resources.ApplyResources(this.lbl_AreaSubTitle, "lbl_AreaSubTitle");
		this.lbl_AreaSubTitle.Name = "lbl_AreaSubTitle";
		// 
		// pn_COA
		// 
		resources.ApplyResources(this.pn_COA, "pn_COA");
		this.pn_COA.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.pn_COA.Controls.Add(this.lookUpEditCoa);
		this.pn_COA.Controls.Add(this.lbl_ChartOfAccountsSubTitle);
		this.pn_COA.Name = "pn_COA";
		// 
		// lookUpEditCoa
		// 
		resources.ApplyResources(this.lookUpEditCoa, "lookUpEditCoa");
		this.lookUpEditCoa.Name = "lookUpEditCoa";
		this.lookUpEditCoa.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpEditCoa.Properties.Appearance.Font")));
		this.lookUpEditCoa.Properties.Appearance.Options.UseFont = true;
		this.lookUpEditCoa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCoa.Properties.Buttons"))))});
		this.lookUpEditCoa.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditCoa.Properties.Columns"), resources.GetString("lookUpEditCoa.Properties.Columns1"))});
		this.lookUpEditCoa.Properties.DisplayMember = "Name";
		this.lookUpEditCoa.Properties.ShowHeader = false;
		this.lookUpEditCoa.Properties.ValueMember = "Id";
		// 
		// lbl_ChartOfAccountsSubTitle
		// 
		this.lbl_ChartOfAccountsSubTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_ChartOfAccountsSubTitle.Appearance.Font")));
		this.lbl_ChartOfAccountsSubTitle.Appearance.Options.UseFont = true;
		this.lbl_ChartOfAccountsSubTitle.Appearance.Options.UseTextOptions = true;
		this.lbl_ChartOfAccountsSubTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
		resources.ApplyResources(this.lbl_ChartOfAccountsSubTitle, "lbl_ChartOfAccountsSubTitle");
		this.lbl_ChartOfAccountsSubTitle.Name = "lbl_ChartOfAccountsSubTitle";
		// 
		// CoaSelectionControl
		// 
		this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CoaSelectionControl.Appearance.BackColor")));
		this.Appearance.Options.UseBackColor = true;
		this.Controls.Add(this.panelContent);
		this.DoubleBuffered = true;
		resources.ApplyResources(this, "$this");
		this.Name = "CoaSelectionControl";
		this.Title = "Chart of accounts settings";
		this.Controls.SetChildIndex(this.panelContent, 0);
		((System.ComponentModel.ISupportInitialize)(this.panelContent)).EndInit();
		this.panelContent.ResumeLayout(false);
		this.panelContent.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pn_View)).EndInit();
		this.pn_View.ResumeLayout(false);
		this.pn_View.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookUpEditView.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pn_Area)).EndInit();
		this.pn_Area.ResumeLayout(false);
		this.pn_Area.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccArea.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pn_COA)).EndInit();
		this.pn_COA.ResumeLayout(false);
		this.pn_COA.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookUpEditCoa.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
