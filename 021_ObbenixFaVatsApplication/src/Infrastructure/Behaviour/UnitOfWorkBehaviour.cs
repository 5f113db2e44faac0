/*
 * MediatR pipeline step that wraps each transactional command in one database transaction on the
 * VAT context. After the handler returns, it gathers unpublished domain events from tracked
 * entities and from every registered accessor, dispatches them, flushes every bulk saver, saves
 * the context and commits. Outbox processing is triggered only after a successful commit, and only
 * when new outbox messages were added. A failure in this save phase is rolled back and rethrown,
 * and it is logged unless it is a cancellation.
 */
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
namespace Obbenix.Fa.Vats.Application.Infrastructure.Behaviour;

internal class UnitOfWorkBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
	where TRequest : ITransactionalCommand
{
	private readonly ILogger _logger;
	private readonly IOutboxProcessingTrigger _outboxProcessingTrigger;
	private readonly VatDbContext _context;
	private readonly IDomainEventDispatcher _domainEventService;
	private readonly IEnumerable<IBulkSaver> _bulkSaver;
	private readonly IEnumerable<IDomainEventAccessor> _domainEventAccessor;

	public UnitOfWorkBehaviour(
		IOutboxProcessingTrigger outboxProcessingTrigger,
		VatDbContext context,
		IDomainEventDispatcher domainEventService,
		IEnumerable<IBulkSaver> bulkSaver,
		IEnumerable<IDomainEventAccessor> domainEventAccessor,
		ILogger logger)
	{
		_outboxProcessingTrigger = outboxProcessingTrigger;
		_context = context;
		_domainEventService = domainEventService;
		_bulkSaver = bulkSaver;
		_domainEventAccessor = domainEventAccessor;
		_logger = logger;
	}

	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
	{
		var transaction = await _context.Database.BeginTransactionAsync(cancellationToken: cancellationToken);
		
		try
		{
			// An exception from the handler bypasses the inner catch, so nothing is logged here
			// and the transaction is only disposed, never committed.
			var result = await next(cancellationToken);

			var hasNewOutboxEntries = false;

			try
			{
				// Only events not yet marked published are collected, whether they are attached to
				// tracked entities or held by the accessors.
				var domainEvents = _context.ChangeTracker.Entries<IHasDomainEvent>()
					.Select(x => x.Entity.DomainEvents)
					.SelectMany(x => x)
					.Concat(_domainEventAccessor.SelectMany(x => x.GetDomainEvents()))
					.Where(domainEvent => !domainEvent.IsPublished)
					.ToArray();

				// Because dispatching happens before any save, changes made to this context while
				// handling the events are written in the same transaction.
				await _domainEventService.Dispatch(domainEvents);

				// Save bulk data
				foreach (var bulkRepository in _bulkSaver)
				{
					try
					{
						await bulkRepository.SaveChangesAsync(cancellationToken);
					}
					catch (Exception ex) when (ex is not OperationCanceledException)
					{
						_logger.LogError(ex, "Bulk save failed for {RepositoryType}.", bulkRepository.GetType().Name);
						throw;
					}
				}

				// This is checked before SaveChangesAsync because saving moves Added entries to
				// Unchanged, and the flag would then always be false.
				hasNewOutboxEntries = _context.ChangeTracker
					.Entries<Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage>()
					.Any(e => e.State == Microsoft.EntityFrameworkCore.EntityState.Added);

				await _context.SaveChangesAsync(cancellationToken);

				await transaction.CommitAsync(cancellationToken: cancellationToken);
			}
			catch (Exception ex)
			{
				if (ex is not OperationCanceledException)
				{
					_logger.LogError(ex, "Save failed");
				}

				await transaction.RollbackAsync(cancellationToken: cancellationToken);
				throw;
			}


			if (hasNewOutboxEntries)
			{
				// Runs only after the commit, so the new outbox messages are already stored when
				// processing starts.
				_outboxProcessingTrigger.Trigger(cancellationToken);
			}

			return result;
		}
		finally
		{
			if (transaction != null)
			{
				await transaction.DisposeAsync();
			}
		}
	}

}
