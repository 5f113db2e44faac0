/*
 * Holds one dated bag of preset settings and records a ReportPresetsChangedDomainEvent whenever a
 * merge changes that bag. Create starts from an empty bag and merges the input into it, so a
 * non-empty input raises exactly one event. Rehydrate and Clone set the fields directly and raise
 * none.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.DomainEvents;
using Obbenix.Reporting.Application.Domain.Presets.Rules;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets;

public class PresetValue : IHasDomainEvent
{
    private PresetsBag _value;

    public PresetDate ValidFromDate { get; private set; } = default!;
    /// <summary>
    /// Clone and Rehydrate build new instances, so these start with an empty list.
    /// </summary>
    public List<DomainEvent> DomainEvents { get; } = [];

    /// <summary>
    /// Instances come only from Create, Rehydrate and Clone.
    /// </summary>
    private PresetValue() { }
    public PresetValue Clone()
    {
        return new PresetValue
        {
            ValidFromDate = ValidFromDate,
            _value = _value.Clone()
        };
    }

    /// <summary>
    /// An event is raised only when the merge added a key or changed a value. Merging an identical
    /// bag changes neither the state nor the events.
    /// </summary>
    public void Merge(TenantId tenantId, ReportId reportId, PresetsBag otherBag)
    {
        var hasChanged = _value.Merge(otherBag);
        if (hasChanged)
        {
            // The merged values are wrapped in a fresh PresetsBag before the event captures it.
            _value = new PresetsBag(_value.Values);
            this.DomainEvents.Add(new ReportPresetsChangedDomainEvent(tenantId, reportId, ValidFromDate, _value));
        }
    }

    public static PresetValue Rehydrate(PresetDate validFromDate, PresetsBag bag)
    {
        return new PresetValue
        {
            ValidFromDate = validFromDate,
            _value = bag
        };
    }

    public static PresetValue Create(TenantId tenantId, ReportId reportId, PresetDate validFromDate, PresetsBag bag)
    {
        // A bag with no keys is checked against the rule before any instance is built.
        BusinesRuleExtension.Check(new ValueCannotBeEmpty(bag.Values));

        var presetValue = new PresetValue
        {
            ValidFromDate = validFromDate,
            _value = PresetsBag.CreateEmpty(),
        };
        presetValue.Merge(tenantId, reportId, bag);
        return presetValue;
    }
}
