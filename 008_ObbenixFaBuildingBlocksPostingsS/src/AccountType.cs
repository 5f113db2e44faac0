namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

/// <summary>
/// Account type as exposed by Legacy's Posting entity. Not necessarily identical to Fa's AccountType enum.
/// </summary>
public enum AccountType
{
    /// <summary>
    /// Numeric values must match the legacy codes, because the mapping casts them directly.
    /// </summary>
    None = 0,
    Assets = 1,
    Liabilities = 2,
    Revenue = 3,
    Costs = 4
}
