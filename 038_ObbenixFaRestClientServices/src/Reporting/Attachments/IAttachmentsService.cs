/*
 * Declares the attachment contract: creating an attachment record, uploading and downloading its
 * body as a stream, linking it to a template, and reading or changing settings and tenant
 * visibility. It also covers cloning, single and bulk deletion, and exporting or importing
 * attachments as streams. The Reports namespace import supplies ReportDto, which GetTemplate and
 * GetAllTemplates return.
 */
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

public interface IAttachmentsService
{
    Task<AttachmentDto> CreateAttachment(CreateAttachmentDto dto, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// fileName defaults to null, so a body can be uploaded without giving a name.
    /// </summary>
    Task UploadAttachmentBody(Guid id, Stream stream, string? fileName = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// templateId is nullable, so callers may pass null; what null means is left to the
    /// implementation.
    /// </summary>
    Task UpdateAttachmentTemplate(Guid id, Guid? templateId, CancellationToken cancellationToken = default);

    Task<Stream> DownloadAttachmentBody(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Both filters are optional and default to null; GetFavoritesAttachments takes the same pair.
    /// </summary>
    Task<IReadOnlyList<AttachmentDto>> GetAttachments(string? categoryName = null, string? name = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets attachment by id. Returns default if id is not found
    /// </summary>
    Task<AttachmentDto> GetAttachment(Guid id,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<TitleAttachmentDto>> GetAttachmentsTitles(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<AttachmentDto>> GetFavoritesAttachments(string? categoryName = null, string? name = null,
        CancellationToken cancellationToken = default);

    Task<AttachmentSettingsDto> GetAttachmentSettings(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes only the source id and returns an AttachmentDto for the copy.
    /// </summary>
    Task<AttachmentDto> CloneAttachment(Guid id,  CancellationToken cancellationToken = default);

    Task UpdateAttachmentSettings(Guid id, AttachmentSettingsDto settings, CancellationToken cancellationToken = default);

    Task DeleteAttachment(Guid id, CancellationToken cancellationToken = default);

    Task<ReportDto> GetTemplate(Guid id, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<ReportDto>> GetAllTemplates(CancellationToken cancellationToken = default);
    
    Task<AttachmentVisibilityDto> GetAttachmentVisibility(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes an array of tenant ids for one attachment in a single call.
    /// </summary>
    Task MakeVisibleForTenants(Guid id, Guid[] tenantIds, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<AdminAttachmentDto>> GetAdminAttachments(CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a batch given as an array of ids, unlike DeleteAttachment, which takes one id.
    /// </summary>
    Task BulkDeleteAttachments(Guid[] attachmentIds, CancellationToken cancellationToken = default);

    Task UnassignAttachment(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// The four export calls differ only by scope: no argument, all attachments, one attachment id,
    /// or one category name. Each returns a Stream.
    /// </summary>
    Task<Stream> ExportAttachments(CancellationToken cancellationToken = default);
    
    Task<Stream> ExportAllAttachments(CancellationToken cancellationToken = default);
    
    Task<Stream> ExportAttachmentsById(Guid attachmentId, CancellationToken cancellationToken = default);
    
    Task<Stream> ExportAttachmentsByCategory(string categoryName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a Stream and returns no result.
    /// </summary>
    Task ImportAttachments(Stream stream, CancellationToken cancellationToken = default);
}
