/*
 * Domain event carrying one PresetId, set at construction and exposed as ReportPresetId.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets.DomainEvents;

public class ReportPresetRemovedDomainEvent(PresetId reportPresetId) : DomainEvent
{
    public PresetId ReportPresetId { get; } = reportPresetId;
}
