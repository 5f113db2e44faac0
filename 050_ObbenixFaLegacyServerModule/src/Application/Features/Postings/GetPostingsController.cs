/*
 * Exposes an authorized GET endpoint that takes an account id and date bounds from the route and
 * query string, builds a GetPostingsQuery stamped with the current tenant id, and hands it to
 * Module.Send, returning whatever the handler produces.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Postings;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetPostingsController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/accounts/{accountId}/postings")]
    public Task<PostingsRespose> Get(
        [FromRoute] int accountId,
        [FromQuery] DateOnly dateFrom,
        [FromQuery] DateOnly dateUntil,
        CancellationToken cancellationToken) =>
        Module.Send(
            new GetPostingsQuery(
                ExecutionContextAccessor.TenantId,
                accountId,
                dateFrom,
                dateUntil),
            cancellationToken);
}
