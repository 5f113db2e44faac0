/*
 * DevExpress user control that acts as the ReactiveUI view for FiscalYearsViewModel; the
 * constructor only builds the empty designer layout and sets up no bindings.
 */
using DevExpress.XtraEditors;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Client;

namespace Obbenix.Fa.Client.Views.Client.FiscalYear;

/// <summary>
/// View for fiscal years list.
/// </summary>
public partial class FiscalYearsView : XtraUserControl, IViewFor<FiscalYearsViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FiscalYearsViewModel ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A value of any other type, or null, sets ViewModel to null instead of throwing, because
        // of the as cast.
        set => ViewModel = value as FiscalYearsViewModel;
    }

    public FiscalYearsView()
    {
        this.InitializeComponent();

        if (this.IsInDesignMode())
            return;
    }
}
