/*
 * Declares one synchronous Trigger method that takes a cancellation token.
 */
namespace Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;

public interface IOutboxProcessingTrigger
{
    void Trigger(CancellationToken cancellationToken);
}
