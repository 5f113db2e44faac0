/*
 * Builds the budget-amount report options screen and connects its controls to a
 * BudgetAmountViewModel each time the view is activated. The view applies resources, the
 * initialize subscription, commands and column titles, then binds the include-compare checkbox
 * both ways and hands the period settings to the period control. The budget selector is set up
 * from the view model's Budgets list and the current budget id. Every subscription is tied to the
 * activation's disposables, so it ends when the view deactivates.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts
;

/// <summary>
/// BudgetAmountViewCUi.
/// </summary>
/// <seealso cref="DevExpress.XtraEditors.XtraUserControl" />
/// <seealso cref="ReactiveUI.IViewFor{BudgetAmountViewModel}" />
public partial class BudgetAmountView : BaseAmountView, IViewFor<BudgetAmountViewModel>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BudgetAmountView"/> class.
    /// </summary>
    public BudgetAmountView()
    {
        this.InitializeComponent();

        // Designer hosts supply no view model, so only the controls are built there and no
        // activation wiring is registered.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(disposables =>
        {
            // A ViewModel must be assigned before activation; without one this throws before any
            // binding is made.
            ArgumentNullException.ThrowIfNull(this.ViewModel);
            this.ApplyResources(this.ViewModel);
            Common.Helpers.ControlHelper.SubscribeToInitialize(this.ViewModel, this);
            this.BindCommands(this.ViewModel, disposables);
            this.titlesControl.AssignTitles(this.ViewModel, disposables);

            // Two-way binding, so toggling the checkbox updates InclCompare and a view-model
            // change updates the checkbox.
            _ = this.Bind(this.ViewModel, x => x.InclCompare, x => x.chb_InclCompare.Checked)
                .DisposeWith(disposables);

            this.periodDynamicControl.AssignPeriodDynamic(this.ViewModel.Period, disposables);

            // WhereNotNull skips null values, so the budget control is set up only once Budgets
            // has a list and is set up again on each later non-null change.
            _ = this.ViewModel.WhenAnyValue(x => x.Budgets)
                .WhereNotNull()
                .Subscribe(x =>
                {
                    this.budgetDynamicControl.AssignBudget(
                        this.ViewModel,
                        x => x.Budgets,
                        x => x.CurrentBudgetFID,
                        disposables);
                })
                .DisposeWith(disposables);
        });
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the view model.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BudgetAmountViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => this.ViewModel;
        // The as-cast turns a view model of any other type into null instead of throwing.
        set => this.ViewModel = value as BudgetAmountViewModel;
    }

    #endregion
}
