/*
 * Report list item with display strings beside a localized title, the report type as its numeric
 * id, favorite, auto-refresh and default flags, and preset summaries with localized names.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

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
    IReadOnlyList<ReportPresetInfo> Presets);

public record ReportPresetInfo(
    Guid PresetId,
    string PresetName,
    LocalizedStringDto LocalizedPresetName);
