/*
 * Positional records describing charts of accounts, account areas, and an account tree whose nodes
 * carry counter operations and typed entries.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record Coa(int Id, string Name, bool IsMaster);
public record AccountArea(int Id, string Name, AccountAreaType Type);
public record CounterDetail(int CoaTreeItemId, CounterOperationType Operation);

public record CoaInfo(List<Coa> Coas, List<AccountArea> AccountAreas);
/// <summary>
/// Nodes nest recursively through Children, so one root can hold a tree of any depth.
/// </summary>
public record CoaTreeItem(
    int Id,
    string Code,
    string Name,
    CoaTreeItemType Type,
    bool IsInactive,
    int AccountId,
    bool IsDebitSign,
    bool IsExpanded,
    IReadOnlyList<CoaTreeItem> Children,
    IReadOnlyList<CounterDetail> CounterDetails);
