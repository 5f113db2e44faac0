using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Behaviours;

/// <summary>
/// After a command's handler, dispatches the domain events of the tracked entities (their handlers
/// change the context too) and saves the context once, so a command's changes are stored together.
/// </summary>
internal class UnitOfWorkBehaviour<TRequest, TResponse>(CockpitDbContext context, IDomainEventDispatcher domainEventDispatcher)
    : IPipelineBehavior<TRequest, TResponse>
    where TRequest : IBaseCommandRequest
{
    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        var result = await next(cancellationToken);

        var domainEvents = context.ChangeTracker.Entries<IHasDomainEvent>()
            .SelectMany(x => x.Entity.DomainEvents)
            .Where(domainEvent => !domainEvent.IsPublished)
            .ToArray();
        await domainEventDispatcher.Dispatch(domainEvents);

        await context.SaveChangesAsync(cancellationToken);
        return result;
    }
}
