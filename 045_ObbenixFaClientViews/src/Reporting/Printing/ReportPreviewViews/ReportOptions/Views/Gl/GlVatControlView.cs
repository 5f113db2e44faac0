using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Gl;

/// <summary>
/// View für die Druckoptionen der MWST-Kontrolle.
/// </summary>
public partial class GlVatControlView :
    GlVatControlViewBase,
    IViewFor<GlVatControlViewModel>
{
    /// <summary>
    /// Standard-Konstruktor
    /// </summary>
    public GlVatControlView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Bereitet alle Komponenten für die Verwendung vor.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // ViewModel must be set before activation; both option controls bind to it, so a missing
        // view model fails here rather than inside a binding.
        ArgumentNullException.ThrowIfNull(ViewModel);
        // Bindings are registered in disposables, so they are released when the view deactivates.
        baseOptionsControl.Bind(ViewModel, disposables);
        titleOptionsControl.Bind(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }
}
