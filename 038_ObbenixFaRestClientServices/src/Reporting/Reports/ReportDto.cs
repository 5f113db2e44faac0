/*
 * Positional records carrying report data: a report with its localized title and a read-only list
 * of presets, the fields for creating a report, a single cloned id, and a string id paired with a
 * localized value.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

public record ReportDto(
    Guid Id,
    string Title,
    string SubTitle,
    string Description,
    string Category,
    int ReportType,
    bool IsFavorite,
    bool AutoRefresh,
    bool IsDefault,
    LocalizedStringDto TitleLocalization,
    IReadOnlyList<ReportPresetInfo> Presets
);

public record ReportPresetInfo(
    Guid PresetId,
    string PresetName,
    LocalizedStringDto LocalizedPresetName
);

public record CloneReportDto(
    Guid ClonedReportId
);

/// <summary>
/// Unlike ReportDto, every text field here is a LocalizedStringDto rather than a plain string,
/// while ReportType stays a raw int.
/// </summary>
public record CreateReportDto(
    Guid ReportId,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    int ReportType
);

public record LocalizationStringDto(
    string Id,
    LocalizedStringDto Value
);
