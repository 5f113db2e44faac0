using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Extensions;

using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dialogs;
using Obbenix.Fa.Client.Views.Extensions;

namespace Obbenix.Fa.Client.Views.Cockpit;

/// <summary>
/// An control that is similar to message box
/// </summary>
public partial class ConfirmDialogView : XtraUserControl, IViewFor<ConfirmDialogViewModel>
{
    /// <summary>
    /// Gets or sets the view model.
    /// </summary>
    /// <value>
    /// The view model.
    /// </value>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ConfirmDialogViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A model of any other type is stored as null.
        set => ViewModel = value as ConfirmDialogViewModel;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfirmDialogView" /> class.
    /// </summary>
    public ConfirmDialogView()
    {
        InitializeComponent();
        // The designer skips activation, so it needs no view model.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(disposables =>
        {
            // The view model must be assigned before activation.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
            // WhenAnyValue emits the current Message at once, then each change, so the designer
            // text is replaced on activation.
            ViewModel!
                .WhenAnyValue(x => x.Message)
                .Subscribe(x => lbl_Message.Text = x);
        });
    }
}
