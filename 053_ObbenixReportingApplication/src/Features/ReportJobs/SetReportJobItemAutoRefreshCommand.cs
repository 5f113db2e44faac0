/*
 * Changes the auto-refresh flag on a single report job item within one tenant. The handler first
 * loads the item by its id alone, then checks that the item's parent report job belongs to the
 * calling tenant, and only then calls SetAutoRefresh on the entity. The tenant id in the request
 * is external, so the registry maps it to the internal id used in the ReportJobs table before the
 * comparison. Both failure paths throw NotFoundException with the same text. The handler returns
 * Unit.Value and calls no save itself.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// ReportJobId is carried only for the error messages; the ownership check uses the item's own
/// ReportJobId.
/// </summary>
[RequirePermission("reporting.reportjobs.propertyitem")]
public sealed record SetReportJobItemAutoRefreshCommand(
    Guid TenantId,
    Guid ReportJobId,
    Guid ReportJobItemId,
    bool AutoRefresh)
    : TenantCommandBase(TenantId);

internal sealed class SetReportJobItemAutoRefreshCommandHandler
    : IRequestHandler<SetReportJobItemAutoRefreshCommand, Unit>
{
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public SetReportJobItemAutoRefreshCommandHandler(
        TenantReportingDbContext tenantContext,
        ITenantDbRegistry tenantDbRegistry)
    {
        _tenantContext = tenantContext;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(SetReportJobItemAutoRefreshCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no row matches and throws if more than one does;
        // tenant is not part of this filter, which is why the ownership check follows.
        var reportJobItem = await _tenantContext.ReportJobItems
            .SingleOrDefaultAsync(x =>
                x.Id == ReportJobItemId.Of(request.ReportJobItemId), cancellationToken);

        if (reportJobItem is null)
        {
            throw new NotFoundException($"Can't find report job item with id {request.ReportJobItemId} for report job with id {request.ReportJobId}");
        }

        // Must run before SetAutoRefresh so that an item from another tenant is never changed.
        await EnsureItemBelongsToTenant(reportJobItem, request.TenantId, request.ReportJobItemId, request.ReportJobId, cancellationToken);

        reportJobItem.SetAutoRefresh(request.AutoRefresh);

        return Unit.Value;
    }

    private async Task EnsureItemBelongsToTenant(
        ReportJobItem reportJobItem,
        Guid externalTenantId,
        Guid reportJobItemId,
        Guid reportJobId,
        CancellationToken cancellationToken)
    {
        // GetTenantRegistration maps the external tenant id from the request to the internal id
        // stored on report jobs.
        var tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(externalTenantId).Identity.InternalId);
        var exists = await _tenantContext.ReportJobs
            .AnyAsync(x =>
                x.Id == reportJobItem.ReportJobId &&
                x.TenantId == tenantId, cancellationToken);

        if (!exists)
        {
            // Same message as the missing-item case, so a caller cannot tell an absent item from
            // one owned by another tenant.
            throw new NotFoundException($"Can't find report job item with id {reportJobItemId} for report job with id {reportJobId}");
        }
    }
}
