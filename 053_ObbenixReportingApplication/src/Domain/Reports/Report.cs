/*
 * Report aggregate holding localized title, subtitle, description and category, plus a type and an
 * IsDefault marker. Changes are recorded as domain events in DomainEvents. Instances come from
 * Create, which checks the empty-name rule, or from Clone, which makes a Custom copy under a new
 * id. Rename and ChangeType raise events only when something actually changes. Remove only records
 * an event, and ChangeCategory and ApplyDefault change state without raising any event.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.Domain.Reports.Rules;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;


namespace Obbenix.Reporting.Application.Domain.Reports;

public class Report : IHasDomainEvent
{
    public ReportId Id { get; init; }
    public IsDefault IsDefault { get; private set; }
    private LocalizedString _title;
    public LocalizedString Title => _title;
    private LocalizedString _subTitle;

    public LocalizedString SubTitle => _subTitle;
    private LocalizedString _description;
    private LocalizedString _category;

    public LocalizedString Category => _category;

    public ReportType ReportType { get; private set; }

    public List<DomainEvent> DomainEvents { get; set; } = [];

    private Report()
    {
    }

    public void Rename(LocalizedString title, LocalizedString subTitle, LocalizedString description)
    {
        // When all three texts equal the current ones, the method returns early, so no rule check
        // runs and no ReportRenamedDomainEvent is added.
        if (_title == title && _subTitle == subTitle && _description == description)
        {
            return;
        }

        // Runs before any field is assigned, so the rule sees only the incoming title while the
        // old texts are still in place.
        new ReportCannotHaveEmptyNameRule(title).Check();

        _title = title;
        _subTitle = subTitle;
        _description = description;

        DomainEvents.Add(new ReportRenamedDomainEvent(Id, title, subTitle, description));
    }

    public LocalizedString GetDescription() => _description;

    public void ChangeType(ReportType reportType)
    {
        if (ReportType != reportType)
        {
            ReportType = reportType;
            DomainEvents.Add(new ReportTypeChangedDomainEvent(Id, ReportType));
        }
    }

    public void ChangeCategory(LocalizedString category)
    {
        _category = category;
    }

    public void ApplyDefault(IsDefault isDefault)
    {
        // Only a report still marked Custom takes the new value; once it holds anything else,
        // later calls leave it unchanged.
        if (IsDefault == IsDefault.Custom)
        {
            IsDefault = isDefault;
        }
    }

    public void Remove()
    {
        DomainEvents.Add(new ReportRemovedDomainEvent(Id));
    }

    /// <summary>
    /// Copies the type, subtitle, description and category, takes the given id and title, forces
    /// IsDefault to Custom and starts with an empty event list.
    /// </summary>
    public Report Clone(ReportId clonedReportId, LocalizedString newTitle)
    {
        return new Report
        {
            Id = clonedReportId,
            ReportType = ReportType,
            _title = newTitle,
            _subTitle = _subTitle,
            _description = _description,
            _category = _category,
            IsDefault = IsDefault.Custom
        };
    }

    public static Report Create(ReportId reportId, ReportType reportType, LocalizedString title, LocalizedString subTitle, LocalizedString description, LocalizedString category, IsDefault isDefault)
    {
        new ReportCannotHaveEmptyNameRule(title).Check();

        return new Report
        {
            Id = reportId,
            ReportType = reportType,
            _title = title,
            _subTitle = subTitle,
            _description = description,
            _category = category,
            IsDefault = isDefault
        };
    }
}
