using IxtaVik;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Behaviour;

/// <summary>
/// Runs a net client command as one unit of work on the legacy server: the net client of the scope
/// is created for the command's tenant before the handler (the handler receives it from the scope),
/// and its SQL session is ended afterwards, committed when the handler succeeded and rolled back
/// when it threw. Other requests pass through unchanged.
/// </summary>
internal class UnitOfWorkBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : notnull
{
    private readonly INetClientFactory _netClientFactory;

    public UnitOfWorkBehaviour(INetClientFactory netClientFactory)
    {
        _netClientFactory = netClientFactory;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        if (request is not INetClientCommand command)
        {
            return await next(cancellationToken);
        }

        var netClient = await _netClientFactory.CreateNetClient(command.Id, command.TenantId, cancellationToken);
        TResponse response;
        try
        {
            response = await next(cancellationToken);
        }
        catch
        {
            netClient.sqlHelper.DoneSQL(TzCommandError.RollBackTransaction);
            throw;
        }
        netClient.sqlHelper.DoneSQL(TzCommandError.CommitTransaction);
        return response;
    }
}
