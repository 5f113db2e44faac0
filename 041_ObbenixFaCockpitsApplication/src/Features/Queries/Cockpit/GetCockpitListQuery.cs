using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

/// <summary>
///     Query, um alle verfügbaren Cockpits aufzulisten.
/// </summary>
public sealed record GetCockpitListQuery(Guid? TenantId = null) : IQueryRequest<IReadOnlyList<CockpitInfoDto>>;
