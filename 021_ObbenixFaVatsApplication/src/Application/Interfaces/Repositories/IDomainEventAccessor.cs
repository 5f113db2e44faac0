/*
 * Exposes the domain events that an implementation has collected, as a read-only list.
 */
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;

public interface IDomainEventAccessor
{
    public IReadOnlyList<DomainEvent> GetDomainEvents();
}
