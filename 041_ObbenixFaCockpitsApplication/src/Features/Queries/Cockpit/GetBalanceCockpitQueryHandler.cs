/*
 * Loads one balance cockpit and its custom columns with a single database round trip. Two SELECT
 * statements are sent as one Dapper batch, and the grid reader returns their result sets in the
 * same order. The cockpit row is read first and the column rows second, both as dynamic objects.
 * Both are then mapped by hand into a BalanceCockpitDto: localized text fields are deserialized,
 * account area and account id lists are parsed from JSON text, and each column gets a localized
 * title.
 */
using Dapper;
using Mapster;
using MediatR;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public class GetBalanceCockpitQueryHandler :
    IRequestHandler<GetBalanceCockpitQuery, BalanceCockpitDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    /// <summary>
    /// The execution context accessor supplies the tenant used to scope the cockpit lookup. The
    /// localization service turns each column's JSON name into a display title.
    /// </summary>
    public GetBalanceCockpitQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService,
        IExecutionContextAccessor executionContextAccessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<BalanceCockpitDto> Handle(GetBalanceCockpitQuery request, CancellationToken cancellationToken)
    {
        SqlConnection connection = _sqlConnectionFactory.GetOpenConnection();

        string sql = @"SELECT Id,
    Title,
    SubTitle,
    Description,
    IsDefault,
    IsAutoSaveEnabled,
    ShowZeroBalanceAccounts,
    CategoryId,
    TenantId,
    CoaId,
    AccountAreas as AccountAreasIds,
    Accounts as AccountsIds
FROM [cockpit].Cockpit
WHERE id = @cockpitId AND tenantId = @tenantId;";
        // The first statement ends with a semicolon, so this appended query runs as a second
        // statement in the same batch. Only the cockpit query filters by tenant; the column query
        // matches on the cockpit id alone.
        sql += @"SELECT Id,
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
WHERE CockpitId = @cockpitId";

        // One anonymous object binds both @cockpitId and @tenantId. The tenant comes from the
        // execution context, not from the request. The cancellation token goes through the
        // CommandDefinition so the batch can be cancelled.
        SqlMapper.GridReader result = await connection.QueryMultipleAsync(new CommandDefinition(
                sql,
                new DynamicParameters(new { cockpitId = request.Id, tenantId = _executionContextAccessor.TenantId }),
                cancellationToken: cancellationToken));
        Throw.IfEntityNull(result);
        // Result sets must be read in statement order, cockpit first and columns second.
        // ReadSingleOrDefault yields null when no row matches and throws if two or more rows
        // match.
        var cockpit = await result.ReadSingleOrDefaultAsync<dynamic>();
        // Materializing the rows into a list means the later Select maps plain in-memory objects.
        // For example, three column rows become a list of three CustomColumnDto entries.
        var columns = (await result.ReadAsync<dynamic>())?.ToList<dynamic>();


        // An unknown id, or one of another tenant, returns null rather than an empty dto, even if
        // CustomColumn still holds rows for that id.
        return cockpit != null
            ? new BalanceCockpitDto(
                cockpit.Id,
                LocalizedStringSerializer.DeserializeDto(cockpit.Title),
                LocalizedStringSerializer.DeserializeDto(cockpit.SubTitle),
                LocalizedStringSerializer.DeserializeDto(cockpit.Description),
                cockpit.CategoryId,
                cockpit.TenantId,
                cockpit.IsDefault,
                cockpit.IsAutoSaveEnabled ?? false,
                cockpit.ShowZeroBalanceAccounts ?? false,
                cockpit.CoaId ?? null,
                cockpit.AccountAreasIds != null ? System.Text.Json.JsonSerializer.Deserialize<IList<int>>(cockpit.AccountAreasIds) : new List<int>(),
                cockpit.AccountsIds != null ? System.Text.Json.JsonSerializer.Deserialize<IList<int>>(cockpit.AccountsIds) : new List<int>(),
                columns != null
                    ? columns.Select(x => new CustomColumnDto
                        {
                            Id = x.Id,
                            CockpitId = cockpit.Id,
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
                            ColumnId = x.ColumnId,
                        })
                        .ToList()
                    : new List<CustomColumnDto>())
            : null;
    }
}
