/*
 * Domain event bundling a TenantId, ReportId, PresetDate and PresetsBag for one report's presets.
 * Each value is set once from the primary constructor and exposed through a getter-only property.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets.DomainEvents;

public class ReportPresetsChangedDomainEvent(TenantId tenantId, ReportId reportId, PresetDate date, PresetsBag presets) : DomainEvent
{
    public TenantId TenantId { get; } = tenantId;
    public ReportId ReportId { get; } = reportId;
    public PresetDate Date { get; } = date;
    public PresetsBag Presets { get; } = presets;
}
