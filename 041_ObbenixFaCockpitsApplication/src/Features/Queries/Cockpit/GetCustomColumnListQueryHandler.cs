/*
 * Reads every row of the cockpit custom column table and maps each one to a DTO as the answer to a
 * MediatR query. The stored Name is a JSON localized string that is used twice: localized into a
 * display title and deserialized into its structured form.
 */
using System.Collections.Immutable;
using MediatR;
using Obbenix.Fa.Cockpits.Application;
using Obbenix.Fa.Cockpits.Application.Features.Queries;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities;
using Obbenix.Fa.Cockpits.Utilities.Localization;
using Dapper;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public class GetCustomColumnListQueryHandler : IRequestHandler<GetCustomColumnListQuery, IReadOnlyList<CustomColumnDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;

    public GetCustomColumnListQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
    }

    public async Task<IReadOnlyList<CustomColumnDto>> Handle(GetCustomColumnListQuery request, CancellationToken cancellationToken)
    {
        // The factory returns an already open connection, and the using declaration disposes it
        // when the method exits.
        using var sqlConnection = _sqlConnectionFactory.GetOpenConnection();

        // There is no WHERE clause and the request is not read, so columns of all cockpits come
        // back.
        var sql = @"SELECT Id,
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
FROM [cockpit].CustomColumn";

        // Buffered reading loads all rows before mapping starts. The dynamic rows mean a renamed
        // column only fails at runtime, when its property is read.
        var data = await sqlConnection.QueryAsync<dynamic>(new CommandDefinition(sql, null, null, default, default, CommandFlags.Buffered, cancellationToken));
        // ToImmutableList runs the mapping immediately, while the connection is still open.
        var result = data.Select(x => new CustomColumnDto
        {
            Id = x.Id,
            CockpitId = x.CockpitId,
            Title = _localizationService.LocalizeFromJson(x.Name),
            Name = LocalizedStringSerializer.DeserializeDto(x.Name),
            ColumnType = (ColumnTypes)x.ColumnType,
            IsDefault = x.IsDefault,
            DisplayOrder = x.DisplayOrder,
            FiscalYear = x.FiscalYear,
            IsStatic = x.IsStatic,
            FromDate = x.FromDate,
            ToDate = x.ToDate,
            Formula = x.Formula,
            BudgetId = x.BudgetId,
            CostCenterId = x.CostCenterId,
            IsSelected = x.IsSelected,
            ColumnId = x.ColumnId
        }).ToImmutableList();

        return result;
    }
}
