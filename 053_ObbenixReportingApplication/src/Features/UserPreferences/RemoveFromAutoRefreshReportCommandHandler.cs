/*
 * Handles the command that takes a report off the current user's auto-refresh list. It wraps three
 * values as value objects: the report id from the request, the user id from the execution context,
 * and the tenant id. It passes them to the report preferences service and returns Unit.
 */
using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;


namespace Obbenix.Reporting.Application.Features.UserPreferences;


internal sealed class RemoveFromAutoRefreshReportCommandHandler(
    IUserReportPreferencesService userReportPreferencesService,
    IExecutionContextAccessor currentUserService) : IRequestHandler<RemoveFromAutoRefreshReportCommand, Unit>
{
    private readonly IUserReportPreferencesService _userReportPreferencesService = userReportPreferencesService;
    private readonly IExecutionContextAccessor _currentUserService = currentUserService;

    public async Task<Unit> Handle(RemoveFromAutoRefreshReportCommand request, CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(request.ReportId);

        UserId userId = UserId.Of(_currentUserService.UserId);

        // The request's tenant Guid is used as-is as an external id, with no registry lookup like
        // the one in the attachment handlers.
        ExternalTenantId tenantId = ExternalTenantId.Of(request.TenantId);


        await _userReportPreferencesService.RemoveFromAutoRefresh(reportId, userId, tenantId, cancellationToken);

        return Unit.Value;
    }
}
