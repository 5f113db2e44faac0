/*
 * Builds the cost-center amount report options screen and connects it to a
 * CostCenterAmountViewModel on each activation. It follows the same steps as the budget view:
 * resources, commands, column titles, a two-way include-compare binding and the period settings.
 * The difference is that the cost-center range binding and the focus move happen inside the
 * callback given to SubscribeToInitialize, not directly during activation.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts
;

/// <summary>
/// CostCenterAmountViewCUi.
/// </summary>
/// <seealso cref="DevExpress.XtraEditors.XtraUserControl" />
/// <seealso cref="ReactiveUI.IViewFor{CostCenterAmountViewModel}" />
public partial class CostCenterAmountView : BaseAmountView, IViewFor<CostCenterAmountViewModel>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CostCenterAmountView"/> class.
    /// </summary>
    public CostCenterAmountView()
    {
        this.InitializeComponent();

        // Skipped in the designer, where there is no view model to bind.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(disposables =>
        {
            ArgumentNullException.ThrowIfNull(this.ViewModel);
            this.ApplyResources(this.ViewModel);

            // The range binding and the focus on the period control run in this callback, which
            // captures the activation's disposables, so the range binding is released with the
            // other subscriptions.
            Common.Helpers.ControlHelper.SubscribeToInitialize(this.ViewModel, this, null, 0, -1, () =>
            {
                this.costCenterRangeControl.BindCostCenterRange(this.ViewModel.CostCenterRangeViewModel, disposables);
                _ = this.periodDynamicControl.Focus();
            });

            this.BindCommands(this.ViewModel, disposables);
            this.titlesControl.AssignTitles(this.ViewModel, disposables);

            // The checkbox and InclCompare stay in sync both ways until deactivation.
            _ = this.Bind(this.ViewModel, x => x.InclCompare, x => x.chb_InclCompare.Checked)
                .DisposeWith(disposables);

            this.periodDynamicControl.AssignPeriodDynamic(this.ViewModel.Period, disposables);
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
    public CostCenterAmountViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => this.ViewModel;
        // Any object that is not a CostCenterAmountViewModel is stored as null.
        set => this.ViewModel = value as CostCenterAmountViewModel;
    }

    #endregion
}
