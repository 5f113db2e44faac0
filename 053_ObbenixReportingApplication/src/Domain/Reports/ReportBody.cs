/*
 * Report body that keeps the raw body data together with the localization string ids that
 * BodyLocalizationService finds in it, and rebuilds that id list on every data change. Create and
 * UpdateData record LocalizationStringFoundDomainEvent when any ids are found; Empty, Import and
 * ImportData take the same path without events. Clone reuses the data under a new report id and
 * records a cloned event naming the source and target ids.
 */
using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.Domain.Reports.Services;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using System.Linq;


namespace Obbenix.Reporting.Application.Domain.Reports;

public class ReportBody : IHasDomainEvent
{
    private ReportBody()
    {

    }
    public ReportId ReportId { get; }

    private ReportBodyData _data;

    private List<ReportLocalizationStringId> _localizations;

    private ReportBody(ReportBodyData data, ReportId reportId, bool withEvents)
    {
        // Must exist before UpdateData runs, because UpdateData clears and refills it.
        _localizations = new();
        ReportId = reportId;

        UpdateData(data, withEvents);
    }

    public static ReportBody Empty(ReportId reportId) => new ReportBody(ReportBodyData.Of(Array.Empty<byte>()),
        reportId, false);

    public void UpdateData(ReportBodyData data)
    {
        UpdateData(data, true);
    }

    public void ImportData(ReportBodyData data)
    {
        UpdateData(data, false);
    }

    private void UpdateData(ReportBodyData data, bool withEvents)
    {
        var found = BodyLocalizationService.GetLocalizationStrings(data.Data);
        _localizations.Clear();
        _localizations.AddRange(found.Select(ReportLocalizationStringId.Of)); 

        _data = data;

        // Skipped when events are off or the scan found nothing, so a body without localization
        // strings never raises this event.
        if (withEvents && found.Count != 0)
        {
            DomainEvents.Add(new LocalizationStringFoundDomainEvent(ReportId, found));
        }

    }

    public List<DomainEvent> DomainEvents { get;  } = new List<DomainEvent>();

    public ReportBody Clone(ReportId reportId, ReportId sourceReprotId)
    {
        // The collection initializer adds the cloned event to the get-only DomainEvents list after
        // the constructor has run with events off.
        return new ReportBody(_data, reportId, false)
        {
            DomainEvents = { new LocalizationStringClonedDomianEvent(
                _localizations, 
                sourceReprotId, 
                reportId) 
            }
        };
    }

    public static ReportBody Create(ReportBodyData data, ReportId reportId) =>
        new ReportBody(data, reportId, true);

    public static ReportBody Import(ReportBodyData data, ReportId reportId) =>
            new ReportBody(data, reportId, false);
}
