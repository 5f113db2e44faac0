/*
 * Runs commands and queries through MediatR, each inside its own dependency-injection scope so
 * that scoped services start fresh for every call. Before sending, it forces the scope's execution
 * context. A tenant command sets the tenant, a tenant query sets the tenant and the user, and the
 * third overload sets a tenant the caller passes in. The forcing is done on the scope's own
 * accessor before the request is sent, so handlers resolved in that scope see it.
 */
using System.Threading;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Infrastructure;

internal class ReportingModule : IReportingModule
{
    private IServiceProvider _serviceProvider;
    
    public ReportingModule(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public async Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken)
    {
        // The scope is disposed only after the awaited send completes, so the services it created
        // live for the whole handler run.
        using var scope = _serviceProvider.CreateScope();

        if (command is ITenantCommand tenantCommand)
        {
            var serviceProvider = scope.ServiceProvider;
            var tenantAccessor = serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>();
            tenantAccessor.ForceCurrentTenant(tenantCommand.TenantId);
        }

        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        return await mediator.Send(command, cancellationToken);
    }

    public async Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken)
    {
        using var scope = _serviceProvider.CreateScope();
        var serviceProvider = scope.ServiceProvider;

        if (query is ITenantQuery tenantCommand)
        {
            var tenantAccessor = serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>();
            // Unlike tenant commands, tenant queries also carry a user id, and it is forced as
            // well.
            tenantAccessor.ForceCurrentTenant(tenantCommand.TenantId).ForceCurrentUser(tenantCommand.UserId);
        }

        var mediator = serviceProvider.GetRequiredService<IMediator>();
        return await mediator.Send(query, cancellationToken);
    }

    public async Task<TResult> Send<TResult>(IQuery<TResult> query, Guid tenantId, CancellationToken cancellationToken)
    {
        using var scope = _serviceProvider.CreateScope();
        var serviceProvider = scope.ServiceProvider;
        var tenantAccessor = serviceProvider.GetRequiredService<IForcableExecutionContextAccessor>();
        tenantAccessor.ForceCurrentTenant(tenantId);
        var mediator = serviceProvider.GetRequiredService<IMediator>();
        return await mediator.Send(query, cancellationToken);
    }
}
