/*
 * When a LegacyVatReportMigratedIntegrationEvent arrives, deletes a tenant's report 59 data: its
 * filters, bodies and report rows. The event handler sends RemoveVatReportsCommand through the
 * legacy module inside a new DI scope. The command handler uses the injected net client and one
 * TzDBManager for three deletes in a fixed order. Each delete matches the tenant and the value 59,
 * the same value the other removal handlers exclude with their "not equal" criteria.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.Vats.IntegrationEvents;
using MediatR;
using Dapper;
using System;
using System.Threading.Tasks;
using System.Threading;
using JalraRex;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

internal class LegacyVatReportMigratedIntegrationEventHasndler : IIntegrationEventHandler<LegacyVatReportMigratedIntegrationEvent>
{
	private readonly IServiceScopeFactory _serviceScoperFactory;

	public LegacyVatReportMigratedIntegrationEventHasndler(IServiceScopeFactory serviceScoperFactory)
	{
		_serviceScoperFactory = serviceScoperFactory;
	}

	public async Task Handle(LegacyVatReportMigratedIntegrationEvent @event, CancellationToken cancellation)
	{
		using var scope = _serviceScoperFactory.CreateScope();
		var module = scope.ServiceProvider.GetRequiredService<ILegacyServerModule>();
		await module.Send(new RemoveVatReportsCommand(@event.TenantId), cancellation);
	}
}

public record RemoveVatReportsCommand(Guid TenantId) : TenantCommandBase<Unit>(TenantId), INetClientCommand;

/// <summary>
/// Entfernen von Vat-Report
/// </summary>
public sealed class RemoveVatReportsCommandHandlerHandler : IRequestHandler<RemoveVatReportsCommand, Unit>
{
	private readonly TzNetClient _netClient;

	/// <summary>
	/// DI via 'Constructor Injection'.
	/// </summary>
	public RemoveVatReportsCommandHandlerHandler(TzNetClient netClient)
	{
		_netClient = netClient;
	}

	public Task<Unit> Handle(RemoveVatReportsCommand request, CancellationToken cancellationToken)
	{
		var dbManager = new TzDBManager(_netClient) { Table = TzTable.ReportFilter };
		// Both criteria on this table must match: report 59 and this tenant's ClientId.
		dbManager.Criteria.Add(TzReportFilterFrnFilter.ReportsRppID, TzSQLOperator.EqualWith, 59);
		dbManager.Criteria.Add(TzReportFilterFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.dbDelete().ThrowExceptionIfError();

		// The order is filters, then bodies, then the report rows; a failed delete throws and the
		// later deletes do not run.
		dbManager.Table = TzTable.ReportBody;
		dbManager.Criteria.Add(TzReportBodyFrnFilter.ReportsRppID, TzSQLOperator.EqualWith, 59);
		dbManager.Criteria.Add(TzReportBodyFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.dbDelete().ThrowExceptionIfError();

		dbManager.Table = TzTable.Report;
		// Report rows are matched on Tag, as in RemoveReportsCommandHandler, rather than on a
		// report id column.
		dbManager.Criteria.Add(TzReportFilter.Tag, TzSQLOperator.EqualWith, 59);
		dbManager.Criteria.Add(TzReportFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.dbDelete().ThrowExceptionIfError();

		return Task.FromResult(Unit.Value);
	}
}
