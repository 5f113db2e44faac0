namespace Obbenix.Core.Application.Providers.BankAccounts
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using DTO;

    /// <summary>
    /// Provides access to bank accounts.
    /// </summary>
    public interface IBankAccountsProvider
    {
        /// <summary>
        /// Gets all.
        /// </summary>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IEnumerable<BankAccount>> GetAll(CancellationToken cancellationToken);
    }
}
