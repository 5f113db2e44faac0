/*
 * Declares a synchronous Add that takes one IntegrationEvent and returns nothing.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;

public interface IOutbox
{
    void Add(IntegrationEvent integrationEvent);
}
