/*
 * Account type codes, with NONE as zero and four kinds numbered one to four, plus a service
 * returning the accounts asynchronously as a read-only list.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Defines the account type.
/// </summary>
public enum AccountType
{
    NONE = 0,
    Assets = 1,
    Liabilities = 2,
    Revenue = 3,
    Cost = 4,
}

public interface IAccountService
{
    Task<IReadOnlyList<Account>> GetAll(CancellationToken cancellationToken = default);
}
