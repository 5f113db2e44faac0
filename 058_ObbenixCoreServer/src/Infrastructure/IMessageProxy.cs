/*
 * Declares a cancellable send of a string message, tagged by a type string, that returns a string.
 */
namespace Obbenix.Core.Server.Infrastructure
{
    public interface IMessageProxy
    {
        Task<string> Send(string messageType, string message, CancellationToken cancellationToken);
    }
}
