/*
 * Immutable record pairing an account balance key and a year with that year's balance.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

using Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record AnnualBalanceAmount(AccountBalanceKey AccountBalanceKey, Year Year, BalanceAmount Balance);
