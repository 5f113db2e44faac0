/*
 * Command with the fields needed to create a report, gated by the create permission. IsDefault
 * says whether the report is a default or a custom one.
 */
using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

[RequirePermission("reporting.reports.create")]
public record CreateReportCommand(
        Guid ReportId,
        LocalizedStringDto Title,
        LocalizedStringDto SubTitle,
        LocalizedStringDto Description,
        LocalizedStringDto Category,
        int ReportType,
        bool IsDefault) : CommandBase<Unit>;
