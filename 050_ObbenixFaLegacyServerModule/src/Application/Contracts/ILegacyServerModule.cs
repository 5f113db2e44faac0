namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// Entry point of the module: runs a command or query in its own DI scope.
/// </summary>
public interface ILegacyServerModule
{
    Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken);

    Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken);
}
