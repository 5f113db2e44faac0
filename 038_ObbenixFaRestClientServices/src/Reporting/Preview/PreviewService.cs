/*
 * Fetches rendered previews of reports, report jobs, single job items and attachments, and returns
 * the response body as a stream. Report and attachment previews are POSTs that carry an options
 * dictionary. Job and item previews are GETs with no body. Every call appends the same optional
 * query string, and asks for PDF unless the caller passes another media type.
 */
using System.Collections.Generic;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Preview;

public class PreviewService : IPreviewService
{
    private readonly RestApiClient _restClient;

    internal PreviewService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// A null options argument becomes an empty dictionary, so this POST always sends a body.
    /// </summary>
    public Task<System.IO.Stream> DownloadReportPreview(Guid reportId, IDictionary<string, object?>? options = null, Guid? printSessionId = null, string? acceptMediaType = "application/pdf", DateOnly? date = null, System.Threading.CancellationToken cancellationToken = default)
        => _restClient.PostWithStreamAsync(ObbenixRoutes.Reporting.Reports.Preview.Client(reportId) + BuildQuery(printSessionId, date), options ?? new Dictionary<string, object?>(), acceptMediaType, cancellationToken);

    public Task<System.IO.Stream> DownloadReportJobPreview(Guid reportJobId, Guid? printSessionId = null, string? acceptMediaType = "application/pdf", DateOnly? date = null, System.Threading.CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.ReportJobs.Preview.Client(reportJobId) + BuildQuery(printSessionId, date), acceptMediaType, cancellationToken);

    public Task<System.IO.Stream> DownloadReportJobItemPreview(Guid reportJobId, Guid itemId, Guid? printSessionId = null, string? acceptMediaType = "application/pdf", DateOnly? date = null, System.Threading.CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.ReportJobs.ItemPreview.Client(reportJobId, itemId) + BuildQuery(printSessionId, date), acceptMediaType, cancellationToken);

    /// <summary>
    /// Same shape as DownloadReportPreview, sent to the attachment preview route.
    /// </summary>
    public Task<System.IO.Stream> DownloadAttachmentPreview(Guid attachmentId, IDictionary<string, object?>? options = null, Guid? printSessionId = null, string? acceptMediaType = "application/pdf", DateOnly? date = null, System.Threading.CancellationToken cancellationToken = default)
        => _restClient.PostWithStreamAsync(ObbenixRoutes.Reporting.Attachments.Preview.Client(attachmentId) + BuildQuery(printSessionId, date), options ?? new Dictionary<string, object?>(), acceptMediaType, cancellationToken);

    /// <summary>
    /// Builds the query suffix from whichever optional values are present. With both it gives
    /// "?printSessionId=&lt;guid&gt;&amp;date=yyyy-MM-dd", with only a date it gives
    /// "?date=yyyy-MM-dd", and with neither it gives an empty string, leaving the route unchanged.
    /// The values are not escaped; a GUID in its default form prints only hex digits and hyphens.
    /// </summary>
    private static string BuildQuery(Guid? printSessionId, DateOnly? date)
    {
        var query = new List<string>();

        if (printSessionId.HasValue)
            query.Add($"printSessionId={printSessionId.Value}");

        if (date.HasValue)
            query.Add($"date={date.Value:yyyy-MM-dd}");

        return query.Count > 0
            ? "?" + string.Join("&", query)
            : string.Empty;
    }
}
