/*
 * Applies a report rename to the current tenant's copy of the report. It resolves the tenant from
 * the ambient tenant identity, finds that tenant's visible-report row by report id and tenant id,
 * and updates its title, subtitle and description.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class ReportRenamedEventHandler
    : INotificationHandler<ReportRenamedEvent>
{
    private readonly TenantReportingDbContext _context;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor;

    public ReportRenamedEventHandler(
        TenantReportingDbContext context,
        ICurrentTenantIdentityAccessor tenantIdentityAccessor)
    {
        _context = context;
        _tenantIdentityAccessor = tenantIdentityAccessor;
    }

    public async Task Handle(ReportRenamedEvent @event, CancellationToken cancellationToken)
    {
        var tenantIdentity = _tenantIdentityAccessor.TenantIdentity;
        var reportId = ReportId.Of(@event.ReportId);
        var tenantId = TenantId.Of(tenantIdentity.InternalId);

        // The key values must follow the entity's composite key order, report id then tenant id.
        // The result is null when this tenant has no visible row for the report.
        var report = await _context.VisibleReports.FindAsync(new object[] { reportId, tenantId }, cancellationToken);

        // A tenant that never received the report has no row, so the rename is skipped silently.
        // The handler does not save, so the change stays tracked by the context.
        report?.UpdateTitles(@event.Title, @event.SubTitle, @event.Description);
    }
}
