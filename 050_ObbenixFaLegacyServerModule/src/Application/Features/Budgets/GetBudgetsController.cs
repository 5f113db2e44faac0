/*
 * Exposes two authorized GET endpoints that build a budget query from the caller's tenant id. Each
 * sends it through the module and returns the handler's budget list unchanged.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetBudgetsController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/budgets")]
    public async Task<IReadOnlyList<Budget>> Get(CancellationToken cancellationToken)
    {
        // Without a route value, the query gets -1 as its fiscal year id.
        return await Module.Send(new GetBudgetQuery(ExecutionContextAccessor.TenantId, -1), cancellationToken);
    }
    [Authorize]
    [HttpGet("/api/finance/v1/budgets/{fiscalYearId}")]
    public async Task<IReadOnlyList<Budget>> Get(
        int fiscalYearId,
        CancellationToken cancellationToken)
    {
        // The fiscal year id is taken from the route as given, with no range check here.
        return await Module.Send(new GetBudgetQuery(ExecutionContextAccessor.TenantId, fiscalYearId), cancellationToken);
    }
}
