/*
 * Holds attachment ids as an array; record equality compares that array by reference, not
 * contents.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

public record BulkDeleteAttachmentsDto(
    Guid[] AttachmentIds);
