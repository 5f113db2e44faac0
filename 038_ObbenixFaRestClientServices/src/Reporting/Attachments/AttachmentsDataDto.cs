/*
 * Wraps a read-only list of attachment data records in one object.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

public record AttachmentsDataDto(
    IReadOnlyList<AttachmentDataDto> Attachments);
