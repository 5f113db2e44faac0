/*
 * Wires a cost-center range view model to the "from" and "to" lookup editors, a validation message
 * control and a reset button declared in the designer part. After construction, a caller must
 * invoke BindCostCenterRange, which turns the view model's cost centers into CostCenterItem rows
 * and binds both editors' EditValue to the view model's from and to codes. Every subscription it
 * creates goes into the caller's CompositeDisposable, so disposing that ends all of them.
 */
namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    using System;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
    using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
    using DevExpress.XtraEditors;
    using ReactiveUI;
    using System.Linq;
    using Obbenix.Fa.Client.Views.Common.Helpers;
    using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

    public partial class CostCenterRangeControl : SectionControl
    {
        public CostCenterRangeControl()
        {
            InitializeComponent();
        }

        public void BindCostCenterRange(
            CostCenterRangeViewModelBase vm,
            CompositeDisposable disposables)
        {
            ViewModel = vm;

            ControlHelper.ApplyResources(this, vm, null);

            // Convert your domain objects to view items
            var costCenterItems = vm.CostCenters.Select(item => new CostCenterItem(
                item.Id,
                item.Code,
                item.Name,
                !string.IsNullOrEmpty(item.Code) ? $"{item.Code} - {item.Name}" : item.Name
            )).ToList();

            // Both editors get the same list instance, so they always offer identical rows; a row
            // with code "100" and name "Sales" shows as "100 - Sales", while an empty or null code
            // shows only the name.
            lookUpEditCCFrom.Properties.DataSource = costCenterItems;
            lookUpEditCCFrom.Properties.DisplayMember = nameof(CostCenterItem.DisplayText);
            // The editor's value is the Code string rather than Id, which is why it can bind to
            // the view model's code properties.
            lookUpEditCCFrom.Properties.ValueMember = nameof(CostCenterItem.Code);

            lookUpEditCCTo.Properties.DataSource = costCenterItems;
            lookUpEditCCTo.Properties.DisplayMember = nameof(CostCenterItem.DisplayText);
            lookUpEditCCTo.Properties.ValueMember = nameof(CostCenterItem.Code);

            // Binding
            lookUpEditCCFrom.Bind(
                vm,
                "EditValue",
                nameof(CostCenterRangeViewModelBase.CostCenterCodeFrom),
                disposables: disposables);

            lookUpEditCCTo.Bind(
                vm,
                "EditValue",
                nameof(CostCenterRangeViewModelBase.CostCenterCodeTo),
                disposables: disposables);

            exeptionMessageControl.Bind(
                vm.Validation,
                disposables: disposables);

            // Once ResetView stops executing, focus moves to the reset button.
            vm
                .ResetView
                .IsExecuting
                .Where(isExecuting => !isExecuting)
                .Subscribe(x =>
                {
                    btn_reset.Focus();
                })
                .DisposeWith(disposables);

            // BindCommand runs ResetView on click and, as ReactiveUI does, ties the button's
            // enabled state to the command's CanExecute.
            btn_reset
                .BindCommand(vm.ResetView)
                .DisposeWith(disposables);
        }

        /// <summary>
        /// Simple view-layer record for UI binding
        /// </summary>
        public record CostCenterItem(
            int Id,
            string Code,
            string Name,
            string DisplayText
        );
    }
}
