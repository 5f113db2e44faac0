/*
 * Deletes one transaction by id. The handler first reads the transaction's type, limited to the
 * net client's ClientID. It throws NotFoundException when no row matches; otherwise it passes the
 * id and type to OnAT.DeleteById.
 */
using JalraRex;
using IxtaVik;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

public record DeleteTransactionCommand(Guid TenantId, Guid TransactionId) : TenantCommandBase<Unit>(TenantId), INetClientCommand;

internal sealed class DeleteTransactionCommandHandler : IRequestHandler<DeleteTransactionCommand, Unit>
{

	private readonly TzNetClient _netClient;

	public DeleteTransactionCommandHandler(TzNetClient netClient)
	{
		_netClient = netClient;
	}

	public Task<Unit> Handle(DeleteTransactionCommand request, CancellationToken cancellationToken)
	{
		var dbManager = new TzDBManager(_netClient)
		{
			Table = TzTable.Transaction,
		};
		// Only the type column is selected, because it is the one value the delete call needs.
		dbManager.SelFlt = dbManager.SelFlt.Empty | TzTransactionFilter.TransactionType;
		dbManager.Criteria.Add(TzTransactionFilter.TransactionID, TzSQLOperator.Equals, request.TransactionId);
		// Because of this client filter, a transaction that belongs to another client is reported
		// as not found instead of being deleted.
		dbManager.Criteria.Add(TzTransactionFrnFilter.FRN, TzSQLOperator.Equals, _netClient.ClientID);
		dbManager.dbSelect(out TzDataTable transactionRows).ThrowExceptionIfError();

		if (transactionRows.Rows.Count == 0)
		{
			throw new NotFoundException("Transaction", request.TransactionId);
		}

		// The type is read from the first matching row and cast to the enum used by the delete
		// call.
		var transactionType = (TzTransactionType)transactionRows.Rows[0][TzTransactionFilter.TransactionType].IntValue;
		OnAT.DeleteById(_netClient, request.TransactionId, transactionType).ThrowExceptionIfError();

		return Task.FromResult(Unit.Value);
	}

}
