using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Views.Reporting.Printing;
using Obbenix.Fa.Client.Views.Services;

namespace Obbenix.Fa.Client.Views.Reporting.Attachments;

/// <summary>
/// The preview of an attachment: the report preview, whose bar the attachment's configuration view
/// takes into its own. An attachment exports as PDF only, so the export menu is hidden and saving
/// asks for a PDF file.
/// </summary>
public class AttachmentPreviewView : ReportPreviewView, IViewFor<AttachmentPreviewViewModel>
{
    public AttachmentPreviewView()
    {
        ExportSubItem.Visibility = BarItemVisibility.Never;
    }

    protected override ISaveReportFileDialogService? CreateSaveReportFileDialogService(IWin32Window owner) => new PdfSaveFileDialogService(owner);

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AttachmentPreviewViewModel ViewModel
    {
        get => ((IViewFor)this).ViewModel as AttachmentPreviewViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }
}
