/*
 * Data shapes for cockpit module transfer: a category bundled with its balance and cost center
 * cockpits, and the id lists an import returns.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CategoryModuleDto
{
    public Guid Id { get; set; }
    /// <summary>
    /// Starts as LocalizedStringDto.Empty and the lists start empty, so a freshly built instance
    /// has no null members.
    /// </summary>
    public LocalizedStringDto Name { get; set; } = LocalizedStringDto.Empty;
    public bool IsDefault { get; set; }
    public Guid TenantId { get; set; }
    public List<BalanceCockpitDto> balanceCockpitDtos { get; set; } = new();
    public List<CostCenterCockpitDto> costCenterCockpitDtos { get; set; } = new();
}

/// <summary>
/// Holds only ids, grouped by kind, rather than the imported objects.
/// </summary>
public class ImportCockpitModuleResult
{
    public List<Guid> CategoryIds { get; set; } = new();
    public List<Guid> BalanceCockpitIds { get; set; } = new();
    public List<Guid> CostCenterCockpitIds { get; set; } = new();
}
