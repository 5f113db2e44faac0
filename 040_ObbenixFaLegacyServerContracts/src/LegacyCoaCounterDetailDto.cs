/*
 * Links a tree item id with an integer operation value.
 */
namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyCoaCounterDetailDto(int CoaTreeItemId, int Operation);
