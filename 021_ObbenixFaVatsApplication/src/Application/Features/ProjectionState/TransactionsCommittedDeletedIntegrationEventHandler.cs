/*
 * When committed transactions are deleted for a tenant, sends a ResetVatProjectionCommand for that
 * tenant through the VAT module. The projection reset is therefore queued in the same way as a
 * reset requested through the administrator endpoint.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

internal class TransactionsCommittedDeletedIntegrationEventHandler : IIntegrationEventHandler<TransactionsCommittedDeletedIntegrationEvent>
{
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public TransactionsCommittedDeletedIntegrationEventHandler(IServiceScopeFactory serviceScopeFactory)
    {
        _serviceScopeFactory = serviceScopeFactory;
    }

    public async Task Handle(TransactionsCommittedDeletedIntegrationEvent @event, CancellationToken cancellation)
    {
        // IVatModule is resolved from a new scope made per event, which is disposed once the
        // command has been sent.
        using var scope = _serviceScopeFactory.CreateScope();
        var module = scope.ServiceProvider.GetRequiredService<IVatModule>();
        await module.Send(new ResetVatProjectionCommand(@event.TenantId), @event.TenantId, cancellation);
    }
}
