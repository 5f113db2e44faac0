/*
 * Declares a query request that fetches one custom column by Guid.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Column;

public record GetCustomColumnQuery(Guid Id) : IQueryRequest<CustomColumnDto>;
