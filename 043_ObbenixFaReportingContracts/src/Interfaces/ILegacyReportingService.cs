/*
 * Declares the asynchronous operations a legacy reporting backend exposes, each scoped to a tenant
 * id and cancellable through a token. Callers list reports, read, preview and save per-report
 * options held as plain strings, fetch report and attachment bodies and job items, and check
 * whether an item can be reached, with the result returned as an ItemAvailability value.
 */
using Obbenix.Fa.Reporting.Contracts.Models;

namespace Obbenix.Fa.Reporting.Contracts.Interfaces;

public interface ILegacyReportingService
{
    /// <summary>
    /// Filters by a list of integer report type codes and a language code, returning a read-only
    /// list.
    /// </summary>
    Task<IReadOnlyList<LegacyReportInfoDto>> GetLegacyReports(
        Guid tenantId,
        string userId,
        IReadOnlyList<int> reportTypes,
        string languageCode,
        CancellationToken cancellationToken);

    /// <summary>
    /// Takes the same report id and valid-from date pair that SaveLegacyReportOptions receives,
    /// with options carried as one string instead of a typed model.
    /// </summary>
    Task<string> GetLegacyReportOptions(
        Guid tenantId,
        Guid reportId,
        DateOnly validFromDate,
        CancellationToken cancellationToken);

    /// <summary>
    /// Unlike the read and save methods, this takes no date and turns an options string into
    /// another string.
    /// </summary>
    Task<string> GetLegacyPreviewOptions(
        Guid tenantId,
        Guid reportId,
        string options,
        CancellationToken cancellationToken);

    Task SaveLegacyReportOptions(
        Guid tenantId,
        Guid reportId,
        DateOnly validFromDate,
        string options,
        CancellationToken cancellationToken);

    Task<LegacyReportBodyDto> GetReportBody(
        Guid tenantId,
        Guid reportId,
        CancellationToken cancellationToken);

    /// <summary>
    /// Gets the report job items for a legacy job.
    /// </summary>
    Task<IReadOnlyList<LegacyReportJobItemDto>> GetLegacyReportJobDetails(
        Guid tenantId,
        Guid reportJobId,
        DateOnly validFromDate,
        string localizationLanguage,
        CancellationToken cancellationToken);

    /// <summary>
    /// Gets the printable legacy report job items for a legacy job.
    /// </summary>
    Task<IReadOnlyList<LegacyReportJobItemDto>> GetLegacyReportJobPrintableItems(
        Guid tenantId,
        Guid reportJobId,
        DateOnly validFromDate,
        string localizationLanguage,
        CancellationToken cancellationToken);

    Task<LegacyAttachmentBodyDto> GetAttachmentBody(
        Guid tenantId,
        Guid attachmentId,
        CancellationToken cancellationToken);

    Task<LegacyAttachmentDto> GetAttachment(
        Guid tenantId,
        Guid attachmentId,
        CancellationToken cancellationToken);

    /// <summary>
    /// The result separates an item that does not exist from one the given tenant cannot see.
    /// </summary>
    Task<ItemAvailability> GetReportAvailability(
        Guid tenantId,
        Guid reportId,
        CancellationToken cancellationToken);

    Task<ItemAvailability> GetAttachmentAvailability(
        Guid tenantId,
        Guid attachmentId,
        CancellationToken cancellationToken);

    /// <summary>
    /// A job item is addressed by both the job id and its own item id.
    /// </summary>
    Task<ItemAvailability> GetReportJobItemAvailability(
        Guid tenantId,
        Guid reportJobId,
        Guid itemId,
        CancellationToken cancellationToken);
}
