using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// Returns the full hierarchical CoA tree for a given CoaId.
/// </summary>
[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetCoaTreeController : ApiControllerBase
{
    /// <summary>
    /// Returns the CoA tree for the given CoaId and the requested account areas.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/coas/{coaId}")]
    public Task<CoaTreeResponse> Get(
        [FromRoute] int coaId,
        [FromQuery] int[]? accountAreaId,
        CancellationToken cancellationToken = default)
    => Module.Send(new GetCoaTreeQuery(ExecutionContextAccessor.TenantId, coaId, accountAreaId ?? []), cancellationToken);
}
