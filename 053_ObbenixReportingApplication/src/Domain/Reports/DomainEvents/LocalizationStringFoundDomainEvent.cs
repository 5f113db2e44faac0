/*
 * A domain event that pairs a report with localization string ids. These ids are plain strings, as
 * returned by the body localization service, not typed ids.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.DomainEvents;

public class LocalizationStringFoundDomainEvent: DomainEvent
{
    public LocalizationStringFoundDomainEvent(ReportId reportId, IReadOnlyList<string> localizationStringsIds)
    {
        LocalizationStringsIds = localizationStringsIds;
        ReportId = reportId;
    }

    public IReadOnlyList<string> LocalizationStringsIds { get; }
        
    public ReportId ReportId { get; }

}
