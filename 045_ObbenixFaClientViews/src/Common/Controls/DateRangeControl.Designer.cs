namespace Obbenix.Fa.Client.Views.Common.Controls;

partial class DateRangeControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateRangeControl));
        this.panelFiscalYear = new ObbenixPanelControl();
        this.exceptionMessageControlFY = new Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl();
        this.lp_PreviousYear = new System.Windows.Forms.TableLayoutPanel();
        this.lbl_From = new DevExpress.XtraEditors.LabelControl();
        this.dateFrom = new DevExpress.XtraEditors.ObbenixDateEdit();
        this.chk_fixedDates = new DevExpress.XtraEditors.CheckEdit();
        this.dateTo = new DevExpress.XtraEditors.ObbenixDateEdit();
        this.lbl_To = new DevExpress.XtraEditors.LabelControl();
        this.lbl_FiscalYear = new DevExpress.XtraEditors.LabelControl();
        this.panelPreviousYear = new ObbenixPanelControl();
        this.exceptionMessageControlPY = new Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl();
        this.lp_FiscalYear = new System.Windows.Forms.TableLayoutPanel();
        this.lbl_FromPY = new DevExpress.XtraEditors.LabelControl();
        this.dateFromPY = new DevExpress.XtraEditors.ObbenixDateEdit();
        this.btn_resetPYDate = new DevExpress.XtraEditors.SimpleButton();
        this.dateToPY = new DevExpress.XtraEditors.ObbenixDateEdit();
        this.lbl_ToPY = new DevExpress.XtraEditors.LabelControl();
        this.lbl_PreviousYear = new DevExpress.XtraEditors.LabelControl();
        this.pnlPresets = new ObbenixPanelControl();
        this.pillsControl = new PillsControl();
        this.lblPresets = new DevExpress.XtraEditors.DescriptionLabel();
        ((System.ComponentModel.ISupportInitialize)(this.panelFiscalYear)).BeginInit();
        this.panelFiscalYear.SuspendLayout();
        this.lp_PreviousYear.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chk_fixedDates.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelPreviousYear)).BeginInit();
        this.panelPreviousYear.SuspendLayout();
        this.lp_FiscalYear.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dateFromPY.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFromPY.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateToPY.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateToPY.Properties.CalendarTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlPresets)).BeginInit();
        this.pnlPresets.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelFiscalYear
        // 
        resources.ApplyResources(this.panelFiscalYear, "panelFiscalYear");
        this.panelFiscalYear.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelFiscalYear.Controls.Add(this.exceptionMessageControlFY);
        this.panelFiscalYear.Controls.Add(this.lp_PreviousYear);
        this.panelFiscalYear.Controls.Add(this.lbl_FiscalYear);
        this.panelFiscalYear.Name = "panelFiscalYear";
        // 
        // exceptionMessageControlFY
        // 
        this.exceptionMessageControlFY.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.exceptionMessageControlFY, "exceptionMessageControlFY");
        this.exceptionMessageControlFY.Name = "exceptionMessageControlFY";
        this.exceptionMessageControlFY.TabStop = false;
        // 
        // lp_PreviousYear
        // 
        resources.ApplyResources(this.lp_PreviousYear, "lp_PreviousYear");
        this.lp_PreviousYear.Controls.Add(this.lbl_From, 0, 0);
        this.lp_PreviousYear.Controls.Add(this.dateFrom, 0, 1);
        this.lp_PreviousYear.Controls.Add(this.chk_fixedDates, 4, 1);
        this.lp_PreviousYear.Controls.Add(this.dateTo, 2, 1);
        this.lp_PreviousYear.Controls.Add(this.lbl_To, 2, 0);
        this.lp_PreviousYear.Name = "lp_PreviousYear";
        // 
        // lbl_From
        // 
        this.lbl_From.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_From.Appearance.Font")));
        this.lbl_From.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lbl_From, "lbl_From");
        this.lbl_From.Name = "lbl_From";
        // 
        // dateFrom
        // 
        resources.ApplyResources(this.dateFrom, "dateFrom");
        this.dateFrom.Name = "dateFrom";
        this.dateFrom.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateFrom.Properties.Appearance.Font")));
        this.dateFrom.Properties.Appearance.Options.UseFont = true;
        this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateFrom.Properties.Buttons"))))});
        this.dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateFrom.Properties.CalendarTimeProperties.Buttons"))))});
        this.dateFrom.Properties.MaskSettings.Set("mask", "d");
        this.dateFrom.Properties.MaskSettings.Set("useAdvancingCaret", true);
        // 
        // chk_fixedDates
        // 
        resources.ApplyResources(this.chk_fixedDates, "chk_fixedDates");
        this.chk_fixedDates.Name = "chk_fixedDates";
        // 
        // dateTo
        // 
        resources.ApplyResources(this.dateTo, "dateTo");
        this.dateTo.Name = "dateTo";
        this.dateTo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateTo.Properties.Appearance.Font")));
        this.dateTo.Properties.Appearance.Options.UseFont = true;
        this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateTo.Properties.Buttons"))))});
        this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateTo.Properties.CalendarTimeProperties.Buttons"))))});
        this.dateTo.Properties.MaskSettings.Set("mask", "d");
        this.dateTo.Properties.MaskSettings.Set("useAdvancingCaret", true);
        // 
        // lbl_To
        // 
        resources.ApplyResources(this.lbl_To, "lbl_To");
        this.lbl_To.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_To.Appearance.Font")));
        this.lbl_To.Appearance.Options.UseFont = true;
        this.lbl_To.Name = "lbl_To";
        // 
        // lbl_FiscalYear
        // 
        this.lbl_FiscalYear.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_FiscalYear.Appearance.Font")));
        this.lbl_FiscalYear.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lbl_FiscalYear, "lbl_FiscalYear");
        this.lbl_FiscalYear.Name = "lbl_FiscalYear";
        // 
        // panelPreviousYear
        // 
        resources.ApplyResources(this.panelPreviousYear, "panelPreviousYear");
        this.panelPreviousYear.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelPreviousYear.Controls.Add(this.exceptionMessageControlPY);
        this.panelPreviousYear.Controls.Add(this.lp_FiscalYear);
        this.panelPreviousYear.Controls.Add(this.lbl_PreviousYear);
        this.panelPreviousYear.Name = "panelPreviousYear";
        // 
        // exceptionMessageControlPY
        // 
        resources.ApplyResources(this.exceptionMessageControlPY, "exceptionMessageControlPY");
        this.exceptionMessageControlPY.Name = "exceptionMessageControlPY";
        this.exceptionMessageControlPY.TabStop = false;
        // 
        // lp_FiscalYear
        // 
        resources.ApplyResources(this.lp_FiscalYear, "lp_FiscalYear");
        this.lp_FiscalYear.Controls.Add(this.lbl_FromPY, 0, 0);
        this.lp_FiscalYear.Controls.Add(this.dateFromPY, 0, 1);
        this.lp_FiscalYear.Controls.Add(this.btn_resetPYDate, 4, 1);
        this.lp_FiscalYear.Controls.Add(this.dateToPY, 2, 1);
        this.lp_FiscalYear.Controls.Add(this.lbl_ToPY, 2, 0);
        this.lp_FiscalYear.Name = "lp_FiscalYear";
        // 
        // lbl_FromPY
        // 
        this.lbl_FromPY.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_FromPY.Appearance.Font")));
        this.lbl_FromPY.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lbl_FromPY, "lbl_FromPY");
        this.lbl_FromPY.Name = "lbl_FromPY";
        // 
        // dateFromPY
        // 
        resources.ApplyResources(this.dateFromPY, "dateFromPY");
        this.dateFromPY.Name = "dateFromPY";
        this.dateFromPY.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateFromPY.Properties.Appearance.Font")));
        this.dateFromPY.Properties.Appearance.Options.UseFont = true;
        this.dateFromPY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateFromPY.Properties.Buttons"))))});
        this.dateFromPY.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateFromPY.Properties.CalendarTimeProperties.Buttons"))))});
        this.dateFromPY.Properties.MaskSettings.Set("mask", "d");
        this.dateFromPY.Properties.MaskSettings.Set("useAdvancingCaret", true);
        // 
        // btn_resetPYDate
        // 
        resources.ApplyResources(this.btn_resetPYDate, "btn_resetPYDate");
        this.btn_resetPYDate.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
        this.btn_resetPYDate.Appearance.Options.UseBackColor = true;
        this.btn_resetPYDate.Appearance.Options.UseFont = true;
        this.btn_resetPYDate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btn_resetPYDate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_resetPYDate.ImageOptions.SvgImage")));
        this.btn_resetPYDate.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
        this.btn_resetPYDate.Name = "btn_resetPYDate";
        this.btn_resetPYDate.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
        this.btn_resetPYDate.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        // 
        // dateToPY
        // 
        resources.ApplyResources(this.dateToPY, "dateToPY");
        this.dateToPY.Name = "dateToPY";
        this.dateToPY.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateToPY.Properties.Appearance.Font")));
        this.dateToPY.Properties.Appearance.Options.UseFont = true;
        this.dateToPY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateToPY.Properties.Buttons"))))});
        this.dateToPY.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateToPY.Properties.CalendarTimeProperties.Buttons"))))});
        this.dateToPY.Properties.MaskSettings.Set("mask", "d");
        this.dateToPY.Properties.MaskSettings.Set("useAdvancingCaret", true);
        // 
        // lbl_ToPY
        // 
        resources.ApplyResources(this.lbl_ToPY, "lbl_ToPY");
        this.lbl_ToPY.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_ToPY.Appearance.Font")));
        this.lbl_ToPY.Appearance.Options.UseFont = true;
        this.lbl_ToPY.Name = "lbl_ToPY";
        // 
        // lbl_PreviousYear
        // 
        this.lbl_PreviousYear.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_PreviousYear.Appearance.Font")));
        this.lbl_PreviousYear.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lbl_PreviousYear, "lbl_PreviousYear");
        this.lbl_PreviousYear.Name = "lbl_PreviousYear";
        // 
        // pnlPresets
        // 
        resources.ApplyResources(this.pnlPresets, "pnlPresets");
        this.pnlPresets.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlPresets.Controls.Add(this.pillsControl);
        this.pnlPresets.Controls.Add(this.lblPresets);
        this.pnlPresets.Name = "pnlPresets";
        // 
        // pillsControl
        // 
        this.pillsControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pillsControl.Appearance.Font")));
        this.pillsControl.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.pillsControl, "pillsControl");
        this.pillsControl.Focusable = true;
        this.pillsControl.Name = "pillsControl";
        this.pillsControl.SelectedPillId = null;
        this.pillsControl.SingleScrollPanel = true;
        this.pillsControl.WrapPills = false;
        // 
        // lblPresets
        // 
        this.lblPresets.AllowHtmlString = true;
        this.lblPresets.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblPresets.Appearance.Font")));
        this.lblPresets.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.lblPresets, "lblPresets");
        this.lblPresets.Name = "lblPresets";
        // 
        // DateRangeControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlPresets);
        this.Controls.Add(this.panelPreviousYear);
        this.Controls.Add(this.panelFiscalYear);
        this.Name = "DateRangeControl";
        ((System.ComponentModel.ISupportInitialize)(this.panelFiscalYear)).EndInit();
        this.panelFiscalYear.ResumeLayout(false);
        this.panelFiscalYear.PerformLayout();
        this.lp_PreviousYear.ResumeLayout(false);
        this.lp_PreviousYear.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chk_fixedDates.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelPreviousYear)).EndInit();
        this.panelPreviousYear.ResumeLayout(false);
        this.panelPreviousYear.PerformLayout();
        this.lp_FiscalYear.ResumeLayout(false);
        this.lp_FiscalYear.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dateFromPY.Properties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFromPY.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateToPY.Properties.CalendarTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateToPY.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlPresets)).EndInit();
        this.pnlPresets.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private ObbenixPanelControl panelFiscalYear;
    private System.Windows.Forms.TableLayoutPanel lp_PreviousYear;
    private DevExpress.XtraEditors.ObbenixDateEdit dateTo;
    private DevExpress.XtraEditors.LabelControl lbl_From;
    private DevExpress.XtraEditors.LabelControl lbl_To;
    private DevExpress.XtraEditors.ObbenixDateEdit dateFrom;
    private DevExpress.XtraEditors.LabelControl lbl_FiscalYear;
    private ObbenixPanelControl panelPreviousYear;
    private System.Windows.Forms.TableLayoutPanel lp_FiscalYear;
    private DevExpress.XtraEditors.ObbenixDateEdit dateToPY;
    private DevExpress.XtraEditors.LabelControl lbl_FromPY;
    private DevExpress.XtraEditors.ObbenixDateEdit dateFromPY;
    private DevExpress.XtraEditors.LabelControl lbl_ToPY;
    private DevExpress.XtraEditors.LabelControl lbl_PreviousYear;
    private DevExpress.XtraEditors.SimpleButton btn_resetPYDate;
    private ObbenixPanelControl pnlPresets;
    private PillsControl pillsControl;
    private DevExpress.XtraEditors.DescriptionLabel lblPresets;
    private Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl exceptionMessageControlFY;
    private Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.ValidationControl exceptionMessageControlPY;
    private DevExpress.XtraEditors.CheckEdit chk_fixedDates;
}
