/*
 * Answers GetPostingsQuery by looking up the tenant's registration, opening a connection to that
 * tenant's own database, and reading Transact rows for one account and date range into Posting
 * records with Dapper. The registration supplies both the connection string and the internal
 * client id used to filter the rows.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Postings;

internal sealed class GetPostingsHandler(
    ITenantDbRegistry tenantDbRegistry,
    ISqlConnectionFactory sqlConnectionFactory)
    : IRequestHandler<GetPostingsQuery, PostingsRespose>
{
    public async Task<PostingsRespose> Handle(
        GetPostingsQuery request,
        CancellationToken cancellationToken)
    {
        var tenantRegistration = tenantDbRegistry
            .GetTenantRegistration(request.TenantId);

        string connectionString = tenantRegistration.DbInfo.ConnectionString;

        // Column aliases must match Posting's constructor parameters because Dapper maps the row
        // to the record by name. Both date bounds are inclusive, so dateFrom equal to dateUntil
        // returns that single day.
        string sql = """
            SELECT 
                transactionID as TransactionId,
                tmid as PostingId,
                voucherDate as DocumentDate,
                documentNumber DocumentNumber,
                documentGroup as DocumentGroup,
                accountCode as AccountCode,
                contraAccountCode as ContraAccountCode,
                text as Text,
                debit as Debit,
                credit as Credit,
                dispDebit as DebitDisplayAmount,
                dispCredit as CreditDisplayAmount,
                currentVatAmount as VatAmount,
                vatCode as VatCode,
                costCenterCode as CostCenterCode
            FROM [dbo].Transact AS T
            WHERE T.clientFID = @tenantInternalId
                AND T.accountFID = @accountId
                And T.voucherDate >= @DateFrom
                And T.voucherDate <= @DateUntil
            """;

        // The property names of this anonymous object supply the @ parameters in the SQL, so
        // renaming one breaks its binding.
        var query = new
        {
            request.AccountId,
            tenantInternalId = tenantRegistration.Identity.InternalId,
            request.DateFrom,
            request.DateUntil
        };

        using var connection = sqlConnectionFactory.CreateConnection(connectionString);

        var result = await connection.QueryAsync<Posting>(
            new(sql, query, cancellationToken: cancellationToken)).ConfigureAwait(false);

        // An account with no postings in the range yields an empty list, not null.
        return new PostingsRespose(result.ToList());
    }
}
