/*
 * User control that shows the view model's CurrentVat in a read-only text editor and lets the user
 * pick NewVat from a lookup listing AllVats. Both values are two-way bound with ReactiveUI, and
 * the lookup's list is refilled whenever AllVats changes. All of this is set up only when a view
 * model is assigned through the IViewFor interface setter. Every subscription is released when the
 * control is disposed.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

namespace Obbenix.Fa.Client.Views.Vats.Components.VatMassMutation;

public partial class ChangeVatMutationControl : UserControl, IViewFor<ChangeVatMassMutationViewModel>
{
    object IViewFor.ViewModel
    {
        get => ViewModel;
        set
        {
            // A null assignment is ignored, so the current view model and its bindings stay as
            // they are.
            if (value == null) return;
            ViewModel = value as ChangeVatMassMutationViewModel;
            OnAssignModel();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ChangeVatMassMutationViewModel? ViewModel { get; set; }

    private readonly CompositeDisposable _disposables = new();

    public ChangeVatMutationControl()
    {
        InitializeComponent();
        // Disposing the control disposes the two bindings and the AllVats subscription collected
        // in _disposables.
        Disposed += (_, _) => _disposables.Dispose();
    }

    private void OnAssignModel()
    {
        if (ViewModel == null) return;

        this
            .Bind(ViewModel, x => x.CurrentVat, x => x.editCurrentVat.EditValue)
            .DisposeWith(_disposables);

        this
            .Bind(ViewModel, x => x.NewVat, x => x.editNewVat.EditValue)
            .DisposeWith(_disposables);

        // WhenAnyValue emits the current AllVats on subscription and again on each change, so the
        // list is filled at once and refreshed later.
        ViewModel
            .WhenAnyValue(x => x.AllVats)
            .Subscribe(x =>
            {
                editNewVat.Properties.DataSource = x;
                editNewVat.Properties.DisplayMember = nameof(Vat.Code);
                // Code serves as both the shown text and the stored value, so the bound NewVat
                // receives the selected VAT's code, not the Vat object.
                editNewVat.Properties.ValueMember = nameof(Vat.Code);
            })
            .DisposeWith(_disposables);
    }
}
