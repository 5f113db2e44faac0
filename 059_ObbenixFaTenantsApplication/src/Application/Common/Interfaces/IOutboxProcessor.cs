/*
 * Declares one synchronous Process method that takes a cancellation token.
 */
namespace Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;

public interface IOutboxProcessor
{
    void Process(CancellationToken cancellationToken);
}
