/*
 * Starts master outbox processing; the unit of work calls it after saving new outbox messages.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

internal interface IOutboxProcessingTrigger
{
	void Trigger(CancellationToken cancellationToken);
}
