using System.Collections.Generic;
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Column;

/// <summary>
/// Query to get all custom columns using default table
/// </summary>
public record GetDefaultCustomColumnQuery : IQueryRequest<IReadOnlyList<CustomColumnDto>>;
