/*
 * An account item with its own id and sign that borrows only the source account's type, not its
 * cells.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

public class AccountCopyItem : AccountItem
{
    public AccountCopyItem(int id, SignInReporting signInReporting, AccountItem accountItem) : base(id, signInReporting, accountItem.AccountType)
    {
    }
}
