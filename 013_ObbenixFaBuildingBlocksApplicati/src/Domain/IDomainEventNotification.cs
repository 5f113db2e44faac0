/*
 * Non-generic notification base, identified by an id and used in reflection scans.
 */
using MediatR;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;
public interface IDomainEventNotification : INotification
{
    Guid Id { get; }
}
