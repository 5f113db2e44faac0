/*
 * Carries one account's debit, credit, balance and carried-forward balance for a single date.
 */
namespace Obbenix.Fa.Rest.Client.Services.Accounting.Balances;

public record BalanceDto(
    string AccountCode,
    DateOnly Date,
    decimal Debit,
    decimal Credit,
    decimal Balance,
    decimal BalanceCarriedForward);
