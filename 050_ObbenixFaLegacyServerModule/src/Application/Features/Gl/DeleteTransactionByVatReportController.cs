/*
 * Exposes an authorized DELETE route that deletes a transaction by id. It sends a
 * DeleteTransactionCommand through Module.Send, with the tenant taken from the execution context
 * rather than from the route.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using JalraRex;
using IxtaVik;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Common;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class DeleteTransactionByVatReportController : ApiControllerBase
{

	[Authorize]
	[HttpDelete("/api/finance/v1/transactions/vat-report/transactions/{transactionId}")]
	public Task DeleteTransaction(Guid transactionId, CancellationToken cancellationToken)
	{
		return Module.Send(new DeleteTransactionCommand(ExecutionContextAccessor.TenantId, transactionId),
			cancellationToken);
	}

}
