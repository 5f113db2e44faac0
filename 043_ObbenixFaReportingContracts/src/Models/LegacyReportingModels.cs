/*
 * Records and the availability status returned by the legacy reporting interface.
 */
namespace Obbenix.Fa.Reporting.Contracts.Models;

public enum ItemAvailability
{
    Available = 0,
    NotFound = 1,
    NotVisibleToTenant = 2
}

/// <summary>
/// AttachmentId and TemplateId are nullable here, while LegacyAttachmentDto requires a TemplateId.
/// </summary>
public record LegacyReportJobItemDto(
    Guid ReportId,
    Guid ItemId,
    string Name,
    int Type,
    string Options,
    Guid? AttachmentId,
    Guid? TemplateId,
    ItemAvailability Availability);

public record LegacyAttachmentBodyDto(byte[] Data);

public record LegacyAttachmentDto(
    Guid AttachmentId,
    string Name,
    string Options,
    Guid TemplateId);
