/*
 * Sign of a counter operation. Minus is 0, so an unset value means Minus.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public enum CounterOperationType
{
    Minus = 0,
    Plus = 1,
}
