/*
 * Pairs an account area's id, name and type with its CoaTreeItem entries.
 */
using Obbenix.Fa.Cockpits.Domain;

namespace Obbenix.Fa.Cockpits.Application.Interfaces;
public record AccountAreaWithItems(
    int Id,
    string Name,
    AccountAreaType Type,
    IReadOnlyList<CoaTreeItem> CoaTreeItems
);
