/*
 * A section control with one date editor that AssignValueDate binds to a date option of a report
 * options view model.
 */
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

public partial class ValueDateControl : SectionControl
{
    /// <summary>
    /// nameof yields the string "DateTime", which is passed as the first argument of
    /// BindDynamicOptions.
    /// </summary>
    private const string DateTime = nameof(DateTime);
    
    public ValueDateControl()
    {
        this.InitializeComponent();
    }

    public void AssignValueDate(BaseReportOptionsViewModel vm, string vmProperty, CompositeDisposable disposables)
    {
        this.ApplyResources(vm);

        // vmProperty names the entry in vm.Options to bind, and the binding goes into the caller's
        // disposables.
        this.obbenixDateEdit.BindDynamicOptions(DateTime, vm.Options, vmProperty, disposables);
    }
}
