/*
 * Applies a new display order to report job items. The handler collects the non-null item ids,
 * loads the matching items of the given report job within the caller's tenant in one query, then
 * sets each item's order number from its Rownum. An id without a loaded match throws
 * NotFoundException.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// Rownum becomes the item's order number; an entry with a null ReportJobItemId is skipped by the
/// handler.
/// </summary>
public record ReportJobItemsOrderDto(Guid? ReportJobItemId, int Rownum);

internal sealed class SetReportJobItemsOrderCommandHandler : IRequestHandler<SetReportJobItemsOrderCommand, Unit>
{
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public SetReportJobItemsOrderCommandHandler(
        TenantReportingDbContext tenantContext,
        ITenantDbRegistry tenantDbRegistry
    )
    {
        _tenantContext = tenantContext;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(SetReportJobItemsOrderCommand request, CancellationToken cancellationToken)
    {
        // Null ids are dropped so the Contains filter holds only real ids; for example, items
        // (A,1) and (null,2) yield just A.
        var itemIds = request.Items
            .Where(x => x.ReportJobItemId.HasValue)
            .Select(x => ReportJobItemId.Of(x.ReportJobItemId!.Value))
            .ToList();

        var reportJobId = ReportJobId.Of(request.ReportJobId);
        // Jobs are matched on the registry's internal id for the tenant, not on the request's
        // tenant Guid.
        var tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);

        // Loads only items that belong to this report job of the caller's tenant, so an id from
        // another job or tenant is not matched and fails below as not found.
        var reportJobItems = await _tenantContext.ReportJobItems
            .Where(x => itemIds.Contains(x.Id) && x.ReportJobId == reportJobId
                        && _tenantContext.ReportJobs.Any(j => j.Id == reportJobId && j.TenantId == tenantId))
            .ToListAsync(cancellationToken);

        foreach (var dto in request.Items)
        {
            // If the same id appears twice in the request, the same item is updated twice and the
            // later Rownum wins.
            if (dto.ReportJobItemId.HasValue)
            {
                (reportJobItems.SingleOrDefault(x => x.Id == ReportJobItemId.Of(dto.ReportJobItemId.Value))
                 ?? throw new NotFoundException($"Can't find report job item with id {dto.ReportJobItemId}")
                ).SetOrderNumber(dto.Rownum);
            }
        }

        return Unit.Value;
    }
}
