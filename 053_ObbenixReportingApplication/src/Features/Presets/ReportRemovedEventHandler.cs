/*
 * When a report is removed, deletes every preset collection the current tenant has for that
 * report.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Features.Presets;
internal sealed class ReportRemovedEventHandler(
    TenantReportingDbContext context,
    ICurrentTenantIdentityAccessor tenantIdentityAccessor)
    : INotificationHandler<ReportRemovedEvent>
{
    private TenantReportingDbContext _context = context;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor = tenantIdentityAccessor;

    public async Task Handle(ReportRemovedEvent eventLogEvent, CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(eventLogEvent.ReportId);
        // The tenant comes from the current tenant identity, not from the event.
        var tenantId = TenantId.Of(_tenantIdentityAccessor.TenantIdentity.InternalId);

        // ExecuteDeleteAsync runs one set-based DELETE at once, without loading entities or
        // needing SaveChanges. If nothing matches, no rows are deleted and no error is raised.
        // Entities already tracked by the context are not updated.
        await _context.ReportPresetsCollection
            .Where(p => p.TenantId == tenantId && p.ReportId == reportId)
            .ExecuteDeleteAsync(cancellationToken);
    }
}
