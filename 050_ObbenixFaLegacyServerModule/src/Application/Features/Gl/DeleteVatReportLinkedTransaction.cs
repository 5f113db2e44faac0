/*
 * Deletes the transaction linked to a VAT report. Handle sets the emitter name on the net client,
 * finds the report's link row by report GUID to get the transaction id, reads that transaction's
 * type limited to the client's ClientID, and then deletes it with OnAT.DeleteById. Unlike
 * DeleteTransaction, a missing link or a missing transaction ends quietly with Unit instead of
 * throwing, so a report without a transaction is not an error.
 */
using JalraRex;
using IxtaVik;
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

public record DeleteVatReportLinkedTransactionCommand(Guid TenantId, Guid VatReportId, string emittedBy) : TenantCommandBase<Unit>(TenantId), INetClientCommand;

internal sealed class DeleteVatReportLinkedTransactionCommandHandler : IRequestHandler<DeleteVatReportLinkedTransactionCommand, Unit>
{

	private readonly TzNetClient _netClient;

	public DeleteVatReportLinkedTransactionCommandHandler(TzNetClient netClient)
	{
		_netClient = netClient;
	}

	public Task<Unit> Handle(DeleteVatReportLinkedTransactionCommand request, CancellationToken cancellationToken)
	{
		// The emitter name is set first, before any query or delete runs on the client.
		_netClient.SetEmitterName(request.emittedBy);

		var dbManager = new TzDBManager(_netClient)
		{
			Table = TzTable.ReportTransaction,
		};
		dbManager.SelFlt = dbManager.SelFlt.Empty | TzReportTransactionFilter.TransactionFID;
		dbManager.Criteria.Add(TzReportTransactionFilter.GUID, TzSQLOperator.Equals, request.VatReportId);
		dbManager.dbSelect(out TzDataTable reportTransactions).ThrowExceptionIfError();

		// No link row means there is nothing to delete, and this is treated as success.
		if (reportTransactions.Rows.Count == 0)
		{
			return Task.FromResult(Unit.Value);
		}

		// Only the first link row is read for the transaction id.
		var transactionId = reportTransactions.Rows[0][TzReportTransactionFilter.TransactionFID].GuidValue;
		dbManager.Table = TzTable.Transaction;
		// Setting the table resets the selection filter and the criteria, so the report filter
		// from the first query does not carry over.
		dbManager.SelFlt = dbManager.SelFlt.Empty | TzTransactionFilter.TransactionType;
		dbManager.Criteria.Add(TzTransactionFilter.TransactionID, TzSQLOperator.Equals, transactionId);
		dbManager.Criteria.Add(TzTransactionFrnFilter.FRN, TzSQLOperator.Equals, _netClient.ClientID);
		dbManager.dbSelect(out TzDataTable transactionRows).ThrowExceptionIfError();
		// A linked transaction that no longer exists, or that belongs to another client, also
		// returns without error.
		if (transactionRows.Rows.Count == 0)
		{
			return Task.FromResult(Unit.Value);
		}

		var transactionType = (TzTransactionType)transactionRows.Rows[0][TzTransactionFilter.TransactionType].IntValue;
		OnAT.DeleteById(_netClient, transactionId, transactionType).ThrowExceptionIfError();

		return Task.FromResult(Unit.Value);
	}

}
