namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

/// <summary>
/// How a counter entry takes an item's amount: CounterDetail.state false subtracts, true adds.
/// </summary>
public enum CounterOperationType
{
    Minus = 0,
    Plus = 1
}
