using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Common.Accounts;

/// <summary>
/// Defines the account type filter type.
/// </summary>
public enum AccountTypeFilterType
{
    /// <summary>
    /// None is the default value (0), so an unset filter reads as None.
    /// </summary>
    None,
    Group,
    Counter,
    Account,
    MirrorAccount,
    Result,
}
