/*
 * Loads one general-ledger transaction and its postings for a tenant and returns them as a
 * TransactionDto. Handle finds the tenant's connection string in the registry, opens a connection
 * through the factory, runs one joined query with Dapper, and builds the result from the returned
 * rows. No rows means a NotFoundException.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Dapper;
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

internal sealed class GetTransactionQueryHandler
    : IRequestHandler<GetTransactionQuery, TransactionDto>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetTransactionQueryHandler(
        ITenantDbRegistry tenantDbRegistry,
        ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<TransactionDto> Handle(
        GetTransactionQuery request, 
        CancellationToken cancellationToken)
    {
        // The tenant id is used twice: here it selects the tenant's database, and in the query it
        // filters on Client.GUID.
        var registration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
        string connectionString=registration.DbInfo.ConnectionString;

        // The using declaration disposes the connection when Handle returns or throws.
        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        // Each result row is one posting, with the transaction header columns repeated on every
        // row. Rows come back in postingIndex order.
        string sql = "SELECT T.transactionId AS Id,T.docDate as DocumentDate,T.docNum as DocumentNumber,T.docType as DocumentGroup,P.postingID as PostingId,P.amount as Amount,P.isDebit as IsDebit,CoaTreeView.code AS AccountCode,P.vatAmount as VatAmount,P.text as Text,V.code as VatCode FROM [dbo].[Transaction] AS T LEFT JOIN [dbo].[Posting] P ON P.transactionFID = T.transactionID INNER JOIN [dbo].[Account] A ON A.accountId = P.accountFID LEFT JOIN [dbo].[COATreeView] CoaTreeView ON CoaTreeView.coaTreeViewID = A.coaTreeViewFID LEFT JOIN [dbo].[Vat] V ON V.vatID = P.vatFID LEFT JOIN [dbo].[FiscalYear] F ON F.fiscalYearId = T.fiscalYearFID LEFT JOIN [dbo].[Client] C ON C.clientID = F.clientFID WHERE C.GUID = @tenantId  AND  T.transactionID = @transactionId ORDER BY P.postingIndex ";
        var queryObject = new{tenantId = request.TenantId, transactionId = request.TransactionId };

        var command = new CommandDefinition(sql, queryObject, cancellationToken: cancellationToken);
        // Rows are dynamic, so the column aliases in the SQL must match the property names read
        // below.
        var data = await connection.QueryAsync<dynamic>(command).ConfigureAwait(false);
        if (!data.Any())
        {
            throw new NotFoundException($"Can't find transaction with Id: {request.TransactionId}");
        }

        // The header fields come from the first row because every row repeats the same
        // transaction.
        var firstElement = data.First();

        // DateOnly.FromDateTime drops the time of day. The postings list keeps the row order from
        // the query.
        return new TransactionDto(
            firstElement.Id,
            DateOnly.FromDateTime(firstElement.DocumentDate),
            firstElement.DocumentNumber,
            firstElement.DocumentGroup,
            data.Select(x => new PostingDto(
                x.PostingId,
                x.AccountCode,
                x.IsDebit,
                x.Amount,
                x.VatCode,
                x.VatAmount,
                x.Text)).ToList());
    }
}
