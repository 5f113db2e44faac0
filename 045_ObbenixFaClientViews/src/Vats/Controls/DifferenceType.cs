/*
 * Sign of a difference: none, positive or negative; None is the zero value.
 */
namespace Obbenix.Fa.Client.Views.Vats.Controls;

public enum DifferenceType
{
    None,
    Positive,
    Negative
}
