/*
 * Carries one Guid as a query request that yields a BalanceCockpitDto.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

/// <summary>
/// Record equality compares Id, so equal Guids give equal queries.
/// </summary>
public record GetBalanceCockpitQuery(Guid Id ) : IQueryRequest<BalanceCockpitDto>;
