/*
 * Builds a per-tenant snapshot of the VAT projection. The handler resolves the current tenant,
 * reads its posting checkpoint, and counts its VAT summaries, postings and reports. A tenant with
 * no checkpoint yet is reported as Initialized at position 0, with null dates and no error.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using CheckPointState = Obbenix.Fa.Vats.Domain.Write.Entities.CheckPointState;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

public record GetVatProjectionStateQuery : QueryBase<VatProjectionStateDto>;
public record VatProjectionStateDto(
    Guid TenantId,
    string State,
    int Position,
    DateTime? ModifyDate,
    DateTime? LastPostingModifyDate,
    string? Error,
    int VatPostingCount,
    int VatSummaryCount,
    int VatReportCount
);

internal sealed class GetVatProjectionStateQueryHandler(VatDbContext context, ICurrentTenantIdentityAccessor accessor) : IRequestHandler<GetVatProjectionStateQuery, VatProjectionStateDto>
{
    public async Task<VatProjectionStateDto> Handle(
        GetVatProjectionStateQuery request,
        CancellationToken cancellationToken)
    {
        var tenantIdentity = accessor.TenantIdentity;
        var tenant = TenantId.Of(tenantIdentity.InternalId);

        // SingleOrDefault allows at most one checkpoint per tenant and throws if several match;
        // null means no checkpoint exists yet.
        var checkpoint = await context.PostingCheckpoints
            .AsNoTracking()
            .SingleOrDefaultAsync(c => c.TenantId == tenant, cancellationToken);

        // The queries are awaited one after another because a DbContext does not support
        // concurrent operations.
        var summaryCount = await context.VatSummaries
            .CountAsync(vs => vs.TenantId == tenant, cancellationToken);

        // Postings are scoped to the tenant through their parent summary: a posting counts only if
        // a summary with its VatSummaryId belongs to this tenant.
        var postingCount = await context.VatPostings
            .CountAsync(vp => context.VatSummaries
                .Any(vs => vs.Id == vp.VatSummaryId && vs.TenantId == tenant), cancellationToken);

        var reportCount = await context.VatReports
            .CountAsync(r => r.TenantId == tenant, cancellationToken);

        // The DTO reports the tenant's ExternalId, while every query above filters on the
        // InternalId.
        return new VatProjectionStateDto(
            tenantIdentity.ExternalId,
            (checkpoint?.State ?? CheckPointState.Initialized).Name,
            checkpoint?.Value ?? 0,
            Normalize(checkpoint?.ModifyDate.Value),
            Normalize(checkpoint?.LastPostingModifyDate.Value),
            checkpoint?.Error.Error,
            postingCount,
            summaryCount,
            reportCount
        );
    }

    /// <summary>
    /// Treats DateTime.MinValue as unset and returns null. Any other value is tagged as UTC without
    /// shifting, so 10:00 stays 10:00.
    /// </summary>
    private static DateTime? Normalize(DateTime? value)
    {
        if (value == DateTime.MinValue)
            return null;

        return value.HasValue
            ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc)
            : null;
    }
}
