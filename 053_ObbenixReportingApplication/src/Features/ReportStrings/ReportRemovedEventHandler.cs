/*
 * Deletes a report's stored labels when the report is removed, by matching the row whose Id equals
 * the removed report's id.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

public sealed class ReportRemovedEventHandler : INotificationHandler<ReportRemovedDomainEvent>
{
  private readonly ReportingDbContext _context;

  public ReportRemovedEventHandler(ReportingDbContext context)
  {
    _context = context;
  }

  public async Task Handle(ReportRemovedDomainEvent domainEvent, CancellationToken cancellationToken)
  {
    var strings = await _context.ReportStrings.FirstOrDefaultAsync(x => x.Id == domainEvent.ReportId.Value, cancellationToken);

    if(strings != null)
    {
      // Only marks the entity for removal; nothing here saves the context, so the deletion depends
      // on a later SaveChanges.
      _context.ReportStrings.Remove(strings);
    }
  }
}
