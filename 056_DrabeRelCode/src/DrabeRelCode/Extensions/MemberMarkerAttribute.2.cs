/*
 * Defines a data-less attribute for tagging fields or properties.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// A member may carry it at most once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    sealed class MemberMarkerAttribute : Attribute
    {
        public MemberMarkerAttribute()
        {
        }
    }
}
