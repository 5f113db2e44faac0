/*
 * When a LegacyTenantReportsDataMigratedIntegrationEvent arrives, clears a tenant's report
 * collections and its report filters, except filters for report 59. The event handler sends
 * RemoveTenantReportsDataCommand through the legacy module inside a new DI scope. The command
 * handler runs four deletes on the injected net client in a fixed order: collection items,
 * collections, filter bodies, then filters. Each delete throws on error, so a failure stops the
 * ones after it.
 */
using Dapper;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.Reporting.IntegrationEvents;
using MediatR;
using System;
using System.Threading.Tasks;
using System.Threading;
using JalraRex;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

internal class LegacyTenantReportsDataMigratedIntegrationEventHandler : IIntegrationEventHandler<LegacyTenantReportsDataMigratedIntegrationEvent>
{
	private readonly IServiceScopeFactory _serviceScoperFactory;

	public LegacyTenantReportsDataMigratedIntegrationEventHandler(IServiceScopeFactory serviceScoperFactory)
	{
		_serviceScoperFactory = serviceScoperFactory;
	}

	public async Task Handle(LegacyTenantReportsDataMigratedIntegrationEvent @event, CancellationToken cancellation)
	{
		using var scope = _serviceScoperFactory.CreateScope();
		var module = scope.ServiceProvider.GetRequiredService<ILegacyServerModule>();
		await module.Send(new RemoveTenantReportsDataCommand(@event.TenantId), cancellation);
	}
}

/// <summary>
///  Lösche Daten in den Tabellen
/// ReportCollection
/// ReportCollectionItem
/// ReportFilterBody
/// ReportFilter
/// </summary>
public record RemoveTenantReportsDataCommand(Guid TenantId) : TenantCommandBase<Unit>(TenantId), INetClientCommand;


public sealed class RemoveTenantReportsDataCommandHandler : IRequestHandler<RemoveTenantReportsDataCommand, Unit>
{
	private TzNetClient _netClient;

	/// <summary>
	/// DI via 'Constructor Injection'.
	/// </summary>
	public RemoveTenantReportsDataCommandHandler(TzNetClient netClient)
	{
		_netClient = netClient;
	}


	public Task<Unit> Handle(RemoveTenantReportsDataCommand request, CancellationToken cancellationToken)
	{

		var dbManager = new TzDBManager(_netClient);
		// Filter rows for this id are skipped here; RemoveVatReportsCommandHandlerHandler deletes
		// the tenant's report 59 rows.
		var reportId = 59;

		// Items are deleted before the collections they belong to.
		dbManager.Table = TzTable.ReportCollectionItem;
		dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.dbDelete().ThrowExceptionIfError();

		dbManager.Table = TzTable.ReportCollection;
		dbManager.Criteria.Add(TzReportCollectionFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);		
		dbManager.dbDelete().ThrowExceptionIfError();
		
		dbManager.Table = TzTable.ReportFilterBody;
		// A filter body is deleted only when both criteria hold: a report id other than 59, and
		// owned by this tenant.
		dbManager.Criteria.Add(TzReportFilterBodyFrnFilter.ReportId, TzSQLOperator.NotEqual, reportId);
		dbManager.Criteria.Add(TzReportFilterBodyFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.dbDelete().ThrowExceptionIfError();

		dbManager.Table = TzTable.ReportFilter;
		// The criteria build ReportsRppID <> 59 AND (ClientId = tenant OR DefaultClientId =
		// tenant). For example, a filter for report 12 whose ClientId is another tenant but whose
		// DefaultClientId is this one is deleted, while any filter for report 59 is kept.
		dbManager.Criteria.Add(TzReportFilterFrnFilter.ReportsRppID, TzSQLOperator.NotEqual, reportId);
		dbManager.Criteria.GroupOperator(TzSQLGroupOperator.And);
		dbManager.Criteria.BeginGroup();
		dbManager.Criteria.Add(TzReportFilterFrnFilter.ClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
		dbManager.Criteria.Add(TzReportFilterFrnFilter.DefaultClientId, TzSQLOperator.EqualWith, request.TenantId);
		dbManager.Criteria.EndGroup();
		dbManager.dbDelete().ThrowExceptionIfError();
		
		return Task.FromResult(Unit.Value);
	}
}
