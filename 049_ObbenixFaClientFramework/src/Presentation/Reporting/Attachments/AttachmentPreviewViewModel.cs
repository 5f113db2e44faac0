/*
 * Previews one attachment, chosen by the id given at construction, and builds on the shared report
 * preview base. The constructor resolves the notification manager, wires initialization messages
 * from it and starts RefreshCommand. Export later passes the same manager and id to the preview
 * service.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

public class AttachmentPreviewViewModel : BaseReportPreviewViewModel
{
    private INotificationManager? _notificationManager;
    private readonly Guid AttachmentId;

    public AttachmentPreviewViewModel(Guid attachmentId)
    {
        this.AttachmentId = attachmentId;
        _notificationManager = this.GetRequiredService<INotificationManager>();

        // The manager is resolved first so this call and later exports use the same instance.
        this.GetInitializationMessageFrom(_notificationManager);

        // The subscription from ExecInitCommand is tied to Disposables, so it ends when the view
        // model is disposed.
        this.ExecInitCommand(RefreshCommand).DisposeWith(Disposables);
    }

    protected override async Task<String> OnExportReport(ExportTarget target)
    {
        // Only Pdf is accepted. Any other target throws before the preview service is resolved.
        if (target != ExportTarget.Pdf)
        {
            throw new NotSupportedException($"Export target '{target}' is not supported.");
        }

        var previewService = this.GetRequiredService<IReportPreviewService>();
        ArgumentNullException.ThrowIfNull(previewService, nameof(previewService));
        return await previewService.ExportAttachment(_notificationManager, AttachmentId, target, CultureInfo, CancellationToken);
    }
}
