/*
 * A domain event that carries the ids of localization strings together with two report ids: the
 * report they were copied from (SourceReportId) and the report they now belong to (ReportId).
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.DomainEvents;

public class LocalizationStringClonedDomianEvent : DomainEvent
{
    public LocalizationStringClonedDomianEvent(
        IReadOnlyList<ReportLocalizationStringId> localizationStringsIds, 
        ReportId sourceReportId,
       ReportId reportId)
    {
        LocalizationStringsIds = localizationStringsIds;
        SourceReportId = sourceReportId;
        ReportId = reportId;
    }

    public IReadOnlyList<ReportLocalizationStringId> LocalizationStringsIds { get; }

    public ReportId SourceReportId { get; }

    public ReportId ReportId { get; }
}
