namespace Obbenix.Core.Application.Providers.Defaults
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Application.Providers.Defaults.DTO;

    /// <summary>
    /// Provides access towards klient's defaults.
    /// </summary>
    public interface IDefaultsProvider
    {
        /// <summary>
        /// Gets the klient's defaults.
        /// </summary>
        /// <param name="cacellationToken">The cacellationToken.</param>
        Task<DefaultsInfo> Get(CancellationToken cacellationToken);
    }
}
