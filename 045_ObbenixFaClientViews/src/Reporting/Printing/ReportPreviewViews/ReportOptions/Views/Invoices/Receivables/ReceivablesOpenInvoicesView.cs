/*
 * Options panel for an open receivables invoice report. The constructor builds five section
 * controls stacked from the top, plus five check options inside the base options section. On
 * activation, each section is bound to the view model, and every subscription is tied to the
 * activation's disposables. The settings section is filled only once the view model reports it is
 * initialized.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

/// <summary>
/// View for settings for receivables invoice.
/// </summary>
public class ReceivablesOpenInvoicesView : ReceivablesOpenInvoicesViewBase
{
    public ReceivablesOpenInvoicesView()
    {
        InitializeComponent();
    }

    /// <inheritdoc/>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every binding below dereferences ViewModel, so a missing one fails here with a clear
        // exception instead of partway through binding.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        baseOptionsControl.Bind(vm, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        // The value date is bound under the "reportDate" key.
        valueDateControl.AssignValueDate(ViewModel, "reportDate", disposables);

        // Ordering values and accounts may not be ready yet, so the settings control waits for
        // Initialized to become true, passing a lazily evaluated "all receivables accounts"
        // caption.
        ViewModel.WhenAnyValue(x => x.Initialized)
            .Where(x => x)
            .Subscribe(_ => settingsControl.AssignSettings(
                ViewModel, ViewModel.AllInvoiceReportOrderValues, ViewModel.Accounts, static () => ReportingLocalization.All_receivables_accounts,
                disposables))
            .DisposeWith(disposables);

        partyRangeControl.Assign(ViewModel.PartiesSelectionViewModel, disposables);
        // The base activation runs after this view's own bindings are in place.
        base.OnWhenActivated(disposables);
    }

    #region designer code

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Docked-top controls are added bottom-first, so valueDateControl, added last, appears
    /// topmost.
    /// </summary>
    private void InitializeComponent()
    {
        baseOptionsControl = new BaseOptionsControl();
        withFrames = new OptionCheckEdit();
        printCurrentDate = new OptionCheckEdit();
        inclInvoiceInPaymentRun = new OptionCheckEdit();
        newPagePerParty = new OptionCheckEdit();
        showRecap = new OptionCheckEdit();
        titleOptionsControl = new TitleOptionsControl();
        valueDateControl = new ValueDateControl();
        partyRangeControl = new PartyButtonEditControl();
        settingsControl = new SettingsControl();
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).BeginInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)inclInvoiceInPaymentRun).BeginInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerParty).BeginInit();
        ((System.ComponentModel.ISupportInitialize)showRecap).BeginInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)valueDateControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)partyRangeControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)settingsControl).BeginInit();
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
        baseOptionsControl.Location = new System.Drawing.Point(0, 664);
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
        baseOptionsControl.TabIndex = 4;
        baseOptionsControl.Title = "Other report options";
        baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // withFrames
        // 
        withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        withFrames.Checked = false;
        withFrames.Dock = System.Windows.Forms.DockStyle.Top;
        withFrames.Location = new System.Drawing.Point(0, 0);
        withFrames.Name = "withFrames";
        withFrames.Option = CommonOption.withFrames;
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
        printCurrentDate.Option = CommonOption.printCurrentDate;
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
        inclInvoiceInPaymentRun.Option = CommonOption.inclInvoiceInPaymentRun;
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
        newPagePerParty.Option = CommonOption.newPagePerParty;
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
        showRecap.Option = CommonOption.showRecap;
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
        titleOptionsControl.Location = new System.Drawing.Point(0, 464);
        titleOptionsControl.Name = "titleOptionsControl";
        titleOptionsControl.PaddingBottom = 20;
        titleOptionsControl.PaddingSpace = 12;
        titleOptionsControl.PaddingTop = 16;
        titleOptionsControl.SelectionStyle = Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
        titleOptionsControl.Size = new System.Drawing.Size(537, 200);
        titleOptionsControl.SubTitle = "Subtitle";
        titleOptionsControl.TabIndex = 3;
        titleOptionsControl.Title = "Header and footer";
        titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // valueDateControl
        // 
        valueDateControl.Appearance.BackColor = System.Drawing.Color.White;
        valueDateControl.Appearance.Options.UseBackColor = true;
        valueDateControl.AutoSize = true;
        valueDateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        valueDateControl.Dock = System.Windows.Forms.DockStyle.Top;
        valueDateControl.Location = new System.Drawing.Point(0, 0);
        valueDateControl.Name = "valueDateControl";
        valueDateControl.PaddingBottom = 20;
        valueDateControl.PaddingSpace = 12;
        valueDateControl.PaddingTop = 16;
        valueDateControl.Size = new System.Drawing.Size(537, 132);
        valueDateControl.SubTitle = "Value date";
        valueDateControl.TabIndex = 0;
        valueDateControl.Title = "Value date";
        valueDateControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // partyRangeControl
        // 
        partyRangeControl.Appearance.BackColor = System.Drawing.Color.White;
        partyRangeControl.Appearance.Options.UseBackColor = true;
        partyRangeControl.AutoSize = true;
        partyRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        partyRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
        partyRangeControl.Location = new System.Drawing.Point(0, 132);
        partyRangeControl.Name = "partyRangeControl";
        partyRangeControl.PaddingBottom = 20;
        partyRangeControl.PaddingSpace = 12;
        partyRangeControl.PaddingTop = 16;
        partyRangeControl.Size = new System.Drawing.Size(537, 132);
        partyRangeControl.SubTitle = "Subtitle";
        partyRangeControl.TabIndex = 1;
        partyRangeControl.Title = "Party";
        partyRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // settingsControl
        // 
        settingsControl.Appearance.BackColor = System.Drawing.Color.White;
        settingsControl.Appearance.Options.UseBackColor = true;
        settingsControl.AutoSize = true;
        settingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        settingsControl.Dock = System.Windows.Forms.DockStyle.Top;
        settingsControl.Location = new System.Drawing.Point(0, 264);
        settingsControl.Name = "settingsControl";
        settingsControl.PaddingBottom = 20;
        settingsControl.PaddingSpace = 12;
        settingsControl.PaddingTop = 16;
        settingsControl.SelectionStyle = SettingsControl.SettingsSelectionStyle.WithOrderingAndAccounts;
        settingsControl.Size = new System.Drawing.Size(537, 200);
        settingsControl.SubTitle = "Subtitle";
        settingsControl.TabIndex = 2;
        settingsControl.Title = "Settings";
        settingsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;
        // 
        // ReceivablesOpenInvoicesView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(baseOptionsControl);
        Controls.Add(titleOptionsControl);
        Controls.Add(settingsControl);
        Controls.Add(partyRangeControl);
        Controls.Add(valueDateControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "ReceivablesOpenInvoicesView";
        Size = new System.Drawing.Size(537, 816);
        ((System.ComponentModel.ISupportInitialize)baseOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)withFrames).EndInit();
        ((System.ComponentModel.ISupportInitialize)printCurrentDate).EndInit();
        ((System.ComponentModel.ISupportInitialize)inclInvoiceInPaymentRun).EndInit();
        ((System.ComponentModel.ISupportInitialize)newPagePerParty).EndInit();
        ((System.ComponentModel.ISupportInitialize)showRecap).EndInit();
        ((System.ComponentModel.ISupportInitialize)titleOptionsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)valueDateControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)partyRangeControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)settingsControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
    private System.ComponentModel.IContainer? components = null;
    private BaseOptionsControl baseOptionsControl;
    private TitleOptionsControl titleOptionsControl;
    private ValueDateControl valueDateControl;
    private PartyButtonEditControl partyRangeControl;
    private SettingsControl settingsControl;
    private OptionCheckEdit withFrames;
    private OptionCheckEdit printCurrentDate;
    private OptionCheckEdit inclInvoiceInPaymentRun;
    private OptionCheckEdit newPagePerParty;
    private OptionCheckEdit showRecap;
}
