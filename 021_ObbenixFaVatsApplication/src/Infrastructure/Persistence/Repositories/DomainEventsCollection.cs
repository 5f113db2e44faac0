using System.Collections.ObjectModel;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Repositories;

/// <summary>
/// The read-only list of domain events a repository hands to the unit of work.
/// </summary>
internal sealed class DomainEventsCollection : ReadOnlyCollection<DomainEvent>
{
    public DomainEventsCollection(IList<DomainEvent> events) : base(events)
    {
    }
}
