/*
 * Shows a lookup offering true and false and, on each activation, binds the chosen value two-way
 * to the view model's SingleValue.
 */
using DevExpress.XtraEditors;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using R = Obbenix.Fa.Client.Views.Properties.Resources;


namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues;

public partial class BoolFilterValueView : XtraUserControl, IViewFor<BoolFilterValueViewModel>
{
    public BoolFilterValueView()
    {
        InitializeComponent();

        this.WhenActivated(disposables =>
        {
            // Reassigned on every activation, so the only choices are these two values.
            lookUpEdit1.Properties.DataSource = new List<bool> { true, false };
           
            this.Bind(ViewModel,
                 x => x.SingleValue,
                 x => x.lookUpEdit1.EditValue)
                .DisposeWith(disposables);
        });
    }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A view model of any other type is stored as null rather than throwing.
        set => ViewModel = value as BoolFilterValueViewModel;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BoolFilterValueViewModel? ViewModel { get; set; }
}
