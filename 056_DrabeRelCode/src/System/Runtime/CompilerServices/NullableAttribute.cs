/*
 * Attribute holding a byte array of nullability flags, limited to one per target and not
 * inherited.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Property | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// A single byte is wrapped in a one-element array, so NullableFlags always has the same
        /// array form.
        /// </summary>
        public NullableAttribute(byte value) => this.NullableFlags = new byte[1]{value};

        /// <summary>
        /// Only the reference is stored, so later changes to the caller's array show through
        /// NullableFlags.
        /// </summary>
        public NullableAttribute(byte[] value) => this.NullableFlags = value;
    }
}
