/*
 * Decides which property types count as simple: primitives, enums, string, decimal, and nullables
 * of these. DateTime and Guid are not included.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement;

public static class TypeGuards
{
    public static bool IsSimpleType(Type type)
    {
        if (type.IsPrimitive || type.IsEnum ||
            type == typeof(string) ||
            type == typeof(decimal))
            return true;

        // For int? the check recurses into int; any other type gets null here and returns false.
        var underlying = Nullable.GetUnderlyingType(type);
        return underlying != null && IsSimpleType(underlying);
    }
}
