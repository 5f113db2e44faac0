namespace Obbenix.Core.Application.Providers
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO;

    /// <summary>
    /// Provides access to client configuration.
    /// </summary>
    public interface IClientConfigProvider
    {
        /// <summary>
        /// Gets the client configuration.
        /// </summary>
        /// <param name="cacellationToken">The cacellationToken.</param>
        Task<ClientConfig> Get(CancellationToken cacellationToken);
    }
}
