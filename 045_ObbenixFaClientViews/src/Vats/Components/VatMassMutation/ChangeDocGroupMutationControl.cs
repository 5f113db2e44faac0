/*
 * User control that edits the view model's DocGroup through a two-way ReactiveUI binding to a text
 * editor, which the designer limits to two characters. The binding is made only when a view model
 * is assigned through the IViewFor interface setter; setting the public ViewModel property
 * directly binds nothing. The binding is released when the control is disposed.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

namespace Obbenix.Fa.Client.Views.Vats.Components.VatMassMutation;

public partial class ChangeDocGroupMutationControl : UserControl, IViewFor<ChangeDocGroupMassMutationViewModel>
{
    object IViewFor.ViewModel
    {
        get => ViewModel;
        set
        {
            // A null assignment is ignored, so the current view model and its binding stay as they
            // are.
            if (value == null) return;
            ViewModel = value as ChangeDocGroupMassMutationViewModel;
            OnAssignModel();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ChangeDocGroupMassMutationViewModel? ViewModel { get; set; }

    private readonly CompositeDisposable _disposables = new();

    public ChangeDocGroupMutationControl()
    {
        InitializeComponent();
        // Disposing the control disposes all bindings collected in _disposables.
        Disposed += (_, _) => _disposables.Dispose();
    }

    private void OnAssignModel()
    {
        // ViewModel is null here when the assigned object was not of the expected type.
        if (ViewModel == null) return;

        this
            .Bind(ViewModel, x => x.DocGroup, x => x.editDocGroup.EditValue)
            .DisposeWith(_disposables);
    }
}
