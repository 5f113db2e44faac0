/*
 * Lists the postings booked on one account of one tenant within a date range, for a MediatR query.
 * The handler looks up the tenant's own database through the registry and opens a connection with
 * the factory. It first checks that the account belongs to that tenant and throws
 * NotFoundException if it does not. Only then does it run the posting query with Dapper and map
 * each row into a Posting record.
 */
using MediatR;
using Dapper;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Postings;

/// <summary>
/// Stateless apart from its two injected services, so each Handle call resolves its own connection
/// string and connection.
/// </summary>
internal sealed class GetPostingsQueryHandler(
    ITenantDbRegistry tenantDbRegistry,
    ISqlConnectionFactory sqlConnectionFactory) : IRequestHandler<GetPostingsQuery, PostingsRespose>
{
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory = sqlConnectionFactory;

    public async Task<PostingsRespose> Handle(GetPostingsQuery request, CancellationToken cancellationToken)
    {
        var registration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
        var connectionString = registration.DbInfo.ConnectionString;

        // The using declaration disposes the connection when Handle returns or throws, including
        // after the NotFoundException below.
        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        // Validate Account existence
        const string accountSql = "SELECT CASE WHEN EXISTS (\r\n    SELECT 1 \r\n    FROM [dbo].[Account] Account\r\n    LEFT JOIN [dbo].[CoaTreeView] CoaTreeView ON Account.coaTreeViewFID = CoaTreeView.coaTreeViewID\r\n    LEFT JOIN [dbo].[COA] Coa ON Coa.coaID = CoaTreeView.coaFID\r\n    LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID\r\n    WHERE C.GUID = @tenantId AND Account.accountID = @accountId\r\n) THEN 1 ELSE 0 END";
        // The account counts as existing only if its chain of CoaTreeView, COA and Client leads to
        // the client whose GUID is the tenant id. An account id that exists but belongs to another
        // client also ends in NotFoundException.
        var accountExists = await connection.ExecuteScalarAsync<bool>(new CommandDefinition(accountSql, new { tenantId = request.TenantId, accountId = request.AccountId }, cancellationToken: cancellationToken)).ConfigureAwait(false);
        if (!accountExists) throw new NotFoundException("Account", request.AccountId);

        // Amount goes to Debit or Credit depending on isDebit. The display amounts add vatAmount
        // only for inclusive postings whose VAT percent is not 100. For example, a credit posting
        // with amount 100, vatAmount 19, isInclusive 1 and vatPercent 19 gives CreditDisplayAmount
        // 119 and DebitDisplayAmount 0. The WHERE clause tests columns of joined tables, so
        // postings with no transaction, fiscal year or client drop out.
        const string sql = @"    SELECT 
        TransactionFID as TransactionId,
        postingID as PostingId,
        docDate as DocumentDate,
        docNum as DocumentNumber,
        docType as DocumentGroup,
        CoaTreeView.code as AccountCode,
        ContraCoaTreeView.code as ContrAccountCode,
        Text,
        (CASE isDebit WHEN 1 THEN Amount ELSE 0 END) as Debit,
        (CASE isDebit WHEN 1 THEN 0 ELSE Amount END) as Credit,
        (CASE 
            WHEN Posting.isDebit = 0 THEN 0
            WHEN Posting.vatPercent = 100 THEN Posting.amount
            WHEN Posting.isInclusive = 1 THEN Posting.amount + Posting.vatAmount
            ELSE Posting.amount
        END) as DebitDisplayAmount,
        (CASE 
            WHEN Posting.isDebit = 1 THEN 0
            WHEN Posting.vatPercent = 100 THEN Posting.amount
            WHEN Posting.isInclusive = 1 THEN Posting.amount + Posting.vatAmount
            ELSE Posting.amount
        END) as CreditDisplayAmount,
        VatAmount,
        Vat.code as VatCode,
        CostCenter.code as CostCenterCode
    FROM [dbo].Posting
    LEFT JOIN [dbo].[Transaction] ON [Transaction].transactionID = Posting.TransactionFID
    LEFT JOIN [dbo].FiscalYear ON FiscalYear.fiscalYearID = [Transaction].fiscalYearFID
    LEFT JOIN [dbo].Client ON Client.clientID = FiscalYear.clientFID
    LEFT JOIN [dbo].Account ON Account.accountID = Posting.accountFID
    LEFT JOIN [dbo].CoaTreeView ON Account.coaTreeViewFID = CoaTreeView.coaTreeViewID
    LEFT JOIN [dbo].Account ContraAccount ON ContraAccount.accountID = Posting.contraAccountFID
    LEFT JOIN [dbo].CoaTreeView ContraCoaTreeView ON ContraAccount.coaTreeViewFID = ContraCoaTreeView.coaTreeViewID
    LEFT JOIN [dbo].Vat ON Vat.vatID = Posting.vatFID 
    LEFT JOIN [dbo].CostCenter ON CostCenter.costcenterID = Posting.costCenterFID  
    WHERE Client.GUID = @tenantId 
      AND Posting.accountFID = @accountId 
      AND [Transaction].docDate >= @dateFrom 
      AND [Transaction].docDate <= @dateUntil 
      AND [Transaction].IsDeleted = 0";
        // Both dates become midnight at the start of their day. Because the upper bound is
        // inclusive at midnight, a docDate with a later time on DateUntil falls outside the range.
        var rows = await connection.QueryAsync<dynamic>(new CommandDefinition(
                sql,
                new
                {
                    tenantId = request.TenantId,
                    accountId = request.AccountId,
                    dateFrom = request.DateFrom.ToDateTime(TimeOnly.MinValue),
                    dateUntil = request.DateUntil.ToDateTime(TimeOnly.MinValue)
                },
            cancellationToken: cancellationToken)).ConfigureAwait(false);

        // The rows are dynamic, so the constructor is bound at runtime, and the SQL alias
        // ContrAccountCode feeds ContraAccountCode. DateOnly.FromDateTime drops any time part. No
        // matching postings yields an empty list.
        return new PostingsRespose(rows.Select(x => new Posting(
                        TransactionId: x.TransactionId,
                        PostingId: x.PostingId,
                        DocumentDate: DateOnly.FromDateTime(x.DocumentDate),
                        DocumentNumber: x.DocumentNumber,
                        DocumentGroup: x.DocumentGroup,
                        AccountCode: x.AccountCode,
                        ContraAccountCode: x.ContrAccountCode,
                        Text: x.Text,
                        Debit: x.Debit,
                        Credit: x.Credit,
                        DebitDisplayAmount: x.DebitDisplayAmount,
                        CreditDisplayAmount: x.CreditDisplayAmount,
                        VatAmount: x.VatAmount,
                        VatCode: x.VatCode,
                        CostCenterCode: x.CostCenterCode)).ToList());
    }
}
