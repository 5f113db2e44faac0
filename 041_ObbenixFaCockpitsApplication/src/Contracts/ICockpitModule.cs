/*
 * Entry point that sends commands, with or without a result, and queries, and gives back each
 * one's result as an awaitable task.
 */
namespace Obbenix.Fa.Cockpits.Application.Contracts;

public interface ICockpitModule
{
    Task Send(ICommandRequest command, CancellationToken cancellationToken);
    Task<TResult> Send<TResult>(ICommandRequest<TResult> command, CancellationToken cancellationToken);
    Task<TResult> Send<TResult>(IQueryRequest<TResult> query, CancellationToken cancellationToken);

}
