/*
 * Exposes an administrator-only GET endpoint that returns the current tenant's VAT projection
 * state by sending the query through the base controller's Module.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

[ApiExplorerSettings(GroupName = "VAT Reports")]
public class GetVatProjectionStateController : ApiControllerBase
{
    [Authorize(Roles = "Administrator")]
    [HttpGet("/api/finance/v1/vat/projection")]
    public async Task<VatProjectionStateDto> Get(CancellationToken cancellationToken)
    {
        // The request's cancellation token is passed on to the query handler.
        return await Module.Send(new GetVatProjectionStateQuery(), cancellationToken);
    }
}
