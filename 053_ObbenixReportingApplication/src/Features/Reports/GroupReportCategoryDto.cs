/*
 * Groups report items under one category, holding its name and localized form.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

public record GroupReportCategoryDto(string CategoryName, LocalizedStringDto Category, IReadOnlyList<GroupReportItemDto> Reports);
