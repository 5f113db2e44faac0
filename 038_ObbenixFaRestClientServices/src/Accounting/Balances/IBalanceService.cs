/*
 * Declares an async, cancellable lookup of one account's balance as of a given date.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Accounting.Balances;

public interface IBalanceService
{
    Task<BalanceDto> GetBalance(string accoutnCode, DateTime date, CancellationToken cancellationToken = default);
}
