/*
 * Declares the report job contract: creating, listing, reading and removing jobs, and changing job
 * settings and item presets, descriptions, auto-refresh and order. It also covers cloning and
 * exporting or importing jobs as streams. Preset calls exchange ReportPresetDto from
 * ReportPresets.Dto, and texts use LocalizedStringDto from Common. Items inside a job are
 * addressed by the job id plus an item id.
 */
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public interface IReportJobService
{
    Task<ReportJobDetailDto> CreateReportJob(CreateReportJobDto dto, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns an IReadOnlyCollection with optional category and name filters, while
    /// GetReportJobsSettings and ReplaceItems return a mutable List.
    /// </summary>
    Task<IReadOnlyCollection<ReportJobDto>> GetReportJobs(
        string? categoryName = null,
        string? name = null,
        CancellationToken cancellationToken = default);
    
    Task<IReadOnlyCollection<ReportJobDto>> GetFavoritesReportJobs(
        string? categoryName = null,
        string? name = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Lists jobs linked to one attachment id.
    /// </summary>
    Task<IReadOnlyCollection<ReportJobDto>> GetReportJobsByAttachment(Guid attachmentId,  CancellationToken cancellationToken = default);

    Task UpdateReportJobSettings(Guid id, ReportJobSettingsDto settings, CancellationToken cancellationToken = default);

    Task<ReportJobSettingsDto> GetReportJobSettings(Guid id, CancellationToken cancellationToken = default);

    Task<List<ReportJobSettingsDto>> GetReportJobsSettings(CancellationToken cancellationToken = default);

    Task<ReportJobDetailDto> GetReportJob(Guid id, CancellationToken cancellationToken = default);

    Task RemoveReportJob(Guid id, CancellationToken cancellationToken = default);

    Task<List<ReportJobValueDto>> ReplaceItems(Guid id, List<ReplaceItemsDto> items, CancellationToken cancellationToken = default);

    Task<ReportPresetDto> GetPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default);

    Task<ReportPresetDto> GetLocalizedPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a report id as well as a preset id and date, unlike the plain preset lookups, which
    /// take only the preset id and date.
    /// </summary>
    Task<ReportPresetDto> ResetReportJobPresetsDictionary(Guid reportId, Guid presetId, DateTime date,
        CancellationToken cancellationToken = default);

    Task ReplaceReportJobItemPreset(Guid presetId, Guid newPresetId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Values are passed as a string-keyed dictionary of nullable objects.
    /// </summary>
    Task SaveReportJobItemPresetValue(Guid presetId, DateTime date, IDictionary<string, object?> presetValue,
        CancellationToken cancellationToken = default);

    Task SetReportJobItemDescription(Guid id, Guid itemId, LocalizedStringDto description, CancellationToken cancellationToken = default);
    
    Task SetReportJobItemAutoRefresh(Guid id, Guid itemId, bool autoRefresh, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Takes the whole new order as one list of ReportJobItemsOrderDto for the job.
    /// </summary>
    Task SetReportJobItemsOrder(Guid id, List<ReportJobItemsOrderDto> items, CancellationToken cancellationToken = default);
   
    /// <summary>
    /// The caller supplies the id for the clone as well as the source id.
    /// </summary>
    Task<ReportJobDetailDto> CloneReportJob(Guid sourceReportJobId, Guid cloneReportJobId, CancellationToken cancellationToken = default);
    Task<Stream> ExportReportJob(Guid id, CancellationToken cancellationToken = default);

    Task<Stream> ExportAllReportJobs(CancellationToken cancellationToken = default);

    /// <summary>
    /// ImportReportJob returns a list of Guids, while ImportReportJobs returns nothing.
    /// </summary>
    Task<IReadOnlyList<Guid>> ImportReportJob(Stream stream, CancellationToken cancellationToken = default);
    
    Task ImportReportJobs(Stream stream, CancellationToken cancellationToken = default);
}

/// <summary>
/// Neither member has an explicit value, so Report is 0 and Attachment is 1.
/// </summary>
public enum ReportJobItemType
{
    Report,
    Attachment,
}
