/*
 * A domain event that carries only the id of a report that was removed.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.DomainEvents;

public class ReportRemovedDomainEvent : DomainEvent
{
    public ReportRemovedDomainEvent(ReportId reportId )
    {
        ReportId = reportId;
    }

    public ReportId ReportId { get; }
}
