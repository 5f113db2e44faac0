/*
 * Declares a category query with no parameters whose result is a read-only list of
 * CategoryInfoDto.
 */
using System.Collections.Generic;
using MediatR;
using Dapper;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Category;

public class GetCategoriesQuery :
    IQueryRequest<IReadOnlyList<CategoryInfoDto>>;
