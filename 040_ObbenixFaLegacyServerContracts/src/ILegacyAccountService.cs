/*
 * Declares an asynchronous contract for reading one tenant's accounts, where each call is keyed by
 * tenant id and can be cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyAccountService
{
    Task<IReadOnlyList<LegacyAccountDto>> GetAccounts(Guid tenantId, CancellationToken cancellationToken);
    /// <summary>
    /// Returns details records instead of the plain records that GetAccounts returns.
    /// </summary>
    Task<IReadOnlyList<LegacyAccountDetailsDto>> GetAccountsWithBalances(Guid tenantId, CancellationToken cancellationToken);
}
