using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables;

partial class PayablesOpenInvoicesDueDateView
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private BaseOptionsControl baseOptionsControl;
    private TitleOptionsControl titleOptionsControl;
    private ValueDateControl valueDateControl;

    private SettingsControl settingsControl;

    private MaturitiesControl maturitiesControl;
    private OptionCheckEdit withFrames;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit inclInvoiceInPaymentRun;
    private OptionCheckEdit newPagePerParty;
    private OptionCheckEdit inclNotAuthorized;
    private OptionCheckEdit showRecap;
    private PartyButtonEditControl partyRangeControl;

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
        this.baseOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.BaseOptionsControl();
        this.withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclInvoiceInPaymentRun = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.newPagePerParty = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.inclNotAuthorized = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.showRecap = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        this.titleOptionsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl();
        this.valueDateControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.ValueDateControl();
        this.settingsControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.SettingsControl();
        this.maturitiesControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.MaturitiesControl();
        this.partyRangeControl = new Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.PartyButtonEditControl();
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclInvoiceInPaymentRun)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.newPagePerParty)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclNotAuthorized)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.showRecap)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.valueDateControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.settingsControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.maturitiesControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.partyRangeControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // baseOptionsControl
        // 
        this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.baseOptionsControl.Appearance.Options.UseBackColor = true;
        this.baseOptionsControl.AutoSize = true;
        this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.baseOptionsControl.Location = new System.Drawing.Point(0, 1000);
        this.baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.baseOptionsControl.Name = "baseOptionsControl";
        this.baseOptionsControl.PaddingBottom = 0;
        this.baseOptionsControl.PaddingSpace = 12;
        this.baseOptionsControl.PaddingTop = 16;
        this.baseOptionsControl.PanelControls.Add(this.withFrames);
        this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
        this.baseOptionsControl.PanelControls.Add(this.inclInvoiceInPaymentRun);
        this.baseOptionsControl.PanelControls.Add(this.newPagePerParty);
        this.baseOptionsControl.PanelControls.Add(this.inclNotAuthorized);
        this.baseOptionsControl.PanelControls.Add(this.showRecap);
        this.baseOptionsControl.Size = new System.Drawing.Size(537, 152);
        this.baseOptionsControl.SubTitle = "Subtitle";
        this.baseOptionsControl.TabIndex = 5;
        this.baseOptionsControl.Title = "Other report options";
        this.baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.withFrames.Checked = false;
        this.withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        this.withFrames.Location = new System.Drawing.Point(0, 0);
        this.withFrames.Name = "withFrames";
        this.withFrames.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        this.withFrames.Size = new System.Drawing.Size(268, 32);
        this.withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.printCurrentDate.Checked = false;
        this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
        this.printCurrentDate.Name = "printCurrentDate";
        this.printCurrentDate.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
        this.printCurrentDate.TabIndex = 1;
        // 
        // inclInvoiceInPaymentRun
        // 
        this.inclInvoiceInPaymentRun.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.inclInvoiceInPaymentRun.Checked = false;
        this.inclInvoiceInPaymentRun.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclInvoiceInPaymentRun.Location = new System.Drawing.Point(0, 32);
        this.inclInvoiceInPaymentRun.Name = "inclInvoiceInPaymentRun";
        this.inclInvoiceInPaymentRun.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvoiceInPaymentRun;
        this.inclInvoiceInPaymentRun.Size = new System.Drawing.Size(268, 32);
        this.inclInvoiceInPaymentRun.TabIndex = 2;
        // 
        // newPagePerParty
        // 
        this.newPagePerParty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.newPagePerParty.Checked = false;
        this.newPagePerParty.Dock = System.Windows.Forms.DockStyle.Top;
        this.newPagePerParty.Location = new System.Drawing.Point(268, 32);
        this.newPagePerParty.Name = "newPagePerParty";
        this.newPagePerParty.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerParty;
        this.newPagePerParty.Size = new System.Drawing.Size(268, 32);
        this.newPagePerParty.TabIndex = 3;
        // 
        // inclNotAuthorized
        // 
        this.inclNotAuthorized.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.inclNotAuthorized.Checked = false;
        this.inclNotAuthorized.Dock = System.Windows.Forms.DockStyle.Top;
        this.inclNotAuthorized.Location = new System.Drawing.Point(0, 64);
        this.inclNotAuthorized.Name = "inclNotAuthorized";
        this.inclNotAuthorized.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclNotAuthorized;
        this.inclNotAuthorized.Size = new System.Drawing.Size(268, 32);
        this.inclNotAuthorized.TabIndex = 4;
        // 
        // showRecap
        // 
        this.showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.showRecap.Checked = false;
        this.showRecap.Dock = System.Windows.Forms.DockStyle.Top;
        this.showRecap.Location = new System.Drawing.Point(268, 64);
        this.showRecap.Name = "showRecap";
        this.showRecap.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
        this.showRecap.Size = new System.Drawing.Size(268, 32);
        this.showRecap.TabIndex = 5;
        // 
        // titleOptionsControl
        // 
        this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.titleOptionsControl.Appearance.Options.UseBackColor = true;
        this.titleOptionsControl.AutoSize = true;
        this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleOptionsControl.Location = new System.Drawing.Point(0, 800);
        this.titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.titleOptionsControl.Name = "titleOptionsControl";
        this.titleOptionsControl.PaddingBottom = 20;
        this.titleOptionsControl.PaddingSpace = 12;
        this.titleOptionsControl.PaddingTop = 16;
        this.titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        this.titleOptionsControl.SubTitle = "Subtitle";
        this.titleOptionsControl.TabIndex = 4;
        this.titleOptionsControl.Title = "Header and footer";
        this.titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // valueDateControl
        // 
        this.valueDateControl.Appearance.BackColor = System.Drawing.Color.White;
        this.valueDateControl.Appearance.Options.UseBackColor = true;
        this.valueDateControl.AutoSize = true;
        this.valueDateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.valueDateControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.valueDateControl.Location = new System.Drawing.Point(0, 0);
        this.valueDateControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.valueDateControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.valueDateControl.Name = "valueDateControl";
        this.valueDateControl.PaddingBottom = 20;
        this.valueDateControl.PaddingSpace = 12;
        this.valueDateControl.PaddingTop = 16;
        this.valueDateControl.Size = new System.Drawing.Size(537, 132);
        this.valueDateControl.SubTitle = "Value date";
        this.valueDateControl.TabIndex = 0;
        this.valueDateControl.Title = "Value date";
        this.valueDateControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // settingsControl
        // 
        this.settingsControl.Appearance.BackColor = System.Drawing.Color.White;
        this.settingsControl.Appearance.Options.UseBackColor = true;
        this.settingsControl.AutoSize = true;
        this.settingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.settingsControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.settingsControl.Location = new System.Drawing.Point(0, 264);
        this.settingsControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.settingsControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.settingsControl.Name = "settingsControl";
        this.settingsControl.PaddingBottom = 20;
        this.settingsControl.PaddingSpace = 12;
        this.settingsControl.PaddingTop = 16;
        this.settingsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices.SettingsControl.SettingsSelectionStyle.WithOrderingAndAccounts;
        this.settingsControl.Size = new System.Drawing.Size(537, 200);
        this.settingsControl.SubTitle = "Subtitle";
        this.settingsControl.TabIndex = 2;
        this.settingsControl.Title = "Settings";
        this.settingsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // maturitiesControl
        // 
        this.maturitiesControl.Appearance.BackColor = System.Drawing.Color.White;
        this.maturitiesControl.Appearance.Options.UseBackColor = true;
        this.maturitiesControl.AutoSize = true;
        this.maturitiesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.maturitiesControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.maturitiesControl.Location = new System.Drawing.Point(0, 464);
        this.maturitiesControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.maturitiesControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.maturitiesControl.Name = "maturitiesControl";
        this.maturitiesControl.PaddingBottom = 20;
        this.maturitiesControl.PaddingSpace = 12;
        this.maturitiesControl.PaddingTop = 16;
        this.maturitiesControl.Size = new System.Drawing.Size(537, 336);
        this.maturitiesControl.SubTitle = "Subtitle";
        this.maturitiesControl.TabIndex = 3;
        this.maturitiesControl.Title = "Maturities";
        this.maturitiesControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // partyRangeControl
        // 
        this.partyRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        this.partyRangeControl.Appearance.Options.UseBackColor = true;
        this.partyRangeControl.AutoSize = true;
        this.partyRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.partyRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.partyRangeControl.Location = new System.Drawing.Point(0, 132);
        this.partyRangeControl.MaximumSize = new System.Drawing.Size(537, 0);
        this.partyRangeControl.MinimumSize = new System.Drawing.Size(537, 0);
        this.partyRangeControl.Name = "partyRangeControl";
        this.partyRangeControl.PaddingBottom = 20;
        this.partyRangeControl.PaddingSpace = 12;
        this.partyRangeControl.PaddingTop = 16;
        this.partyRangeControl.Size = new System.Drawing.Size(537, 132);
        this.partyRangeControl.SubTitle = "Subtitle";
        this.partyRangeControl.TabIndex = 1;
        this.partyRangeControl.Title = "Party";
        this.partyRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        // 
        // PayablesOpenInvoicesDueDateView
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.baseOptionsControl);
        this.Controls.Add(this.titleOptionsControl);
        this.Controls.Add(this.maturitiesControl);
        this.Controls.Add(this.settingsControl);
        this.Controls.Add(this.partyRangeControl);
        this.Controls.Add(this.valueDateControl);
        this.MaximumSize = new System.Drawing.Size(537, 0);
        this.MinimumSize = new System.Drawing.Size(537, 0);
        this.Name = "PayablesOpenInvoicesDueDateView";
        this.Size = new System.Drawing.Size(537, 1152);
        ((System.ComponentModel.ISupportInitialize)(this.baseOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.withFrames)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printCurrentDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclInvoiceInPaymentRun)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.newPagePerParty)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.inclNotAuthorized)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.showRecap)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleOptionsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.valueDateControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.settingsControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.maturitiesControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.partyRangeControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
