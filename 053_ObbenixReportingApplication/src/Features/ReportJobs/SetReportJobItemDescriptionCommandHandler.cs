/*
 * Changes a report job item's description, but only after checking that the item exists and that
 * its parent report job belongs to the caller's tenant. Handle loads the item by id.
 * EnsureItemBelongsToTenant then turns the external tenant id into an internal one through the
 * registry and looks for the parent job under that tenant. Both failures throw NotFoundException
 * with the same message, so a missing item and an item owned by another tenant look the same to
 * the caller. The description changes on the tracked entity only after both checks pass.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
namespace Obbenix.Reporting.Application.Features.ReportJobs;
internal sealed class SetReportJobItemDescriptionCommandHandler
    : IRequestHandler<SetReportJobItemDescriptionCommand, Unit>
{
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public SetReportJobItemDescriptionCommandHandler(
        TenantReportingDbContext tenantContext,
        ITenantDbRegistry tenantDbRegistry)
    {
        _tenantContext = tenantContext;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(SetReportJobItemDescriptionCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no item matches, and it throws if more than one
        // item has the same id.
        var reportJobItem = await _tenantContext.ReportJobItems.SingleOrDefaultAsync(
            x => x.Id == ReportJobItemId.Of((Guid?)request.ReportJobItemId),
            cancellationToken);

        if (reportJobItem == null)
            throw new NotFoundException($"Can't find report job item with id {request.ReportJobItemId} for report job with id {request.ReportJobId}");

        await EnsureItemBelongsToTenant(reportJobItem, request.TenantId, request.ReportJobItemId, request.ReportJobId, cancellationToken);

        reportJobItem.SetDescription(LocalizedString.Of(request.Description));

        return Unit.Value;
    }

    private async Task EnsureItemBelongsToTenant(
     Domain.ReportJobs.ReportJobItem reportJobItem,
     Guid externalTenantId,
     Guid reportJobItemId,
     Guid reportJobId,
     CancellationToken cancellationToken)
    {
        // The command carries the external tenant id, and the registry maps it to the internal id
        // that ReportJobs rows are stored under.
        var internalId = _tenantDbRegistry
            .GetTenantRegistration(externalTenantId).Identity.InternalId;

        var tenantId = TenantId.Of(internalId);

        // The ownership check uses the item's own ReportJobId, while request.ReportJobId appears
        // only in the error text.
        bool itemExists = await _tenantContext.ReportJobs
            .AnyAsync(x => x.Id == reportJobItem.ReportJobId
                        && x.TenantId == tenantId,
                        cancellationToken);

        if (!itemExists)
            throw new NotFoundException($"Can't find report job item with id {reportJobItemId} for report job with id {reportJobId}");
    }
}
