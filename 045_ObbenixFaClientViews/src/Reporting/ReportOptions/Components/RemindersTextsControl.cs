/*
 * A settings section for reminder texts: an include-address checkbox, a language lookup and four
 * memo boxes bound to CurrentTexts of a receivables reminders view model. AssignTexts sets the
 * view model and wires every binding into the caller's disposables. It also watches
 * CurrentReminderLevel and enables the memo boxes only while a level is set.
 */
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using ReactiveUI;
using System.Reactive.Linq;
using System;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class RemindersTextsControl : SectionControl
{
    /// <summary>
    /// Shared edit height, in pixels, for the four memo boxes.
    /// </summary>
    const int MemoEditHeight = 72;

    CheckEdit chbInclAddressInReport;
    DescriptionLabel lblLanguage;
    RemindersLanguageLookupEditControl languageLookupEditControl;
    LabelMemoEdit tbHeader;
    LabelMemoEdit tbBody;
    LabelMemoEdit tbFooter;
    LabelMemoEdit tbSalutation;

    public RemindersTextsControl()
    {
        InitializeComponent();
    }

    public void AssignTexts(ReceivablesRemindersViewModel vm, CompositeDisposable disposables)
    {
        ViewModel = vm;
        ControlHelper.ApplyResources(this, vm);

        languageLookupEditControl.Assign(vm, disposables);
        chbInclAddressInReport.Bind(vm, "Checked", nameof(vm.InclAddressInReport), disposables);
        this.Bind(vm, x => x.CurrentTexts.Header, v => v.tbHeader.Text).DisposeWith(disposables);
        this.Bind(vm, x => x.CurrentTexts.Body, v => v.tbBody.Text).DisposeWith(disposables);
        this.Bind(vm, x => x.CurrentTexts.Footer, v => v.tbFooter.Text).DisposeWith(disposables);
        this.Bind(vm, x => x.CurrentTexts.Salutation, v => v.tbSalutation.Text).DisposeWith(disposables);
        // WhenAnyValue emits the current level at once, so the enabled state is right from the
        // start; ObserveOn moves the Enabled changes onto the UI thread.
        vm.WhenAnyValue(x => x.CurrentReminderLevel)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(SetEnabled)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// A null level disables only the four memo boxes, while the checkbox and the language lookup
    /// stay usable.
    /// </summary>
    void SetEnabled(Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables.ReminderLevelViewModel level)
    {
        bool enabled = level is not null;

        tbHeader.Enabled = enabled;
        tbBody.Enabled = enabled;
        tbFooter.Enabled = enabled;
        tbSalutation.Enabled = enabled;
    }

    /// <summary>
    /// The SetChildIndex calls near the end leave tbSalutation at the front, so Top docking stacks
    /// the checkbox highest, then the label, lookup, header, body, footer and salutation.
    /// </summary>
    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(RemindersTextsControl));
        tbSalutation = new();
        tbFooter = new();
        tbBody = new();
        tbHeader = new();
        lblLanguage = new();
        languageLookupEditControl = new();
        chbInclAddressInReport = new();
        ((System.ComponentModel.ISupportInitialize)languageLookupEditControl.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chbInclAddressInReport.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // tbSalutation
        // 
        resources.ApplyResources(tbSalutation, "tbSalutation");
        tbSalutation.EditHeight = MemoEditHeight;
        tbSalutation.MaxTextLength = 1000;
        tbSalutation.Name = "tbSalutation";
        // 
        // tbFooter
        // 
        resources.ApplyResources(tbFooter, "tbFooter");
        tbFooter.EditHeight = MemoEditHeight;
        tbFooter.Name = "tbFooter";
        tbFooter.MaxTextLength = 1000;
        // 
        // tbBody
        // 
        resources.ApplyResources(tbBody, "tbBody");
        tbBody.EditHeight = MemoEditHeight;
        tbBody.Name = "tbBody";
        tbBody.MaxTextLength = 1000;
        // 
        // tbHeader
        // 
        resources.ApplyResources(tbHeader, "tbHeader");
        tbHeader.EditHeight = MemoEditHeight;
        tbHeader.MaxTextLength = 1000;
        tbHeader.Name = "tbHeader";
        // 
        // chbInclAddressInReport
        // 
        chbInclAddressInReport.Dock = DockStyle.Top;
        chbInclAddressInReport.Margin = new(0);
        chbInclAddressInReport.MinimumSize = new(537, 24);
        chbInclAddressInReport.Name = "chbInclAddressInReport";
        chbInclAddressInReport.Properties.Appearance.Font = new("Segoe UI", 14F);
        chbInclAddressInReport.Properties.Appearance.Options.UseFont = true;
        chbInclAddressInReport.Size = new(537, 24);
        chbInclAddressInReport.TabIndex = 0;
        // 
        // lblLanguage
        // 
        lblLanguage.Appearance.Font = new("Segoe UI", 14F);
        lblLanguage.Appearance.Options.UseFont = true;
        lblLanguage.Dock = DockStyle.Top;
        lblLanguage.MaximumSize = new(537, 40);
        lblLanguage.MinimumSize = new(537, 40);
        lblLanguage.Name = "lblLanguage";
        lblLanguage.Padding = new(0, 12, 0, 4);
        lblLanguage.Size = new(537, 40);
        lblLanguage.TabIndex = 1;
        // 
        // languageLookupEditControl
        // 
        languageLookupEditControl.Dock = DockStyle.Top;
        languageLookupEditControl.Margin = new(0);
        languageLookupEditControl.MaximumSize = new(537, 32);
        languageLookupEditControl.MinimumSize = new(537, 32);
        languageLookupEditControl.Name = "languageLookupEditControl";
        languageLookupEditControl.Properties.Appearance.Font = new("Segoe UI", 14F);
        languageLookupEditControl.Properties.Appearance.Options.UseFont = true;
        languageLookupEditControl.Size = new(537, 32);
        languageLookupEditControl.TabIndex = 2;
        // 
        // this
        // 
        Appearance.BackColor = (System.Drawing.Color)resources.GetObject("RemindersTextsControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(tbSalutation);
        Controls.Add(tbFooter);
        Controls.Add(tbBody);
        Controls.Add(tbHeader);
        Controls.Add(languageLookupEditControl);
        Controls.Add(lblLanguage);
        Controls.Add(chbInclAddressInReport);
        resources.ApplyResources(this, "$this");
        Name = "RemindersTextsControl";
        Title = "Texts";
        Controls.SetChildIndex(chbInclAddressInReport, 0);
        Controls.SetChildIndex(lblLanguage, 0);
        Controls.SetChildIndex(languageLookupEditControl, 0);
        Controls.SetChildIndex(tbHeader, 0);
        Controls.SetChildIndex(tbBody, 0);
        Controls.SetChildIndex(tbFooter, 0);
        Controls.SetChildIndex(tbSalutation, 0);
        ((System.ComponentModel.ISupportInitialize)languageLookupEditControl.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chbInclAddressInReport.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
