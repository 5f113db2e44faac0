using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Core.Common.Infrastructure;
using Obbenix.Core.Messages;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Windows;

namespace TelbeNix.Core;

/// <summary>
/// Base implementation of a proxy client that provides methods for sending requests and returning response messages.
/// </summary>
/// <remarks>
/// Derived classes can use them.
/// </remarks>
public abstract class ProxyClient : IProxyClient
{
    private readonly IObjectSerializer _serializer;
    private readonly ITypeNameProvider _provider;

    /// <inheritdoc />
    public ProxyClient()
        : this(new ObjectSerializer(), new TypeNameProvider())
    {
    }

    /// <inheritdoc />
    public ProxyClient(IObjectSerializer serializer, ITypeNameProvider provider)
    {
        _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
        _provider = provider ?? throw new ArgumentNullException(nameof(provider));
    }

    /// <summary>
    /// Sends the specified request to a data producer.
    /// </summary>
    /// <param name="clientId">Identifies the client that initiates the request.</param>
    /// <param name="request">The request to send.</param>
    /// <param name="cancellationToken">Cancelling token.</param>
    /// <param name="errorHandler">Error handler returns false to suppress the error message (default true)</param>
    /// <returns>The task object representing the asynchronous operation.</returns>
    /// <exception cref="RenvaVexException">An error occurred during the communication with the server.</exception>
    /// <exception cref="OperationCanceledException">Operation was canceled.</exception>
    /// <exception cref="ObbenixQueryException">Internal communication error on the server side.</exception>
    public Task Send(Guid clientId, IRequest request, CancellationToken cancellationToken = default,
        Func<TzQuery, bool>? errorHandler = null)
    {
        return SendCore(clientId, request, cancellationToken, errorHandler);
    }

    /// <summary>
    /// Sends the specified request to a data producer.
    /// </summary>
    /// <typeparam name="TResponse">The type of the response the server sends back.</typeparam>
    /// <param name="clientId">Identifies the client that initiates the request.</param>
    /// <param name="request">The request to send.</param>
    /// <param name="cancellationToken">Cancelling token.</param>
    /// <param name="errorHandler">Error handler returns false to suppress the error message (default true)</param>
    /// <returns>The task object representing the asynchronous operation.</returns>
    /// <exception cref="RenvaVexException">An error occurred during the communication with the server.</exception>
    /// <exception cref="OperationCanceledException">Operation was canceled.</exception>
    /// <exception cref="ObbenixQueryException">Internal communication error on the server side.</exception>
    public async Task<TResponse?> Send<TResponse>(Guid clientId, IRequest<TResponse> request,
        CancellationToken cancellationToken = default, Func<TzQuery, bool>? errorHandler = null)
    {
        // A null result means a query error was already handled, so the caller gets the default
        // value.
        var ds = await SendCore(clientId, request, cancellationToken, errorHandler);

        return ds == null
            ? default
            : (TResponse?)_serializer.Deserialize(ds.Tables["Result"].Rows[0]["resultBody"].ToString(),
                typeof(TResponse));
    }

    /// <summary>
    /// Sends the specified request to a data producer.
    /// </summary>
    /// <param name="clientId">Identifies the client that initiates the request.</param>
    /// <param name="request">The request to send.</param>
    /// <param name="cancellationToken">Cancelling token.</param>
    /// <param name="errorHandler">Error handler returns false to suppress the error message (default true)</param>
    /// <returns>The task object representing the asynchronous operation.</returns>
    /// <exception cref="RenvaVexException">An error occurred during the communication with the server.</exception>
    /// <exception cref="OperationCanceledException">Operation was canceled.</exception>
    /// <exception cref="ObbenixQueryException">Internal communication error on the server side.</exception>
    private async Task<DataSet?> SendCore(Guid clientId, IBaseRequest request,
        CancellationToken cancellationToken = default, Func<TzQuery, bool>? errorHandler = null)
    {
        // Registration for cancellation behaviour.
        using var _ = cancellationToken.Register(() => { Cancel(); });

        // The type name and serialized body travel together so the server can deserialize the
        // request.
        string messageType = _provider.GetTypeName(request.GetType());
        string messageBody = _serializer.Serialize(request);

        // Creating the dataset to send the query.
        using var ds = new DataSet();

        // The server reads the request from a single-row table "Message" with these two columns.
        DataTable table = ds.Tables.Add("Message");
        table.Columns.Add("messageType", typeof(string));
        table.Columns.Add("messageBody", typeof(string));
        table.Rows.Add(messageType, messageBody);
        try
        {
            // Send the dataset across the network.
            return await SendDataSet(clientId, request is IQuery ? TzCommand.HttpQuery : TzCommand.HttpCommand, ds);
        }
        catch (ObbenixQueryException e)
        {
            // Without a handler the error message is always shown; a handler returning false
            // suppresses it.
            bool errorhandled = true;
            if (errorHandler != null)
                errorhandled = errorHandler(e.Query);

            // No message appears for a cancelled call, because the failure is most likely caused
            // by the cancellation.
            if (errorhandled && !cancellationToken.IsCancellationRequested)
                TzQueryWindowsHelper.ShowMessage(e.Query);
            
            // Query errors never propagate; the caller only sees a null result.
            return null;
        }
        catch (Exception e)
        {
            // Unwraps wrapped exceptions so callers receive the innermost cause; its original
            // stack trace is not kept.
            throw e.GetBaseException();  
        }
    }

    /// <summary>
    /// Cancels any pending communication events of the current instance for contacting the server.
    /// </summary>
    /// <returns>A task that represents the cancel operation.</returns>
    public virtual Task Cancel()
    {
        // The base class has nothing to abort; derived clients override this to stop a running
        // server call.
        return Task.CompletedTask;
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
    protected abstract Task<DataSet> SendDataSet(Guid clientId, TzCommand command, DataSet ds);
}
