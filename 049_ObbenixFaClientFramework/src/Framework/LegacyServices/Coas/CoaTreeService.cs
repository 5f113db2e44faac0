/*
 * Tree item kinds for a coa, numbered from one so zero matches none, and a service that loads
 * account area trees for a coa id and a set of area ids and stores one tree item's default
 * expanded flag.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;

/// <summary>
/// Defines the coa tree item type.
/// </summary>
public enum CoaTreeItemType
{
    Account = 1,
    Group = 2,
    Counter = 3,
    AccountMirror = 4,
    AccountCopy = 5,
    Result = 6,
    Comment = 7,
}

public interface ICoaTreeService
{
    Task<IReadOnlyList<AccountAreaTree>> GetAccountAreaTrees(int coaId, int[] accountAreaIds, CancellationToken cancellationToken = default);

    Task SaveDefaultState(int coaId, int coaTreeItemId, bool expanded, CancellationToken cancellationToken = default);
}
