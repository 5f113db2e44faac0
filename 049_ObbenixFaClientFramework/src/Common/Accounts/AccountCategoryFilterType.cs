namespace Obbenix.Fa.Client.Framework.Common.Accounts;

/// <summary>
/// Defines the account category filter type.
/// </summary>
public enum AccountCategoryFilterType
{
    /// <summary>
    /// None is the default value (0), so an unset filter reads as None.
    /// </summary>
    None,
    Balance,
    ProfitAndLoss,
}
