/*
 * Reuses AttachmentConfigureView's layout and behaviour and exposes its view model typed as
 * ReportJobAttachmentConfigureViewModel for IViewFor.
 */
using System.ComponentModel;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

namespace Obbenix.Fa.Client.Views.Reporting.Attachments;

public class ReportJobAttachmentConfigureView : AttachmentConfigureView, IViewFor<ReportJobAttachmentConfigureViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ReportJobAttachmentConfigureViewModel ViewModel 
    {
        // Reads the shared IViewFor slot; returns null when the stored model is another type.
        get => ((IViewFor)this).ViewModel as ReportJobAttachmentConfigureViewModel; 
        // Writes that same slot, so base and typed views share one model.
        set => ((IViewFor)this).ViewModel = value;
    }
}
