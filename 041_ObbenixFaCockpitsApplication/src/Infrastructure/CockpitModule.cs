/*
 * Passes commands and queries to MediatR, taking a fresh mediator from a new dependency-injection
 * scope on each call so that scoped services used by handlers last for that one request only. The
 * three Send overloads follow the same steps. They differ only in the request type and whether a
 * result comes back.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;

using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure;

internal class CockpitModule : ICockpitModule
{
    private readonly IServiceProvider serviceProvider;

    public CockpitModule(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider;
    }

    public async Task Send(ICommandRequest command, CancellationToken cancellationToken)
    {
        // The scope is disposed only when the method exits, after the awaited send has finished,
        // so scoped services stay alive for the whole handler.
        using var scope = serviceProvider.CreateScope();

        IMediator mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        await mediator.Send(command, cancellationToken);
    }

    public async Task<TResult> Send<TResult>(
        ICommandRequest<TResult> command,
        CancellationToken cancellationToken
    )
    {
        using var scope = serviceProvider.CreateScope();

        IMediator mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        return await mediator.Send(command, cancellationToken);
    }

    public async Task<TResult> Send<TResult>(
        IQueryRequest<TResult> query,
        CancellationToken cancellationToken
    )
    {
        using var scope = serviceProvider.CreateScope();

        IMediator mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        return await mediator.Send(query, cancellationToken);
    }
}
