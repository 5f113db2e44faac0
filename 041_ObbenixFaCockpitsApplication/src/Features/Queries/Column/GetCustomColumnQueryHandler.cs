/*
 * Loads one custom column row by id with Dapper and maps it into a CustomColumnDto. The handler
 * takes an open connection from the factory, runs a parameterized single-row query that honours
 * the request's cancellation token, stops through Throw.IfEntityNull when no row matches, and
 * copies the dynamic row field by field.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using MediatR;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Column;

public class GetCustomColumnQueryHandler : IRequestHandler<GetCustomColumnQuery, CustomColumnDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetCustomColumnQueryHandler(ISqlConnectionFactory sqlConnectionFactory)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<CustomColumnDto> Handle(GetCustomColumnQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var parameters = new DynamicParameters(new { id = request.Id });
        const string sql = @"SELECT Id,
    CockpitId,
    Name,
    ColumnType,
    IsDefault,
    DisplayOrder,
    FiscalYear,
    IsStatic,
    FromDate,
    ToDate,
    Formula,
    BudgetId,
    CostCenterId,
    IsSelected,
    ColumnId
FROM [cockpit].CustomColumn
WHERE Id = @id";
        var queryCommand = new CommandDefinition(sql, parameters, cancellationToken: cancellationToken);
        // Returns null when no row matches and throws when more than one does; the row is dynamic,
        // so member access below is resolved at runtime.
        var column = await connection.QuerySingleOrDefaultAsync(queryCommand);
        Throw.IfEntityNull(column);

        return new CustomColumnDto
        {
            Id = column.Id,
            CockpitId = column.CockpitId,
            Name = LocalizedStringSerializer.DeserializeDto(column.Name),
            ColumnType = (ColumnTypes)column.ColumnType,
            IsDefault = column.IsDefault,
            DisplayOrder = column.DisplayOrder,
            FiscalYear = column.FiscalYear,
            IsStatic = column.IsStatic,
            FromDate = column.FromDate,
            ToDate = column.ToDate,
            Formula = column.Formula,
            BudgetId = column.BudgetId,
            CostCenterId = column.CostCenterId,
            IsSelected = column.IsSelected,
            ColumnId = column.ColumnId
        };
    }
}
