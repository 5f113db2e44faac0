namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

/// <summary>
/// The kind of a chart tree entry, as stored in CoaTreeView.type; values start at 1.
/// </summary>
public enum CoaTreeItemType
{
    Account = 1,
    Group = 2,
    Counter = 3,
    AccountMirror = 4,
    AccountCopy = 5,
    Result = 6,
    Comment = 7
}
