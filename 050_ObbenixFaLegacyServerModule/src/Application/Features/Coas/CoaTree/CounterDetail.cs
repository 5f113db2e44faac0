/*
 * Pairs a CoaTree item id with a CounterOperationType value.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

public record CounterDetail(
    int                  CoaTreeItemId,
    CounterOperationType Operation);
