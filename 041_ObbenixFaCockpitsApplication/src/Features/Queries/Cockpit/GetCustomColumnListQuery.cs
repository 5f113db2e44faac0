/*
 * A request with no data, answered with a read-only list of CustomColumnDto.
 */
namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public sealed record GetCustomColumnListQuery : IQueryRequest<IReadOnlyList<CustomColumnDto>>;
