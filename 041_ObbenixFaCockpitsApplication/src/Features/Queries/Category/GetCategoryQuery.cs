/*
 * Request for one category as a CategoryDto, identified by its Guid.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Category;

public sealed record GetCategoryQuery(Guid Id) : IQueryRequest<CategoryDto>;
