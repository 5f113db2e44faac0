using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

partial class ReceivablesOpenInvoicesDueDateView
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Dieser Abschnitt wird vom Komponenten-Designer verwendet;

    private void InitializeComponent()
    {
        baseOptionsControl = new BaseOptionsControl();
        withFrames = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        printCurrentDate = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        inclInvoiceInPaymentRun = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        newPagePerParty = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        showRecap = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit();
        titleOptionsControl = new TitleOptionsControl();
        valueDateControl = new ValueDateControl();
        settingsControl = new SettingsControl();
        maturitiesControl = new MaturitiesControl();
        partyRangeControl = new PartyButtonEditControl();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclInvoiceInPaymentRun).BeginInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerParty).BeginInit();
        ((System.ComponentModel.ISupportInitialize)showRecap).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)valueDateControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)settingsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)maturitiesControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)partyRangeControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // baseOptionsControl
        // 
        baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        baseOptionsControl.Appearance.Options.UseBackColor = true;
        baseOptionsControl.AutoSize = true;
        baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        baseOptionsControl.Location = new System.Drawing.Point(0, 1000);
        baseOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        baseOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        baseOptionsControl.Name = "baseOptionsControl";
        baseOptionsControl.PaddingBottom = 0;
        baseOptionsControl.PaddingSpace = 12;
        baseOptionsControl.PaddingTop = 16;
        baseOptionsControl.PanelControls.Add(withFrames);
        baseOptionsControl.PanelControls.Add(printCurrentDate);
        baseOptionsControl.PanelControls.Add(inclInvoiceInPaymentRun);
        baseOptionsControl.PanelControls.Add(newPagePerParty);
        baseOptionsControl.PanelControls.Add(showRecap);
        baseOptionsControl.Size = new System.Drawing.Size(537, 152);
        baseOptionsControl.SubTitle = "Subtitle";
        baseOptionsControl.TabIndex = 5;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
        withFrames.Size = new System.Drawing.Size(268, 32);
        withFrames.TabIndex = 0;
        // 
        // printCurrentDate
        // 
        printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        printCurrentDate.Checked = false;
        printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
        printCurrentDate.Location = new System.Drawing.Point(268, 0);
        printCurrentDate.Name = "printCurrentDate";
        printCurrentDate.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
        printCurrentDate.Size = new System.Drawing.Size(268, 32);
        printCurrentDate.TabIndex = 1;
        // 
        // inclInvoiceInPaymentRun
        // 
        inclInvoiceInPaymentRun.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        inclInvoiceInPaymentRun.Checked = false;
        inclInvoiceInPaymentRun.Dock = System.Windows.Forms.DockStyle.Top;
        inclInvoiceInPaymentRun.Location = new System.Drawing.Point(0, 32);
        inclInvoiceInPaymentRun.Name = "inclInvoiceInPaymentRun";
        inclInvoiceInPaymentRun.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.inclInvoiceInPaymentRun;
        inclInvoiceInPaymentRun.Size = new System.Drawing.Size(268, 32);
        inclInvoiceInPaymentRun.TabIndex = 2;
        // 
        // newPagePerParty
        // 
        newPagePerParty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        newPagePerParty.Checked = false;
        newPagePerParty.Dock = System.Windows.Forms.DockStyle.Top;
        newPagePerParty.Location = new System.Drawing.Point(268, 32);
        newPagePerParty.Name = "newPagePerParty";
        newPagePerParty.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.newPagePerParty;
        newPagePerParty.Size = new System.Drawing.Size(268, 32);
        newPagePerParty.TabIndex = 3;
        // 
        // showRecap
        // 
        showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        showRecap.Checked = false;
        showRecap.Dock = System.Windows.Forms.DockStyle.Top;
        showRecap.Location = new System.Drawing.Point(0, 64);
        showRecap.Name = "showRecap";
        showRecap.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showRecap;
        showRecap.Size = new System.Drawing.Size(268, 32);
        showRecap.TabIndex = 4;
        // 
        // titleOptionsControl
        // 
        titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
        titleOptionsControl.Appearance.Options.UseBackColor = true;
        titleOptionsControl.AutoSize = true;
        titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        titleOptionsControl.Location = new System.Drawing.Point(0, 800);
        titleOptionsControl.MaximumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.MinimumSize = new System.Drawing.Size(537, 0);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 4;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // valueDateControl
        // 
        valueDateControl.Appearance.BackColor = System.Drawing.Color.White;
        valueDateControl.Appearance.Options.UseBackColor = true;
        valueDateControl.AutoSize = true;
        valueDateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        valueDateControl.Dock = System.Windows.Forms.DockStyle.Top;
        valueDateControl.Location = new System.Drawing.Point(0, 0);
        valueDateControl.MaximumSize = new System.Drawing.Size(537, 0);
        valueDateControl.MinimumSize = new System.Drawing.Size(537, 0);
        valueDateControl.Name = "valueDateControl";
        valueDateControl.PaddingBottom = 20;
        valueDateControl.PaddingSpace = 12;
        valueDateControl.PaddingTop = 16;
        valueDateControl.Size = new System.Drawing.Size(537, 132);
        valueDateControl.SubTitle = "Value date";
        valueDateControl.TabIndex = 0;
        valueDateControl.Title = "Value date";
        valueDateControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // settingsControl
        // 
        settingsControl.Appearance.BackColor = System.Drawing.Color.White;
        settingsControl.Appearance.Options.UseBackColor = true;
        settingsControl.AutoSize = true;
        settingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        settingsControl.Dock = System.Windows.Forms.DockStyle.Top;
        settingsControl.Location = new System.Drawing.Point(0, 264);
        settingsControl.MaximumSize = new System.Drawing.Size(537, 0);
        settingsControl.MinimumSize = new System.Drawing.Size(537, 0);
        settingsControl.Name = "settingsControl";
        settingsControl.PaddingBottom = 20;
        settingsControl.PaddingSpace = 12;
        settingsControl.PaddingTop = 16;
        settingsControl.SelectionStyle = SettingsControl.SettingsSelectionStyle.WithOrderingAndAccounts;
        settingsControl.Size = new System.Drawing.Size(537, 200);
        settingsControl.SubTitle = "Subtitle";
        settingsControl.TabIndex = 2;
        settingsControl.Title = "Settings";
        settingsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // maturitiesControl
        // 
        maturitiesControl.Appearance.BackColor = System.Drawing.Color.White;
        maturitiesControl.Appearance.Options.UseBackColor = true;
        maturitiesControl.AutoSize = true;
        maturitiesControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        maturitiesControl.Dock = System.Windows.Forms.DockStyle.Top;
        maturitiesControl.Location = new System.Drawing.Point(0, 464);
        maturitiesControl.MaximumSize = new System.Drawing.Size(537, 0);
        maturitiesControl.MinimumSize = new System.Drawing.Size(537, 0);
        maturitiesControl.Name = "maturitiesControl";
        maturitiesControl.PaddingBottom = 20;
        maturitiesControl.PaddingSpace = 12;
        maturitiesControl.PaddingTop = 16;
        maturitiesControl.Size = new System.Drawing.Size(537, 336);
        maturitiesControl.SubTitle = "Subtitle";
        maturitiesControl.TabIndex = 3;
        maturitiesControl.Title = "Maturities";
        maturitiesControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // partyRangeControl
        // 
        partyRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        partyRangeControl.Appearance.Options.UseBackColor = true;
        partyRangeControl.AutoSize = true;
        partyRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        partyRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        partyRangeControl.Location = new System.Drawing.Point(0, 132);
        partyRangeControl.MaximumSize = new System.Drawing.Size(537, 0);
        partyRangeControl.MinimumSize = new System.Drawing.Size(537, 0);
        partyRangeControl.Name = "partyRangeControl";
        partyRangeControl.PaddingBottom = 20;
        partyRangeControl.PaddingSpace = 12;
        partyRangeControl.PaddingTop = 16;
        partyRangeControl.Size = new System.Drawing.Size(537, 132);
        partyRangeControl.SubTitle = "Subtitle";
        partyRangeControl.TabIndex = 1;
        partyRangeControl.Title = "Party";
        partyRangeControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // ReceivablesOpenInvoicesDueDateView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(maturitiesControl);
        Controls.Add(settingsControl);
        Controls.Add(partyRangeControl);
        Controls.Add(valueDateControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537,0);
        Name = "ReceivablesOpenInvoicesDueDateView";
        Size = new System.Drawing.Size(537, 1152);
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclInvoiceInPaymentRun).EndInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerParty).EndInit();
        ((System.ComponentModel.ISupportInitialize)showRecap).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)valueDateControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)settingsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)maturitiesControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)partyRangeControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private BaseOptionsControl baseOptionsControl;
    private TitleOptionsControl titleOptionsControl;
    private ValueDateControl valueDateControl;
    private SettingsControl settingsControl;
    private MaturitiesControl maturitiesControl;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit withFrames;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit printCurrentDate;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit inclInvoiceInPaymentRun;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit newPagePerParty;
    private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions.OptionCheckEdit showRecap;
    private PartyButtonEditControl partyRangeControl;
}
