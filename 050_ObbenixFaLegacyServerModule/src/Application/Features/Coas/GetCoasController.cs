using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// Controller for COAS (Chart of Accounts) related operations.
/// </summary>
[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetCoasController : ApiControllerBase
{
    /// <summary>
    /// Retrieves all Chart of Accounts (COAs) for the current tenant.
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the operation.</param>
    /// <returns>The COAs with their views, and the account areas.</returns>
    [Authorize]
    [HttpGet("/api/finance/v1/coas")]
    public Task<CoasResponse> Get(CancellationToken cancellationToken)
    {
        // The tenant comes from the execution context, never from the request, so callers can only
        // list their own tenant's charts.
        var query = new GetAllCoasQuery(ExecutionContextAccessor.TenantId);
        return Module.Send(query, cancellationToken);
    }
}
