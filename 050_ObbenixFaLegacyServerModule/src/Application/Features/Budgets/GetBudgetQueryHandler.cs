/*
 * Answers GetBudgetQuery by resolving the tenant's connection string, choosing one of two SQL
 * texts by FiscalYearId, and mapping the rows to Budget with Dapper. Both texts join budgets to
 * fiscal years and clients and keep only rows whose client GUID is the tenant id. Both also flag
 * each fiscal year's default budget. Rows come back default-first, then by name.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;
internal sealed class GetBudgetQueryHandler : IRequestHandler<GetBudgetQuery, IReadOnlyList<Budget>>
{
  private readonly ITenantDbRegistry _tenantDbRegistry;
  private readonly ISqlConnectionFactory _sqlConnectionFactory;

  public GetBudgetQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
  {
    _tenantDbRegistry = tenantDbRegistry;
    _sqlConnectionFactory = sqlConnectionFactory;
  }

  public async Task<IReadOnlyList<Budget>> Handle(GetBudgetQuery request, CancellationToken cancellationToken)
  {
    var tenant = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
    var connectionString = tenant.DbInfo.ConnectionString;
    using var sqlConnection = _sqlConnectionFactory.CreateConnection(connectionString);
    var wherelogic = "";
    // -1 selects budgets from every fiscal year of the tenant. For example, FiscalYearId 7 takes
    // the else branch and returns only budgets whose fiscalYearFID is 7.
    if (request.FiscalYearId == -1)
    {
      // IsDefault is 1 only for the budget that its fiscal year names in defBudgetFID. Across
      // several fiscal years, more than one row can therefore be flagged, and all of them sort
      // first.
      wherelogic = """
        SELECT 
        B.BudgetId,
        B.Name,
        B.Comment,
        CAST((CASE WHEN B.budgetID = F.defBudgetFID THEN 1 ELSE 0 END) as BIT) as IsDefault 
        FROM [dbo].Budget AS B 
        LEFT JOIN [dbo].FiscalYear F ON F.fiscalYearID = B.fiscalYearFID
        LEFT JOIN [dbo].Client C ON C.clientID = F.ClientFID
        WHERE C.GUID = @tenantId
        ORDER BY IsDefault DESC, B.Name ASC
        """;
    }
    else
    {
      // Any other id filters by fiscal year, matched to the tenant through client GUID.
      wherelogic = """
        SELECT 
        B.BudgetId,
        B.Name,
        B.Comment,
        CAST((CASE WHEN B.budgetID = F.defBudgetFID THEN 1 ELSE 0 END) as BIT) as IsDefault 
        FROM [dbo].Budget AS B 
        LEFT JOIN [dbo].FiscalYear F ON F.fiscalYearID = B.fiscalYearFID
        LEFT JOIN [dbo].Client C ON C.clientID = F.ClientFID
        WHERE B.fiscalYearFID = @fiscalYearId AND C.GUID = @tenantId
        ORDER BY IsDefault DESC, B.Name ASC
        """;
    }

    // Both parameters are always passed; each query text uses the ones it names.
    var query =
      new CommandDefinition(
       wherelogic,
       new { tenantId = request.TenantId, fiscalYearId = request.FiscalYearId },
       cancellationToken: cancellationToken,
       flags: CommandFlags.Buffered
    );
    // All rows are read before the connection is disposed at the end of Handle.
    var result = await sqlConnection.QueryAsync<Budget>(query).ConfigureAwait(false);
    return result.ToList();

  }
}
