/*
 * Defines the two instance modes, PerItem and Shared, as plain enum values.
 */
using System.Runtime.CompilerServices;

namespace Obbenix.Fa.ListLabels;

public enum ListLabelInstanceMode
{
    PerItem,
    Shared
}
