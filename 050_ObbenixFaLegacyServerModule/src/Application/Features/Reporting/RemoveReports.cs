/*
 * When a LegacyReportsMigratedIntegrationEvent arrives, deletes one database's report bodies and
 * reports, keeping only those tied to the value 59. The event handler opens a DI scope and sends a
 * RemoveReportsCommand through the legacy module. The command handler opens its own SQL session
 * for the event's DbId, runs two deletes, and closes the session with a result showing whether
 * both succeeded.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.Reporting.IntegrationEvents;
using MediatR;
using System.Threading.Tasks;
using System.Threading;
using IxtaVik;
using JalraRex;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

internal class LegacyReportMigratedIntegrationEventHandler : IIntegrationEventHandler<LegacyReportsMigratedIntegrationEvent>
{
	private readonly IServiceScopeFactory _serviceScoperFactory;

	public LegacyReportMigratedIntegrationEventHandler(IServiceScopeFactory serviceScoperFactory)
	{
		_serviceScoperFactory = serviceScoperFactory;
	}

	public async Task Handle(LegacyReportsMigratedIntegrationEvent @event, CancellationToken cancellation)
	{
		// A new scope per event gives the resolved module a lifetime bound to this one call.
		using var scope = _serviceScoperFactory.CreateScope();
		var module = scope.ServiceProvider.GetRequiredService<ILegacyServerModule>();
		await module.Send(new RemoveReportsCommand(@event.DbId), cancellation);
	}
}

/// <summary>
/// Zentrales Entfernen von Report Vorlagen und Vorgaben
/// </summary>
public record RemoveReportsCommand(string DbId) : CommandBase<Unit>;

public sealed class RemoveReportsCommandHandler : IRequestHandler<RemoveReportsCommand, Unit>
{
	private readonly IServer _server;

	public RemoveReportsCommandHandler(IServer server)
	{
		_server = server;
	}

	public Task<Unit> Handle(RemoveReportsCommand request, CancellationToken cancellationToken)
	{
		// This handler builds its own net client for the given database and disposes it when
		// Handle returns.
		using var netClient = (TzNetClient)_server.CreateNetClient(null, null);
		netClient.CreateSqlHelper();
		netClient.sqlHelper.InitSQL(null, request.DbId, true, null, false, false, true, null, true, false, null, false, null).ThrowExceptionIfError();
		var dbManager = new TzDBManager(netClient);

		// Stays Fail unless both deletes finish, so DoneSQL in the finally block gets OK only on
		// full success.
		var commandError = TzCommandError.Fail;
		var reportID = 59;

		try
		{
			dbManager.Table = TzTable.ReportBody;
			//Find by id
			dbManager.Criteria.Add(TzReportBodyFrnFilter.ReportsRppID, TzSQLOperator.NotEqual, reportID);
			dbManager.dbDelete().ThrowExceptionIfError();

			dbManager.Table = TzTable.Report;
			//Find by tag
			dbManager.Criteria.Add(TzReportFilter.Tag, TzSQLOperator.NotEqual, reportID);
			dbManager.dbDelete().ThrowExceptionIfError();

			commandError = TzCommandError.OK;
		}
		finally
		{
			netClient.sqlHelper.DoneSQL(commandError).ThrowExceptionIfError();
		}

		return Task.FromResult(Unit.Value);
	}
}
