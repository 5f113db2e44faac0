/*
 * Parameter attribute, allowed once per parameter, that stores one boolean fixed at construction
 * and exposes it as IsOptional.
 */
using System;

namespace DrabeRelCode.Extensions
{
    [AttributeUsage(AttributeTargets.Parameter,
        AllowMultiple = false)]
    sealed class OptionalAttribute : Attribute
    {
        private readonly bool _isOptional;
        public OptionalAttribute(bool isOptional)
        {
            _isOptional = isOptional;
        }
        public bool IsOptional => _isOptional;
    }
}
