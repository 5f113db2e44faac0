/*
 * Turns a report list request into ReportsQueryOptions and runs it through IReportsQuery, but
 * first checks the caller: admins pass straight through, while other users get results only when
 * the reporting module is visible to their user id.
 */
using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

public record GetReportListQuery(bool? IsDefault, bool OnlyFavorites, string CategoryName, string Name) : QueryBase<IReadOnlyList<ReportDto>>;

internal sealed class GetReportListQueryHandler : IRequestHandler<GetReportListQuery, IReadOnlyList<ReportDto>>
{
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly IReportGroupVisibilityProvider _reportGroupVisibilityProvider;
    private readonly IReportsQuery _reportsQuery;

    public GetReportListQueryHandler(
        IExecutionContextAccessor executionContextAccessor,
        IReportGroupVisibilityProvider reportGroupVisibilityProvider,
        IReportsQuery reportsQuery)
    {
        _executionContextAccessor = executionContextAccessor;
        _reportGroupVisibilityProvider = reportGroupVisibilityProvider;
        _reportsQuery = reportsQuery;
    }

    public async Task<IReadOnlyList<ReportDto>> Handle(GetReportListQuery request, CancellationToken cancellationToken)
    {
        // Short-circuits before any query: a non-admin without module visibility receives an empty
        // list, not an error.
        if (!_executionContextAccessor.IsAdmin &&
            !_reportGroupVisibilityProvider.IsReportingModuleVisible(_executionContextAccessor.UserId))
        {
            return Array.Empty<ReportDto>();
        }

        // Copies the request filters one to one and always sets CheckHiddenAndVisibility, so all
        // four list routes go through that check.
        var options = new ReportsQueryOptions
        {
            IsDefault = request.IsDefault,
            OnlyFavorites = request.OnlyFavorites,
            CategoryName = request.CategoryName,
            Name = request.Name,
            CheckHiddenAndVisibility = true
        };

        return await _reportsQuery.GetReportsAsync(options, cancellationToken);
    }
}
