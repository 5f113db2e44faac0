/*
 * Answers GetAllAccountsQuery by resolving the tenant's database through the registry, opening a
 * connection from the factory and running one Dapper query that maps each Account row to an
 * AccountDto. The SQL joins each account to its tree view, chart, client, VAT and currency rows.
 * It keeps only accounts whose client GUID equals the tenant id. The connection lives only for the
 * single call.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Accounts;

internal sealed class GetAllAccountsQueryHandler : IRequestHandler<GetAllAccountsQuery, IReadOnlyList<AccountDto>>
{
  private readonly ITenantDbRegistry _tenantDbRegistry;
  private readonly ISqlConnectionFactory _sqlConnectionFactory;

  public GetAllAccountsQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
  {
    _tenantDbRegistry = tenantDbRegistry;
    _sqlConnectionFactory = sqlConnectionFactory;
  }

  public async Task<IReadOnlyList<AccountDto>> Handle(GetAllAccountsQuery request, CancellationToken cancellationToken)
  {
    // The tenant's own registration supplies the connection string, so the accounts come from that
    // tenant's registered database.
    var tenant = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
    var connectionString = tenant.DbInfo.ConnectionString;
    // Disposed when Handle returns, after the buffered rows have been copied into the list.
    using var sqlConnection = _sqlConnectionFactory.CreateConnection(connectionString);
    // Every join is LEFT, yet the WHERE test on C.GUID drops any account whose tree view, chart or
    // client row is missing, because a NULL GUID never equals the parameter. Each flag is 1 when
    // any PayMethod row points at the account with the given personRole. For example, an account
    // used only by a personRole 3 pay method gets IsReceivablesAccount false and IsPayablesAccount
    // true.
    var query =
      new CommandDefinition(
        """
        SELECT A.accountID AS Id,
            IsNull(CoaTreeView.code, '') AS Code,
            IsNull(CoaTreeView.name, '') AS Name,
            A.accTypeFID AS Type,
            A.isInactiv AS IsInactive,
            A.vatFID as RequiredVatId,
            IsNull(V.code, '')  as RequiredVatCode, 
            A.startingBalance AS StartingBalance,
            A.startingBalanceFC AS StartingBalanceFC,
            CAST((CASE WHEN EXISTS(SELECT [PayMethod].accountFID 
                                    FROM [PayMethod]
                                    WHERE [PayMethod].accountFID = A.accountID AND [PayMethod].personRole = 2) THEN 1 ELSE 0 END) AS bit) as IsReceivablesAccount,
         CAST((CASE WHEN EXISTS(SELECT [PayMethod].accountFID 
                                    FROM [PayMethod]
                                    WHERE [PayMethod].accountFID = A.accountID AND [PayMethod].personRole = 3) THEN 1 ELSE 0 END) AS bit) as IsPayablesAccount,
            IsNull(Cur.isoCode, '') AS CurrencyCode
        FROM [dbo].Account AS A
            LEFT JOIN [dbo].[COATreeView] CoaTreeView ON CoaTreeView.coaTreeViewID = A.coaTreeViewFID
            LEFT JOIN [dbo].[COA] Coa ON Coa.coaID = CoaTreeView.coaFID
            LEFT JOIN [dbo].[Vat] V ON V.vatID = A.vatFID
            LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID
            LEFT JOIN [dbo].[Currency] Cur ON Cur.currencyID = A.currencyFID
        WHERE C.GUID = @tenantId
        ORDER BY CoaTreeView.code
        """,
       new { request.TenantId },
       cancellationToken: cancellationToken,
       flags: CommandFlags.Buffered
    );
    // Buffered mode reads all rows before returning, and Dapper matches the columns to AccountDto
    // by their aliases.
    var result = await sqlConnection.QueryAsync<AccountDto>(query).ConfigureAwait(false);
    // Copied to a List to satisfy the IReadOnlyList return type.
    return result.ToList();
  }
}
