/*
 * Attribute for parameters that stores one boolean fixed at construction and exposes it read-only
 * through ForceFullStateRendering. It is not inherited and, by default, cannot be repeated on the
 * same parameter.
 */
using System;

namespace DrabeRelCode.Extensions
{
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    sealed class AspMvcRenderPartialAttribute : Attribute
    {
        private readonly bool _forceFullStateRendering;
        public AspMvcRenderPartialAttribute(bool forceFullStateRendering)
        {
            _forceFullStateRendering = forceFullStateRendering;
        }
        public bool ForceFullStateRendering => _forceFullStateRendering;
    }
}
