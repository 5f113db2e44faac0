/*
 * Immutable record that groups an account area's id, name and type with its list of Coa tree
 * nodes.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;

using Obbenix.Fa.Rest.Client.Services.Coas;

public record AccountAreaTree(
    int Id,
    string Name,
    AccountAreaType Type,
    IReadOnlyList<CoaTreeItem> Nodes);
