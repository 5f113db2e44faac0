/*
 * Synchronously processes the master outbox; the cancellation token defaults to none.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

internal interface IOutboxProcessor {
	void Process(CancellationToken cancellationToken = default);
}
