/*
 * Declares a parameterless attribute with no data, applicable to properties and fields only.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// AllowMultiple false makes applying it twice to one member a compile error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    internal sealed class MemberMarkerAttribute : Attribute
    {
        public MemberMarkerAttribute()
        {
        }
    }
}
