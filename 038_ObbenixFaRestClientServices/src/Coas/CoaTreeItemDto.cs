/*
 * Chart-of-accounts tree node; Children nests further nodes of this same type, forming the tree.
 */
namespace Obbenix.Fa.Rest.Client.Services.Coas;

public record CoaTreeItemDto(
    int Id,
    string Code,
    string Name,
    CoaTreeItemType Type,
    bool IsInactive,
    int AccountId,
    bool IsCredit,
    bool IsExpanded,
    IReadOnlyList<CoaTreeItemDto> Children,
    IReadOnlyList<CounterDetail> CounterDetails);
