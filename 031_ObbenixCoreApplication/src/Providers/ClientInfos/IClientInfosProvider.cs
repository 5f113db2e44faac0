namespace Obbenix.Core.Application.Providers.ClientInfos
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Application.Providers.ClientInfos.DTO;

    /// <summary>
    /// Provides access to client informations.
    /// </summary>
    public interface IClientInfosProvider
    {
        /// <summary>
        /// Gets the client informations.
        /// </summary>
        /// <param name="cacellationToken">The cacellationToken.</param>
        Task<ClientInfo> Get(CancellationToken cacellationToken);
    }
}
