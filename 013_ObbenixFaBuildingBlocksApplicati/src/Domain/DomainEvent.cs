/*
 * Base for domain events sent as MediatR notifications; each instance gets a fresh Id and its UTC
 * creation time at construction, and IsPublished starts false.
 */
using MediatR;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

public abstract class DomainEvent : INotification
{
    protected DomainEvent()
    {
        DateOccurred = DateTime.UtcNow;
        Id = Guid.NewGuid();
    }

    public bool IsPublished { get; set; }
    public DateTime DateOccurred { get; protected set; }
    public Guid Id { get; protected set; }
}
