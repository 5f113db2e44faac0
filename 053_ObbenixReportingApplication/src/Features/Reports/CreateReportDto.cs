/*
 * Request body for both report creation routes. It has no IsDefault field because each route
 * supplies that flag.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

public record CreateReportDto(
        Guid ReportId,
        LocalizedStringDto Title,
        LocalizedStringDto SubTitle,
        LocalizedStringDto Description,
        LocalizedStringDto Category,
        int ReportType
    );
