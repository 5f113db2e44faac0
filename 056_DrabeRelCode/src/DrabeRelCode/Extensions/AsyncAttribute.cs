/*
 * Marker attribute with no members that can be placed any number of times on methods, properties,
 * fields, parameters or return values.
 */
using System;

namespace DrabeRelCode.Extensions
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
                    AttributeTargets.Parameter | AttributeTargets.ReturnValue,
        AllowMultiple = true)]

    sealed class AsyncAttribute : Attribute
    {

    }
}
