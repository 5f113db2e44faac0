using System;
using System.Data;
using System.Threading.Tasks;
using Obbenix.Core.Common.Infrastructure;
using IxtaVik;

namespace TelbeNix.Core;

/// <summary>
/// Concrete implementation of the proxy client that can communicate with the obbenix server through the query manager.
/// </summary>
public class ObbenixProxyClient : ProxyClient
{
    private readonly IQueryManager _queryManager;
    private TzCommand _cmd;
    private Guid _cmdGuid = Guid.Empty;

    /// <summary>
    /// Initializes a new instance of the `ObbenixProxyClient` class using default serizalizer and typenameprovider objects.
    /// </summary>
    /// <param name="queryManager">The query manager used to send queries.</param>
    public ObbenixProxyClient ( IQueryManager queryManager )
    {
        _queryManager = queryManager;
    }

    /// <summary>
    /// Performs the communication with the server.
    /// </summary>
    /// <param name="clientId">Identifies the client that initiates the request.</param>
    /// <param name="command">Defines the command type what will be sent to the server.</param>
    /// <param name="ds">The data producer sends to the server.</param>
    /// <returns>The task object representing the asynchronous operation.</returns>
    /// <exception cref="RenvaVexException">An error occurred during the communication with the server.</exception>
    /// <exception cref="OperationCanceledException">Operation was canceled.</exception>
    /// <exception cref="ObbenixQueryException">Internal communication error on the server side.</exception>
    protected override async Task<DataSet?> SendDataSet(Guid clientId, TzCommand command, DataSet ds)
    {
        // Kept in a field because Cancel needs the command kind together with the command GUID.
        _cmd = command;

        using var query = new TzQuery ( _cmd, ds );

        try
        {
            // Publishing the GUID is what lets a concurrent Cancel abort this query; while it is
            // empty, Cancel does nothing.
            _cmdGuid = query.CmdGUID;

            var options = TzQueryExecuteOptions.Default;
            // Queries run asynchronously and commands synchronously; events are turned off for
            // both.
            options.isAsync = command == TzCommand.HttpQuery;
            options.withEvents = false;

            using TzQuery result = await _queryManager.TaskQuery(query, options);

            // Cleared right after completion so a late cancel does not abort a query that has
            // already finished.
            _cmdGuid = Guid.Empty;
            if (result.Result != TzCommandError.ERR_SUCCESS)
                throw new ObbenixQueryException ( result );

            // Keep the DataSet alive after the result has been disposed.
            result.AutoDisposingDS = false;

            // The result query is disposed on return, but its DataSet outlives it because
            // auto-disposal was turned off above.
            return result.DS;
        }
        finally { _cmdGuid = Guid.Empty; }
    }

    /// <summary>
    /// Cancels any pending communication events of the current instance for contacting the server.
    /// </summary>
    /// <returns>A task that represents the cancel operation.</returns>
    public override Task Cancel()
    {
        // Aborts only while a query is in flight; since one field is shared, only the latest query
        // on this instance can be aborted.
        if ( _cmdGuid != Guid.Empty )
            _queryManager.Abort ( _cmd, _cmdGuid );

        return base.Cancel ( );
    }
}

/// <summary>
/// Exception thrown when the result of a query reports an error.
/// </summary>
public class ObbenixQueryException : Exception
{
    /// <summary>
    /// The result of the query.
    /// </summary>
    public readonly TzQuery Query;

    /// <summary>
    /// Initializes a new instance of the `ObbenixQueryException` class with the specified result query.
    /// </summary>
    /// <param name="query">The query whose result reports the error.</param>
    public ObbenixQueryException(TzQuery query)
    {
        Query = query;
        // Keeps the DataSet of the failed query usable after the query is disposed, so error
        // handlers can still read it.
        query.AutoDisposingDS = false;
    }
}
