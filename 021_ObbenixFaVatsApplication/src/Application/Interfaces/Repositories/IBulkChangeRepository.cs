using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;

/// <summary>
/// Repository that supports bulk-saving changes without EF change tracking and for which
/// domain events therefore need to be collected explicitly before the actual bulk save.
/// </summary>
internal interface IBulkChangeRepository
{
    /// <summary>
    /// Must be called before the bulk save. Without change tracking, nothing else picks these
    /// events up, and they would be lost once the save runs.
    /// </summary>
    public IReadOnlyList<DomainEvent> GetDomainEvents();
}
