/*
 * Names the two counter operations, with Minus as 0 and Plus as 1.
 */
namespace Obbenix.Fa.Rest.Client.Services.Coas;

public enum CounterOperationType
{
    Minus = 0,
    Plus = 1
}
