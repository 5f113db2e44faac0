/*
 * DevExpress user control that acts as the ReactiveUI view for ClientsViewModel; the constructor
 * only builds the empty designer layout and sets up no bindings.
 */
using DevExpress.XtraEditors;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Client;

namespace Obbenix.Fa.Client.Views.Client;

/// <summary>
/// View for client list.
/// </summary>
public partial class ClientView : XtraUserControl, IViewFor<ClientsViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ClientsViewModel ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A value that is not a ClientsViewModel, including null, leaves ViewModel null because of
        // the as cast.
        set => ViewModel = value as ClientsViewModel;
    }

    public ClientView()
    {
        this.InitializeComponent();

        if (this.IsInDesignMode())
            return;
    }
}
