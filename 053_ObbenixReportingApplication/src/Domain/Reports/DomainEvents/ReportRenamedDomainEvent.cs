/*
 * A domain event that carries a report's id together with its localized title, subtitle and
 * description. All three texts are included, not just the ones that changed.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.DomainEvents;

public class ReportRenamedDomainEvent : DomainEvent
{
    public ReportRenamedDomainEvent(ReportId reportId, LocalizedString title, LocalizedString subTitle, LocalizedString description)
    {
        ReportId = reportId;
        Title = title;
        SubTitle = subTitle;
        Description = description;
    }

    public ReportId ReportId { get; }

    public LocalizedString Title { get; }

    public LocalizedString SubTitle { get; }

    public LocalizedString Description { get; }
}
