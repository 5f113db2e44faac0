/*
 * Single-value view that binds SingleValue two-way to a text box whose designer mask accepts whole
 * numbers.
 */
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using ReactiveUI;
using System.ComponentModel;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues.RangeFilters;

public partial class IntegerFilterValueView : DevExpress.XtraEditors.XtraUserControl, IViewFor<IntegerFilterValueViewModel>
{
    public IntegerFilterValueView()
    {
        InitializeComponent();
        this.WhenActivated(disposables =>
        {
        // Text is a string, so values go through ReactiveUI type conversion in both directions;
        // deactivation releases the binding.
        System.Reactive.Disposables.DisposableMixins.DisposeWith(this.Bind(ViewModel,
            x => x.SingleValue,
            x => x.textEdit1.Text)!,
            disposables);
        });
    }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // Any other view model type is stored as null.
        set => ViewModel = value as IntegerFilterValueViewModel;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IntegerFilterValueViewModel? ViewModel { get; set; }
}
