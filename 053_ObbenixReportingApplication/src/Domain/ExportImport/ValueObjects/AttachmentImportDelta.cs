/*
 * Carries the attachments and bodies created by an import together with the existing attachments
 * it updated.
 */
using Obbenix.Reporting.Application.Domain.Attachments;

namespace Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;

public record AttachmentImportDelta(IReadOnlyList<Attachment> NewAttachments, IReadOnlyList<AttachmentBody> NewAttachmentBodies, IReadOnlyList<Attachment> UpdatedAttachments)
{
}
