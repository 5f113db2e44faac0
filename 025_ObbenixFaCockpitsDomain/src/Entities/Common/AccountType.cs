/*
 * Defines the four account types, each with an id, a balance or nominal account area, and whether
 * its normal balance is debit (assets, costs) or credit (liabilities, revenue).
 */
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record AccountType
{
    public static AccountType Assets { get; } = new(1, AccountArea.Balance, true);
    public static AccountType Liabilities { get; } = new(2, AccountArea.Balance, false);
    public static AccountType Revenue { get; } = new(3, AccountArea.Nominal, false);
    public static AccountType Costs { get; } = new(4, AccountArea.Nominal, true);

    private readonly int id;
    private readonly AccountArea accountArea;
    private readonly bool _isDebitAmount;

    public int Id => id;
    public AccountArea AccountArea => accountArea;

    private AccountType(int id, AccountArea accountArea, bool isDebitAmount)
    {
        this.id = id;
        this.accountArea = accountArea;
        this._isDebitAmount = isDebitAmount;
    }

    /// <summary>
    /// Puts the amount on the type's normal side when its sign matches, and otherwise on the other
    /// side as an absolute value; for example, Liabilities with -200 gives a debit of 200, and with
    /// 300 a credit of 300.
    /// </summary>
    public BalanceAmount CreateBalance(Amount amount)
    {
        if (_isDebitAmount)
        {
            return amount.Positive ? BalanceAmount.CreateDebit(amount) : BalanceAmount.CreateCredit(amount.Abs());
        }

        return amount.Negative ? BalanceAmount.CreateDebit(amount.Abs()) : BalanceAmount.CreateCredit(amount);
    }

    /// <summary>
    /// Ids outside 1 to 4 raise a ValidationException.
    /// </summary>
    public static AccountType Of(int id) => id switch
    {
        1 => Assets,
        2 => Liabilities,
        3 => Revenue,
        4 => Costs,
        _ => throw new ValidationException(nameof(AccountType), $"Invalid account type {id}")
    };
}
