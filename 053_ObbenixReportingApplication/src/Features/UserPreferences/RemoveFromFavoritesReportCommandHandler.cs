/*
 * Handles the command that removes a report from the calling user's favorites. The report and
 * tenant ids come from the request and the user id from the execution context, each wrapped in a
 * value object before the preferences service makes the change; MediatR's Unit is returned because
 * the command yields no data.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

internal sealed class RemoveFromFavoritesReportCommandHandler(
    IUserReportPreferencesService userReportPreferencesService,
    IExecutionContextAccessor currentUserService)
    : IRequestHandler<RemoveFromFavoritesReportCommand, Unit>
{
    public async Task<Unit> Handle(RemoveFromFavoritesReportCommand request, CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(request.ReportId);
        var userId = UserId.Of(currentUserService.UserId);
        // The tenant here is the request's external id passed on as is, whereas the report-job
        // handler below resolves an internal tenant id through the registry.
        var tenantId = ExternalTenantId.Of(request.TenantId);

        await userReportPreferencesService.RemoveFromFavorites(reportId, userId, tenantId, cancellationToken);
        return Unit.Value;
    }
}
