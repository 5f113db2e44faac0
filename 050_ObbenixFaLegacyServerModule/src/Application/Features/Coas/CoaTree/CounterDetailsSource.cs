/*
 * Input row tying a tree item to a counter item, with an operation flag.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

public record CounterDetailsSource(
    int CounterId,
    int CoaTreeItemId,
    bool Operation);
