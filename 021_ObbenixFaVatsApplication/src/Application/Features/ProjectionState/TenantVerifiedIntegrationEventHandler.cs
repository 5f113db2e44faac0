/*
 * When a tenant-verified integration event arrives, sends a ResetVatProjectionCommand for that
 * tenant through the VAT module. The reset therefore goes through the same command, and so the
 * same per-tenant queue, as the administrator endpoint.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

internal class TenantVerifiedIntegrationEventHandler : IIntegrationEventHandler<TenantVerifiedIntegrationEvent>
{
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public TenantVerifiedIntegrationEventHandler(IServiceScopeFactory serviceScopeFactory)
    {
        _serviceScopeFactory = serviceScopeFactory;
    }

    public async Task Handle(TenantVerifiedIntegrationEvent @event, CancellationToken cancellation)
    {
        // The handler keeps only the scope factory, so IVatModule comes from a fresh scope that is
        // disposed after Send finishes.
        using var scope = _serviceScopeFactory.CreateScope();
        var vatModule = scope.ServiceProvider.GetRequiredService<IVatModule>();
        // The tenant id goes both into the command and as a separate argument to Send.
        await vatModule.Send(new ResetVatProjectionCommand(@event.TenantId), @event.TenantId, cancellation);
    }
}
