/*
 * Unit of work for tenant commands on the tenant reporting database. After the handler runs,
 * unpublished domain events tracked by the tenant context are dispatched and its changes are saved
 * once. If new outbox messages were added, the tenant outbox trigger fires for the current tenant.
 * Unlike the master-database behaviour, it does not look at event log entries or trigger event
 * replay.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Behaviour;

internal class TenantDbUnitOfWorkBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : TenantCommandBase<TResponse> {

	private readonly IExecutionContextAccessor _executionContext;
	private readonly TenantReportingDbContext _tenantContext;
	private readonly IDomainEventDispatcher _domainEventService;
	private readonly ITenantOutboxProcessingTrigger _outboxProcessingTrigger;

	public TenantDbUnitOfWorkBehaviour(ReportingDbContext context,
	                                   IExecutionContextAccessor executionContext,
	                                   TenantReportingDbContext teantContext,
	                                   IDomainEventDispatcher domainEventService,
	                                   ITenantOutboxProcessingTrigger outboxProcessingTrigger) {

		_domainEventService = domainEventService;
		_outboxProcessingTrigger = outboxProcessingTrigger;
		_executionContext = executionContext;
		_tenantContext = teantContext;
	}

	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken) {
		var result = await next.Invoke(cancellationToken);

		// Only the tenant context's change tracker is read. Entities tracked by other contexts are
		// neither dispatched nor saved here.
		var domainEvents = _tenantContext.ChangeTracker.Entries<IHasDomainEvent>()
		                           .Select(x => x.Entity.DomainEvents)
		                           .SelectMany(x => x)
		                           .Where(domainEvent => !domainEvent.IsPublished)
		                           .ToArray();

		await _domainEventService.Dispatch(domainEvents);

		// Computed before the save, because SaveChangesAsync turns Added entries into Unchanged
		// and the check would then be false.
		bool hasNewOutboxEntries = _tenantContext.ChangeTracker
		                                         .Entries<OutboxMessage>()
		                                         .Any(e => e.State == EntityState.Added);

		await _tenantContext.SaveChangesAsync(cancellationToken);

		if(hasNewOutboxEntries) {
			// The tenant id comes from the execution context, not the request. The trigger fires
			// only after the save succeeds.
			_outboxProcessingTrigger.Trigger(_executionContext.TenantId, cancellationToken);
		}

		return result;
	}

}
