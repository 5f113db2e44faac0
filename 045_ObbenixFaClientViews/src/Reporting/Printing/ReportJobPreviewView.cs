/*
 * A print-preview view for report jobs that reuses the base report preview and binds to a
 * ReportJobPreviewViewModel through ReactiveUI's IViewFor. At runtime it hides the export menu
 * item, and it replaces the save dialog with one that writes PDF files.
 */
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Services;
using System.ComponentModel;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Framework.Framework;

namespace Obbenix.Fa.Client.Views.Reporting.Printing;

public class ReportJobPreviewView : ReportPreviewView, IViewFor<ReportJobPreviewViewModel>
{
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ReportJobPreviewViewModel ViewModel
    {
        // The typed property reads and writes the untyped IViewFor.ViewModel, so both share one
        // stored value. A view model of any other type reads back as null.
        get => ((IViewFor)this).ViewModel as ReportJobPreviewViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    private IContainer components = null;

    public ReportJobPreviewView() : base()
    {
        InitializeComponent();

        // In the designer the constructor returns before hiding the export item, so the item stays
        // visible for editing.
        if (this.IsInDesignMode())
        {
            return;
        }

        ExportSubItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
    }

    protected override ISaveReportFileDialogService? CreateSaveReportFileDialogService(IWin32Window owner)
    {
        return new PdfSaveFileDialogService(owner);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportJobPreviewView));
        this.Name = "ReportJobPreviewView";
        this.Size = new System.Drawing.Size(800, 600);
    }
}
