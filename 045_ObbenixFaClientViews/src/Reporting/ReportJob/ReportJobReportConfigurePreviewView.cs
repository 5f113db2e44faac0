/*
 * Adapts the report configure-preview view for report jobs. It retypes ViewModel, drops the
 * preview padding, and adjusts the base controls after the base activation logic has run.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Views.Interfaces;
using Obbenix.Fa.Client.Views.Reporting.Reports;

namespace Obbenix.Fa.Client.Views.Reporting.ReportJob;

public partial class ReportJobReportConfigurePreviewView : ReportConfigurePreviewView, IViewFor<ReportJobReportConfigurePreviewViewModel>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportJobReportConfigurePreviewView"/> class.
    /// </summary>
    public ReportJobReportConfigurePreviewView()
    {
        InitializeComponent();
    }

    #endregion Constructors
    #region Properties

    #region IViewFor implementation

    /// <summary>
    /// This hides the base ViewModel and reads and writes through IViewFor.ViewModel, so both share
    /// one value; a view model of another type reads back as null.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ReportJobReportConfigurePreviewViewModel ViewModel { get => ((IViewFor)this).ViewModel as ReportJobReportConfigurePreviewViewModel; set => ((IViewFor)this).ViewModel = value; }

    #endregion IViewFor implementation

    public override Padding PreviewPadding => Padding.Empty;
    #endregion Properties

    #region Methods

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // The base setup runs first, so the padding and bar visibility set below are applied after
        // it.
        base.OnWhenActivated(disposables);
        ArgumentNullException.ThrowIfNull(ViewModel);

        panelHotOptions.Padding = new Padding(0, 0, 0, 16);

        // With the standalone bar dock hidden, OnMergeBars is called so the view's bars are merged
        // elsewhere.
        standaloneBarDockControl.Visible = false;
        ((IBarView)this).OnMergeBars();
    }

    #endregion Methods
}
