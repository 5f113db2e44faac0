/*
 * Options panel for a balance amount report, tied to a BalanceAmountViewModel only while the
 * control is active. On activation it applies the view model's resources, subscribes it to
 * initialisation and binds the inherited OK and Close buttons through BindCommands. It then hands
 * the view model to the titles and period sub-controls and two-way binds two checkboxes. Every
 * subscription goes into the activation's disposables, so all of them end together on
 * deactivation.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts
{
    public partial class BalanceAmountView : BaseAmountView, IViewFor<BalanceAmountViewModel>
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BalanceAmountViewModel? ViewModel { get; set; }
        /// <summary>
        /// Untyped access used by ReactiveUI; assigning any other view model type stores null
        /// because of the `as` cast.
        /// </summary>
        object? IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as BalanceAmountViewModel; }

        public BalanceAmountView()
        {
            InitializeComponent();
            // In the designer no view model exists, so the activation wiring is skipped entirely.
            if (this.IsInDesignMode()) { return; }

            this.WhenActivated(disposables =>
            {
                // ViewModel must be set before the control is activated; otherwise activation
                // fails here.
                if (ViewModel == null) { throw new ArgumentNullException(nameof(ViewModel)); }

                this.ApplyResources(ViewModel);

                ViewModel.SubscribeToInitialize(this);
                BindCommands(ViewModel, disposables);
                titlesControl.AssignTitles(ViewModel, disposables);
                // The period sub-control receives only the Period part of the view model.
                periodDynamicControl.AssignPeriodDynamic(ViewModel.Period, disposables);

                // Two-way binding, so toggling the checkbox writes InclCompare and model changes
                // update the checkbox.
                this.Bind(
                        ViewModel,
                        vm => vm.InclCompare,
                        v => v.chb_InclCompare.Checked)
                    .DisposeWith(disposables);

                this.Bind(
                        ViewModel,
                        vm => vm.IsBalanceCF,
                        v => v.chb_balanceCF.Checked)
                    .DisposeWith(disposables);
            });
        }
    }
}
