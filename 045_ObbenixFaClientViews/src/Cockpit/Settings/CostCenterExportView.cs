using DevExpress.XtraEditors;

using ReactiveUI;

using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using Obbenix.Fa.Client.Framework.Presentation.Cockpit;

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

/// <summary>
/// View to export data.
/// </summary>
public partial class CostCenterExportView : XtraUserControl, IViewFor<CostCenterExportViewModel>
{
    /// <summary>
    /// The view model
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CostCenterExportViewModel? ViewModel { get; set; }

    /// <summary>
    /// I view for view model.
    /// </summary>
    /// <value> The object. </value>
    object? IViewFor.ViewModel
    {
        // The interface getter returns the same typed property, so both views of the view model
        // always agree.
        get => ViewModel;
        // A view model of another type becomes null here rather than throwing.
        set => ViewModel = value as CostCenterExportViewModel;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CostCenterExportView"/> class.
    /// </summary>
    public CostCenterExportView()
    {
        InitializeComponent();
        // Fixes the designed width as the minimum width while leaving the minimum height free.
        MinimumSize = new Size(Width, 0);

        // Bindings are skipped in the designer, where there is no view model to bind to.
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// Method is called when view is activated.
    /// </summary>
    /// <param name="disposables"> The <see cref="CompositeDisposable"/>.</param>
    /// <exception cref="ArgumentNullException"> View model is null.</exception>
    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation requires a view model to have been set beforehand.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        // Each binding is disposed on deactivation, so reactivating binds afresh without
        // duplicates.
        this.Bind(ViewModel, x => x.Selection, x => x.tb_Selection.Text)
            .DisposeWith(disposables);

        this.Bind(ViewModel, x => x.Format, x => x.tb_Format.Text)
            .DisposeWith(disposables);

        btn_Close.BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);

        btn_Ok.BindCommand(ViewModel.OkCommand)
            .DisposeWith(disposables);
    }
}
