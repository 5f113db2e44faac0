/*
 * Defines the payload for a single posting that debits one account and credits another, and a
 * command that ties it to a tenant. The controller wraps the posted payload with the caller's
 * tenant id and sends the command through `Module`.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

public record SimpleTransaction(
    DateOnly DocDate,
    string Text,
    string DebitAccount,
    string CreditAccount,
    decimal Amount,
    Guid? ReportId = null
);

public record CreateSimpleTransactionCommand(Guid TenantId, SimpleTransaction SimpleTransaction) : TenantCommandBase<Guid>(TenantId), INetClientCommand;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class CreateSimpleTransactionController : ApiControllerBase
{
    /// <summary>
    /// The tenant id comes from `ExecutionContextAccessor`, not from the request body, so the body
    /// carries only the posting fields.
    /// </summary>
    [Authorize, HttpPost("/api/finance/v1/transactions/simple")]
    public Task<Guid> Post(SimpleTransaction simpleTransaction, CancellationToken cancellationToken)
        => Module.Send(new CreateSimpleTransactionCommand(ExecutionContextAccessor.TenantId, simpleTransaction), cancellationToken);
}
