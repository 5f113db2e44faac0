/*
 * Sends a MediatR request on behalf of a client ID and awaits its typed response, with optional
 * cancellation and error handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using IxtaVik;

namespace TelbeNix.Core
{
    public interface IProxyClient
    {
        Task<TResponse> Send<TResponse>(Guid clientId, IRequest<TResponse> request,
            CancellationToken cancellationToken = default, Func<TzQuery, bool> errorHandler = null);

        Task Cancel();
    }
}
