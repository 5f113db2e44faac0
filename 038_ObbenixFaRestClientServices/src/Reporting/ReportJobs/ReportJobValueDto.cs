/*
 * Describes one report job item: its optional report, preset and attachment Guids, titles, type
 * and state flags.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

/// <summary>
/// The last four parameters have defaults, so callers may omit them; FileName defaults to "" and
/// the rest to null.
/// </summary>
public record ReportJobValueDto
(
    Guid ReportJobItemId,
    Guid? ReportId,
    Guid? PresetId,
    Guid? AttachmentId,
    ReportJobItemType ReportJobItemType,
    string ReportTitle,
    string ReportSubTitle,
    string ReportDescription,
    LocalizedStringDto ItemDescriptionLoc,
    string PresetTitle,
    int ReportType,
    bool IsFavorite,
    bool HasBody,
    bool IsMissing,
	bool? IsDefaultReport = null,
    bool? IsAutoRefresh = null,
    Guid? ClonedItemPresetId = null,
    string FileName=""
);
