/*
 * One report in export/import data, with its localized texts, an integer report type and raw
 * content bytes.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.ExportImport;

public record ReportDataDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    int ReportType,
    byte[] Body);
