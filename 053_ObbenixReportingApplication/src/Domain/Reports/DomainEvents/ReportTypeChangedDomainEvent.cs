/*
 * A domain event that carries a report id and the report type it now has.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.DomainEvents;

public class ReportTypeChangedDomainEvent: DomainEvent
{
    public ReportTypeChangedDomainEvent(ReportId reportId, ReportType reportType)
    {
        ReportId = reportId;
        ReportType = reportType;
    }

    public ReportId ReportId { get; }

    public ReportType ReportType { get; }
}
