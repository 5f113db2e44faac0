/*
 * Record of one posting: its date, account type, amount, and confirmation and deletion flags.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

using Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record Posting(
    Date Date,
    AccountType AccountType,
    BalanceAmount Balance,
    ConfirmationState ConfirmationState,
    DeletionState DeletionState);
