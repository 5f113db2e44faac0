/*
 * Immutable query message carrying one category id, typed to yield a read-only list of
 * CockpitInfoDto.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;
public sealed record GetCockpitsForCategory(Guid categoryId) : IQueryRequest<IReadOnlyList<CockpitInfoDto>>;
