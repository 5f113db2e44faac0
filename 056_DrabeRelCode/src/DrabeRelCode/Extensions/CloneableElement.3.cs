/*
 * Abstract base for elements that apply themselves to a wcrmda target and copy themselves;
 * ICloneable.Clone and Copy both go through the overridable CloneCore.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DrabeRelCode.Extensions
{
    internal abstract class CloneableElement : ICloneable
    {
        internal abstract void ApplyTo( wcrmda target );

        object ICloneable.Clone()
        {
            return CloneCore();
        }

        protected virtual object CloneCore()
        {
            // A shallow copy, so reference-type fields stay shared with the original unless a
            // subclass overrides CloneCore.
            return MemberwiseClone();
        }

        public CloneableElement Copy()
        {
            return (CloneableElement)CloneCore();
        }
    }
}
