/*
 * Immutable records for report jobs: creation and settings carry the same id and four localized
 * texts, while item replacement and ordering refer to items by nullable ids.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public record CreateReportJobDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category
);

/// <summary>
/// ClonedItemPresetId and AutoRefresh default to null when callers leave them out.
/// </summary>
public record ReplaceItemsDto(
    Guid? ReportJobItemId,
    Guid? ReportId,
    Guid? PresetId,
    Guid? AttachmentId,
    ReportJobItemType ReportJobItemType,
    Guid? ClonedItemPresetId = default,
    bool? AutoRefresh = default);

public record ReportJobSettingsDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category
);

public record ReportJobItemsOrderDto(
    Guid? ReportJobItemId,
    int Rownum
);
