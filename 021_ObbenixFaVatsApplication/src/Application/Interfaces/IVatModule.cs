using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

/// <summary>
/// Entry point used by controllers to dispatch requests. Overloads without tenantId leave the
/// tenant to the implementation; overloads with tenantId name it explicitly. Only queries have an
/// overload that also carries a userId. Commands and queries use separate overloads, so a request
/// type must implement exactly one of ICommand and IQuery for the call to resolve.
/// </summary>
public interface IVatModule
{
    /// <summary>
    /// Sends a command.
    /// </summary>
    /// <param name="command">Command.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Command result.</returns>
    public Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken);

    /// <summary>
    /// Sends a command.
    /// </summary>
    /// <param name="command">Command.</param>
    /// <param name="tenantId">Tenant identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Command result.</returns>
    public Task<TResult> Send<TResult>(ICommand<TResult> command, Guid tenantId, CancellationToken cancellationToken);

    /// <summary>
    /// Sends a query.
    /// </summary>
    /// <param name="query">Query.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Query result.</returns>
    public Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken);

    /// <summary>
    /// Sends a query.
    /// </summary>
    /// <param name="query">Query.</param>
    /// <param name="tenantId">Tenant identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Query result.</returns>
    public Task<TResult> Send<TResult>(IQuery<TResult> query, Guid tenantId, CancellationToken cancellationToken);

    /// <summary>
    /// Sends a query.
    /// </summary>
    /// <param name="query">Query.</param>
    /// <param name="tenantId">Tenant identifier.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <param name="userId">User identifier.</param>
    /// <returns>Query result.</returns>
    public Task<TResult> Send<TResult>(IQuery<TResult> query, Guid tenantId, string userId, CancellationToken cancellationToken);
}
