/*
 * Request body for bulk delete, holding the attachment ids to remove.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

public record BulkDeleteAttachmentsDto(Guid[] AttachmentIds);
