/*
 * Permission identified by name; records compare by value, so equal names mean equal keys.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Context;

public sealed record PermissionKey(string Name);
