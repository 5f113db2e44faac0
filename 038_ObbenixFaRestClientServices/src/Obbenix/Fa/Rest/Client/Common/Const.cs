/*
 * Defines the Administrator role name that both token services compare roles against.
 */
using Obbenix.Fa.Shared;

namespace Obbenix.Fa.Rest.Client.Common;

public static class Const
{
    public const string Administrator = "Administrator";
}
