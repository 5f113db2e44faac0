/*
 * Contract for committing pending work and reading the domain events it has collected.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Cockpits.Application.Interfaces.Repositories;

public interface ICommitable
{
    Task Commit(CancellationToken cancellationToken);

    IReadOnlyList<DomainEvent> GetDomainEvents();
}
