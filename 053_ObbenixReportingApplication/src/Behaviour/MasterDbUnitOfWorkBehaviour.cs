/*
 * Wraps a command handler in a unit of work on the master reporting database. The handler runs
 * first. Unpublished domain events on tracked entities are then dispatched, and all changes are
 * saved in one SaveChangesAsync call. After a successful save, the outbox trigger fires only if
 * outbox messages were added. If event log entries were added, an event replay trigger fires for
 * each registered tenant.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using TenantDb = Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

namespace Obbenix.Reporting.Application.Behaviour;

internal class MasterDbUnitOfWorkBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : CommandBase<TResponse> {

	private readonly ReportingDbContext _context;
	private readonly IDomainEventDispatcher _domainEventService;
	private readonly IOutboxProcessingTrigger _outboxProcessingTrigger;
	private readonly ITenantDbRegistry _tenantDbRegistry;
	private readonly TenantDb.IEventReplayProcessingTrigger _eventReplayProcessingTrigger;

	public MasterDbUnitOfWorkBehaviour(ReportingDbContext context,
	                                   IDomainEventDispatcher domainEventService,
	                                   IOutboxProcessingTrigger outboxProcessingTrigger,
	                                   ITenantDbRegistry tenantDbRegistry,
	                                   TenantDb.IEventReplayProcessingTrigger eventReplayProcessingTrigger) {

		_context = context;
		_domainEventService = domainEventService;
		_outboxProcessingTrigger = outboxProcessingTrigger;
		_tenantDbRegistry = tenantDbRegistry;
		_eventReplayProcessingTrigger = eventReplayProcessingTrigger;
	}

	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken) {
		var result = await next.Invoke(cancellationToken);

		// Collects events from every tracked entity that implements IHasDomainEvent and skips
		// events already marked as published. Dispatch runs before the Added checks and the save,
		// so entries added to this context during dispatch are counted and persisted too.
		var domainEvents = _context.ChangeTracker.Entries<IHasDomainEvent>()
		                           .Select(x => x.Entity.DomainEvents)
		                           .SelectMany(x => x)
		                           .Where(domainEvent => !domainEvent.IsPublished)
		                           .ToArray();

		await _domainEventService.Dispatch(domainEvents);

		// These Added checks must run before SaveChangesAsync. Saving moves Added entries to
		// Unchanged, so checks made afterwards would always be false and no trigger would fire.
		bool hasNewOutboxEntries = _context.ChangeTracker
		                                   .Entries<OutboxMessage>()
		                                   .Any(e => e.State == EntityState.Added);

		bool hasNewEventLogEntries = _context.ChangeTracker
		                                     .Entries<EventLogEntry>()
		                                     .Any(e => e.State == EntityState.Added);

		await _context.SaveChangesAsync(cancellationToken);

		// The triggers run only after the save succeeds. If SaveChangesAsync throws, no processing
		// is started.
		if(hasNewOutboxEntries) {
			_outboxProcessingTrigger.Trigger(cancellationToken);
		}

		if(hasNewEventLogEntries) {
			// Every tenant registration gets a trigger, not only the current tenant, using each
			// tenant's external id. With no registered tenants the loop does nothing.
			foreach(var tenant in _tenantDbRegistry.GetAllTenantRegistrations()) {
				_eventReplayProcessingTrigger.Trigger(tenant.Identity.ExternalId, cancellationToken);
			}
		}

		return result;
	}

}
