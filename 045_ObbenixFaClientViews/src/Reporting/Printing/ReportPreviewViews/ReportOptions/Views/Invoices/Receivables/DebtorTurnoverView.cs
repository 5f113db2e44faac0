/*
 * Connects the debtor turnover option controls to the view model when the view activates; the
 * option, title and period controls are set up once, and the settings control is reassigned
 * whenever the ordering values change, all tied to the activation's disposables.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

/// <summary>
/// A view for <see cref="DebtorTurnoverViewModel" /> view model
/// </summary>
public partial class DebtorTurnoverView : DebtorTurnoverViewBase
{
    /// <summary>
    /// Creates a new <see cref="DebtorTurnoverView" />
    /// </summary>
    public DebtorTurnoverView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Called at activation
    /// </summary>
    /// <param name="disposables">a composite disposable</param>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Throws before any control is bound when no view model is set.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
              
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);
        threePeriodControl.AssignPeriod(ViewModel, disposables);

        // WhenAnyValue emits the current value, then each change, so AssignSettings runs at
        // activation and again for every new OrderingValues.
        ViewModel.WhenAnyValue(x => x.OrderingValues)
            .Subscribe(x => settingsControl.AssignSettings(ViewModel, x, disposables))
            .DisposeWith(disposables);
       
        base.OnWhenActivated(disposables);    
    }

}
