/*
 * Builds an EnumWrapper around a given Type through one static method.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal class EnumHelper
    {
        internal static EnumWrapper ToEnumWrapper(Type type)
        {
            // Each call makes a new wrapper; none is cached.
            return new EnumWrapper(type);
        }
    }
}
