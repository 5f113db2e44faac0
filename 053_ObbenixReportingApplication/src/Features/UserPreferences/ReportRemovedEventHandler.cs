/*
 * Reacts to a ReportRemovedDomainEvent by loading every user report preference whose ReportId
 * matches the event's report and marking those preferences for removal in the context.
 */
using MediatR;

using Microsoft.EntityFrameworkCore;

using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

public sealed class ReportRemovedEventHandler : INotificationHandler<ReportRemovedDomainEvent>
{
    private readonly ReportingDbContext _context;

    public ReportRemovedEventHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task Handle(ReportRemovedDomainEvent domainEvent, CancellationToken cancellationToken)
    {
        List<Domain.UserPreferences.UserReportPreferences>? entitiesToRemove = await _context.UserReportPreferences
            .Where(x => x.ReportId == domainEvent.ReportId).ToListAsync(cancellationToken);
        if (entitiesToRemove != null)
        {
            // RemoveRange only marks the loaded rows as deleted in the change tracker, and they
            // leave the database when the context's changes are saved.
            _context.UserReportPreferences.RemoveRange(entitiesToRemove);
        }
    }
}
