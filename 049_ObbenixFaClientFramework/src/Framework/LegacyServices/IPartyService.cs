/*
 * Party lookups that return read-only lists asynchronously: every party, or only the debtor
 * parties, or only the creditor parties.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface IPartyService
{
    Task<IReadOnlyList<Party>> GetAllParties(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<Party>> GetDebtorParties(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<Party>> GetCreditorParties(CancellationToken cancellationToken = default);
}
