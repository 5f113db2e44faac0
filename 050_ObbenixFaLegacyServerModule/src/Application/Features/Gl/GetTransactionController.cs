/*
 * Serves an authorized GET for one general-ledger transaction by forwarding a tenant-scoped query
 * to Module.Send and returning its possibly null result.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using Obbenix.Fa.LegacyServer.Module.Application.Common;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetTransactionController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/transactions/{transactionId}")]
    public Task<TransactionDto?> Get(Guid transactionId, CancellationToken cancellationToken)
    {
        // The tenant comes from the execution context, not the route.
        return Module.Send(new GetTransactionQuery(ExecutionContextAccessor.TenantId, transactionId), cancellationToken);
    }
}
