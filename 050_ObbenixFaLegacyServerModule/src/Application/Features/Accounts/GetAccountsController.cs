/*
 * Serves the authorized GET accounts endpoint. Each call builds a GetAllAccountsQuery for the
 * current tenant, taken from ExecutionContextAccessor, and hands it to Module.Send with the
 * request's cancellation token. The handler's list of AccountDto becomes the response, and the
 * controller adds no logic of its own.
 */
using Dapper;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Microsoft.AspNetCore.SignalR;
using System.Runtime.CompilerServices;
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Accounts;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetAccountsController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/accounts")]
    public Task<IReadOnlyList<AccountDto>> Get(CancellationToken cancellationToken) =>
      this.Module.Send(new GetAllAccountsQuery(ExecutionContextAccessor.TenantId), cancellationToken);

}
