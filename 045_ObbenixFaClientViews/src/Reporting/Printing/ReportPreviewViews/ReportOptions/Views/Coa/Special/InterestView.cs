/*
 * Binds the interest report's option panels to the view model each time the view activates. The
 * date range, base options and title options controls are bound directly. The account selector is
 * assigned again whenever the view model's Accounts value changes to a non-null one. Every binding
 * and subscription is added to the activation's disposables, so it ends when the view deactivates.
 */
using System.Reactive.Disposables;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.Localization.Controls;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

public partial class InterestView : InterestViewBase, IViewFor<InterestViewModel>
{
    public InterestView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Fails fast before any control is bound, because every call below dereferences the view
        // model.
        ArgumentNullException.ThrowIfNull(ViewModel);

        this.dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
        this.baseOptionsControl.Bind(ViewModel, disposables);
        this.titleOptionsControl.Bind(ViewModel, disposables);

        // Null Accounts values are skipped. The label for the all-accounts choice is passed as a
        // delegate, not as a string.
        ViewModel.WhenAnyValue(x => x.Accounts)
            .WhereNotNull()
            .Subscribe(x => this.accountControl.AssignAccount(x, ViewModel, () => ReportingLocalization.All_Accounts_with_an_interest_scale, disposables))
            .DisposeWith(disposables);

        base.OnWhenActivated(disposables);
    }
}
