namespace Obbenix.Reporting.Application.Contracts;

public interface IReportingModule {
	/// <summary>
	/// Commands are dispatched through the pipeline, where the unit-of-work behaviours commit them.
	/// </summary>
	Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken);

	/// <summary>
	/// Executes a query in the current execution context (master query context).
	/// Use for master-database queries or when the tenant context is already established (e.g., within MediatR pipeline).
	/// </summary>
	/// <param name="query">The query to execute.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>The query result.</returns>
	Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken);

	/// <summary>
	/// Executes a tenant-scoped query with automatic context switching.
	/// Switches to the specified tenant's database, executes the query, and restores the original context.
	/// </summary>
	/// <typeparam name="TResult">The query result type.</typeparam>
	/// <param name="query">The query to execute.</param>
	/// <param name="tenantId">The tenant ID to execute the query against.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>The query result.</returns>
	Task<TResult> Send<TResult>(IQuery<TResult> query, Guid tenantId, CancellationToken cancellationToken);
}
