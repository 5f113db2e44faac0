/*
 * Keeps a report's preset collection in step with the report's type: on a type-change event it
 * looks up the collection for that report in the current tenant and sets its report type. The
 * update is made on the tracked entity and is not saved here.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Presets;

/// <summary>
/// Handles ReportTypeChangedEvent notifications.
/// Updates the ReportPresetsCollection's ReportType to match the updated report.
/// </summary>
internal sealed class ReportTypeChangedEventHandler : INotificationHandler<ReportTypeChangedEvent>
{
    private readonly TenantReportingDbContext _context;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor;

    public ReportTypeChangedEventHandler(
        TenantReportingDbContext context,
        ICurrentTenantIdentityAccessor tenantIdentityAccessor)
    {
        _context = context;
        _tenantIdentityAccessor = tenantIdentityAccessor;
    }

    public async Task Handle(ReportTypeChangedEvent eventLogEvent, CancellationToken cancellationToken)
    {
        var reportType = ReportType.FromId(eventLogEvent.ReportTypeValue);

        // The lookup matches on both report id and the current tenant, so a collection belonging
        // to another tenant is never picked up.
        var tenantId = TenantId.Of(_tenantIdentityAccessor.TenantIdentity.InternalId);
        var collection = await _context.ReportPresetsCollection
            .FirstOrDefaultAsync(x => x.ReportId == ReportId.Of(eventLogEvent.ReportId) && x.TenantId == tenantId, cancellationToken);

        // When the report has no preset collection, the event is ignored rather than treated as an
        // error.
        collection?.SetReportType(reportType);
    }
}
