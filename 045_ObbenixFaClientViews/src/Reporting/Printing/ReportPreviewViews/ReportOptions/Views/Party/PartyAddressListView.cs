/*
 * Options panel for a party address list report, with a fixed width of 537. It stacks a header and
 * footer section above a section with two check options, one for frames and one for printing the
 * current date.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Party;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Party;

public partial class PartyAddressListView : PartyAddressListViewBase
{
    public PartyAddressListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Binds both option sections before the base activation logic runs, and throws if no view
    /// model is set.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel);

        baseOptionsControl.Bind(vm, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
