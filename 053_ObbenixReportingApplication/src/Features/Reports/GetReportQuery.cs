/*
 * Loads a single report by id through IReportsQuery after validating that the id is not empty,
 * turning a missing report into a NotFoundException.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

/// <summary>
/// Tagged with the same reporting.reports.open permission as the body query.
/// </summary>
[RequirePermission("reporting.reports.open")]
public record GetReportQuery(Guid ReportId) : QueryBase<ReportDto>;

public sealed class GetReportQueryValidator : AbstractValidator<GetReportQuery>
{
    public GetReportQueryValidator(IStringLocalizer<GetReportQueryValidator> localizer) =>
        RuleFor(x => x.ReportId).NotEmpty().WithMessage(x => localizer["ReportId is required"]);
}

internal sealed class GetReportQueryHandler : IRequestHandler<GetReportQuery, ReportDto>
{
    private readonly IReportsQuery _reportsQuery;

    public GetReportQueryHandler(IReportsQuery reportsQuery)
    {
        _reportsQuery = reportsQuery;
    }

    /// <summary>
    /// Unlike the body endpoint, which returns 404 from the controller, a null here is raised as an
    /// exception inside the handler.
    /// </summary>
    public async Task<ReportDto> Handle(GetReportQuery request, CancellationToken cancellationToken) =>
        await _reportsQuery.GetReportByIdAsync(request.ReportId, cancellationToken)
            ?? throw new NotFoundException("Report not found");
}
