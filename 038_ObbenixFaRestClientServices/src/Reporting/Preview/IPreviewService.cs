/*
 * Declares preview downloads for reports, report jobs, single report job items and attachments,
 * each returned as a Stream. The default acceptMediaType comes from System.Net.Mime as
 * MediaTypeNames.Application.Pdf, and callers can pass another media type string. printSessionId
 * and date are optional nullable values, and only the report and attachment previews also take an
 * options dictionary.
 */
using System.Net.Mime;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Preview;

public interface IPreviewService
{
    Task<Stream> DownloadReportPreview(Guid reportId, IDictionary<string, object?>? options = null,
        Guid? printSessionId = null,
        string acceptMediaType = MediaTypeNames.Application.Pdf, DateOnly? date = null,
        CancellationToken cancellationToken = default);

    Task<Stream> DownloadReportJobPreview(Guid reportJobId, Guid? printSessionId = null, string acceptMediaType = MediaTypeNames.Application.Pdf,
        DateOnly? date = null, CancellationToken cancellationToken = default);
    
    Task<Stream> DownloadReportJobItemPreview(Guid reportJobId, Guid itemId, Guid? printSessionId = null, string acceptMediaType = MediaTypeNames.Application.Pdf,
        DateOnly? date = null, CancellationToken cancellationToken = default);

    Task<Stream> DownloadAttachmentPreview(Guid attachmentId, IDictionary<string, object?>? options = null,
        Guid? printSessionId = null,
        string acceptMediaType = MediaTypeNames.Application.Pdf, DateOnly? date = null,
        CancellationToken cancellationToken = default);
}
