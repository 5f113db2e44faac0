using System;

namespace DrabeRelCode.Extensions;

// ReSharper disable InconsistentNaming
#pragma warning disable 1591

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
internal sealed class ObfuscationAttribute : Attribute
{
    /// <summary>
    ///     ctor
    /// </summary>
    public ObfuscationAttribute()
    {
    }
}

#pragma warning restore 1591
