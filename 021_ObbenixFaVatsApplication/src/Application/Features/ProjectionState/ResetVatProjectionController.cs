/*
 * Exposes an administrator-only HTTP POST that wraps the posted tenant id in a
 * ResetVatProjectionCommand and sends it through Module; the action returns no body.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

[ApiExplorerSettings(GroupName = "VAT Reports")]
public class ResetVatProjectionController : ApiControllerBase
{
    [Authorize(Roles = "Administrator")]
    [HttpPost("/api/finance/v1/vat/projection/reset")]
    public async Task Post(ResetVatProjectionDto dto, CancellationToken cancellationToken)
    {
        await Module.Send(new ResetVatProjectionCommand(dto.TenantId), cancellationToken);
    }
}
