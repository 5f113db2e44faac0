namespace Obbenix.Core.Application.Providers.FiscalYears
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using DTO;

    /// <summary>
    /// Provides access to fiscal years.
    /// </summary>
    public interface IFiscalYearsProvider
    {
        /// <summary>
        /// Gets all.
        /// </summary>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IEnumerable<FiscalYear>> GetAll(CancellationToken cancellationToken);
    }
}
