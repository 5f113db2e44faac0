/*
 * Holds debit, credit and balance amounts per VAT code and account.
 */
namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public record VatBalance(
    int VatId,
    int AccountId,
    decimal DebitAmount,
    decimal CreditAmount,
    decimal BalanceAmount);
