/*
 * Reports the part of an account's balance that lies off the account type's normal side, and marks
 * that account so it hides that same part. For example, an asset account with a negative real
 * balance shows nothing itself while its mirror shows the balance; a positive one stays on the
 * account and the mirror shows nothing.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public class AccountMirrorItem : CoaItemBase
{
    private readonly AccountItem _account;

    public AccountMirrorItem(int id, SignInReporting signInReporting, AccountItem account) : base(id, signInReporting)
    {
        _account = account;
        account.HasMirror = true;
    }

    internal override BalanceAmount GetInnerBalance(ColumnId columnId)
    {
        var realBalance = _account.GetRealBalance(columnId);
        var sign = realBalance.GetAmount();

        var shouldHideMirror = sign.Positive && _account.AccountType == AccountType.Assets ||
                         sign.Positive && _account.AccountType == AccountType.Costs ||
                         sign.Negative && _account.AccountType == AccountType.Liabilities ||
                         sign.Negative && _account.AccountType == AccountType.Revenue;

        return shouldHideMirror ? BalanceAmount.Empty : realBalance;
    }
}
