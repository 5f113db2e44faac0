/*
 * Wires the liquidity-levels option panel to its view model on activation. The date range,
 * chart-of-accounts, other-options and header/footer controls each get the view model and the
 * activation's disposables before the base activation runs.
 */
using System.Reactive.Disposables;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa;

public partial class LiquidityLevelsView : Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views.LiquidityLevelsViewBase
{
    public LiquidityLevelsView()
    {
        InitializeComponent();
    }


    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Fails fast here, since every binding below reads from ViewModel.
        ArgumentNullException.ThrowIfNull(ViewModel);

        dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        coaSelectionControl.Bind(ViewModel, disposables);

        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
