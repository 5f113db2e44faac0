namespace Obbenix.Reporting.Application.Features.ExportImport;

/// <summary>
/// ObbenixVersion defaults to null when the export does not record a version.
/// </summary>
public record AttachmentsDataDto(IReadOnlyList<AttachmentDataDto> Attachments, string ObbenixVersion = null);
