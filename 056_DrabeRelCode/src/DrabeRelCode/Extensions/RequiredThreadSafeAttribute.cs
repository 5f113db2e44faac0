using System;
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This setter on this property is not thread-safe.
    /// Call it before multi-threaded operations, with the object set to null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    sealed class RequiredThreadSafeAttribute : Attribute
    {
        /// <summary>
        /// This constructor intentionally left blank
        /// </summary>
        public RequiredThreadSafeAttribute()
        {
        }
    }
}
