/*
 * Wraps the attachment endpoints under reporting/attachments as typed calls on a RestApiClient
 * handed in by the internal constructor. Most methods map to a single HTTP verb and route, with
 * the attachment id placed in the path and any payload sent as a small DTO. The PDF body upload
 * and the migration import instead build multipart form content, which they own and dispose once
 * the awaited request finishes. Migration exports return raw streams, and import posts back to the
 * route that ExportAttachments reads from.
 */
using Obbenix.Fa.Shared.Routes;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

/// <summary>
/// Service for managing PDF attachments including metadata, body uploads, and visibility.
/// </summary>
public class AttachmentsService : IAttachmentsService
{
    /// <summary>
    /// Every method sends its request through this client, and the class holds no other state.
    /// </summary>
    private readonly RestApiClient _restClient;

    internal AttachmentsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }
    /// <summary>
    /// Create a new attachment with metadata
    /// </summary>
    public async Task<AttachmentDto> CreateAttachment(CreateAttachmentDto dto, CancellationToken cancellationToken = default)
        => await _restClient.PostWithResultAsync<CreateAttachmentDto, AttachmentDto>("reporting/attachments", dto, cancellationToken);

    /// <summary>
    /// Upload or replace the PDF body for an attachment (uses multipart/form-data)
    /// </summary>
    public async Task UploadAttachmentBody(Guid id, Stream stream, string? fileName = null, CancellationToken cancellationToken = default)
    {
        // Checked first so that a null stream fails here rather than inside the multipart content.
        if (stream is null)
            throw new ArgumentNullException(nameof(stream));

        // Rewinds a seekable stream so that one the caller has just written is sent from its
        // start; a non-seekable stream is sent from wherever it currently stands.
        if (stream.CanSeek)
            stream.Position = 0;

        // Disposing the multipart content when the method ends also disposes the StreamContent
        // part and, with it, the caller's stream, so that stream cannot be reused after the
        // upload.
        using var content = new MultipartFormDataContent();
        var streamContent = new StreamContent(stream);

        // The part is always labelled application/pdf, whatever the stream actually holds.
        streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/pdf");

        // The form field is named file; with fileName left null the part's file name becomes
        // attachment.pdf, so UploadAttachmentBody(id, s) sends the field file with file name
        // attachment.pdf.
        content.Add(streamContent, "file", fileName ?? "attachment.pdf");

        // Awaiting here keeps content alive until the request completes; returning the task
        // without awaiting would let the using dispose the content too early.
        await _restClient.PostContentAsync($"reporting/attachments/{id}/body", content, cancellationToken);
    }

    /// <summary>
    /// Sends a body with a single TemplateId property; a null templateId is passed through as that
    /// property's value rather than being left out by this code.
    /// </summary>
    public Task UpdateAttachmentTemplate(Guid id, Guid? templateId, CancellationToken cancellationToken = default)
        => _restClient.PutAsync($"reporting/attachments/{id}/template", new { TemplateId = templateId }, cancellationToken);

    /// <summary>
    /// Download the stored PDF body for an attachment.
    /// </summary>
    public Task<Stream> DownloadAttachmentBody(Guid id, CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync($"reporting/attachments/{id}/body", cancellationToken);

    /// <summary>
    /// Both filters are optional; FilterQuery.Build turns them into text that is appended to the
    /// base route, the same step used by GetFavoritesAttachments, so both lists filter in the same
    /// way.
    /// </summary>
    public Task<IReadOnlyList<AttachmentDto>> GetAttachments(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
    {
        var baseRoute = "reporting/attachments";
        var route = baseRoute
            + FilterQuery.Build(categoryName, name);

        return _restClient.GetAsync<IReadOnlyList<AttachmentDto>>(route, cancellationToken);
    }

    public Task<AttachmentDto> GetAttachment(Guid id, CancellationToken cancellationToken = default)
        => _restClient.GetAsync<AttachmentDto>($"reporting/attachments/{id}", cancellationToken);

    public Task<IReadOnlyList<TitleAttachmentDto>> GetAttachmentsTitles(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<TitleAttachmentDto>>("reporting/attachments/titles", cancellationToken);
    /// <summary>
    /// Filters exactly as GetAttachments does, but against the favorites route.
    /// </summary>
    public Task<IReadOnlyList<AttachmentDto>> GetFavoritesAttachments(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
    {
        var baseRoute = "reporting/attachments/favorites";

        var route = baseRoute
            + FilterQuery.Build(categoryName, name);

        return _restClient.GetAsync<IReadOnlyList<AttachmentDto>>(route, cancellationToken);
    }

    public Task<AttachmentSettingsDto> GetAttachmentSettings(Guid id, CancellationToken cancellationToken = default)
        => _restClient.GetAsync<AttachmentSettingsDto>($"reporting/attachments/{id}/settings", cancellationToken);
    /// <summary>
    /// POSTs without a request body and returns the AttachmentDto that PostWithResultAsync yields
    /// for the clone.
    /// </summary>
    public Task<AttachmentDto> CloneAttachment(Guid id, CancellationToken cancellationToken = default)
        => _restClient.PostWithResultAsync<AttachmentDto>($"reporting/attachments/{id}/clone", cancellationToken);

    /// <summary>
    /// Pairs with GetAttachmentSettings on the same {id}/settings route, using PUT here and GET
    /// there.
    /// </summary>
    public Task UpdateAttachmentSettings(Guid id, AttachmentSettingsDto settings, CancellationToken cancellationToken = default)
        => _restClient.PutAsync($"reporting/attachments/{id}/settings", settings, cancellationToken);

    public Task DeleteAttachment(Guid id, CancellationToken cancellationToken = default)
        => _restClient.DeleteAsync($"reporting/attachments/{id}", cancellationToken);

    public Task<ReportDto> GetTemplate(Guid id, CancellationToken cancellationToken = default)
        => _restClient.GetAsync<ReportDto>($"reporting/attachments/{id}/template", cancellationToken);

    public Task<IReadOnlyList<ReportDto>> GetAllTemplates(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<ReportDto>>("reporting/attachments/templates", cancellationToken);

    /// <summary>
    /// The {id}/visibility route is read here, granted to tenants by MakeVisibleForTenants with
    /// POST, and cleared by UnassignAttachment with DELETE.
    /// </summary>
    public Task<AttachmentVisibilityDto> GetAttachmentVisibility(Guid id, CancellationToken cancellationToken = default)
        => _restClient.GetAsync<AttachmentVisibilityDto>($"reporting/attachments/{id}/visibility", cancellationToken);

    /// <summary>
    /// The tenant ids are wrapped in AttachmentTenantsDto and sent as the POST body.
    /// </summary>
    public Task MakeVisibleForTenants(Guid id, Guid[] tenantIds, CancellationToken cancellationToken = default)
        => _restClient.PostAsync($"reporting/attachments/{id}/visibility", new AttachmentTenantsDto(tenantIds), cancellationToken);

    public Task<IReadOnlyList<AdminAttachmentDto>> GetAdminAttachments(CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<AdminAttachmentDto>>("reporting/attachments/admin", cancellationToken);

    /// <summary>
    /// Sends the ids in a POST body through BulkDeleteAttachmentsDto rather than issuing DELETE
    /// requests, under the same admin route prefix as GetAdminAttachments.
    /// </summary>
    public Task BulkDeleteAttachments(Guid[] attachmentIds, CancellationToken cancellationToken = default)
        => _restClient.PostAsync("reporting/attachments/admin/bulk-delete", new BulkDeleteAttachmentsDto(attachmentIds), cancellationToken);

    public Task UnassignAttachment(Guid id, CancellationToken cancellationToken = default)
        => _restClient.DeleteAsync($"reporting/attachments/{id}/visibility", cancellationToken);

    /// <summary>
    /// Export routes come from ObbenixRoutes rather than literals; nothing in this class disposes
    /// the returned stream, so the caller reads it and disposes it.
    /// </summary>
    public Task<Stream> ExportAttachments(CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.Attachments.MigrationDataAll.Client(), cancellationToken);

    /// <summary>
    /// Uses the all-tenants variant of the route that ExportAttachments uses.
    /// </summary>
    public Task<Stream> ExportAllAttachments(CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.Attachments.MigrationDataAllTenants.Client(), cancellationToken);

    /// <summary>
    /// Client(attachmentId) places the id into the route.
    /// </summary>
    public Task<Stream> ExportAttachmentsById(Guid attachmentId, CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.Attachments.MigrationDataById.Client(attachmentId), cancellationToken);

    public Task<Stream> ExportAttachmentsByCategory(string categoryName, CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.Attachments.MigrationDataByCategory.Client(categoryName), cancellationToken);

    /// <summary>
    /// Posts migration data under the form field FormFile with file name migrationData, to the same
    /// route that ExportAttachments reads with GET.
    /// </summary>
    public async Task ImportAttachments(Stream stream, CancellationToken cancellationToken = default)
    {
        // The boundary is built from the current local time, formatted with the invariant culture,
        // so it differs between calls; the stream is not rewound and is sent from its current
        // position, and disposing content disposes it too.
        using var content = new MultipartFormDataContent($"MigrationData----{DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture)}")
        {
            { new StreamContent(stream), "FormFile", "migrationData" }
        };

        await _restClient.PostContentAsync(ObbenixRoutes.Reporting.Attachments.MigrationDataAll.Client(), content, cancellationToken);
    }
}
