/*
 * Binds the liquidity-planning option panels to the view model each time the view activates. The
 * panels are base options, title options, value date and due days. Each binding is tied to the
 * activation's disposables, so it ends when the view deactivates.
 */
using System.Reactive.Disposables;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

public partial class LiquidityPlaningView : LiquidityPlaningViewBase, IViewFor<LiquidityPlaningViewModel>
{
    public LiquidityPlaningView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Fails fast before any control is bound, because each call below uses the view model.
        ArgumentNullException.ThrowIfNull(ViewModel);

        this.baseOptionsControl.Bind(ViewModel, disposables);
        this.titleOptionsControl.Bind(ViewModel, disposables);
        // Replaces the "Value date" title set in InitializeComponent.
        this.valueDateControl.Title = "Liquidity";
        this.valueDateControl.AssignValueDate(ViewModel, "valueDate", disposables);
        this.dueDaysControl.AssignDueDays(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
