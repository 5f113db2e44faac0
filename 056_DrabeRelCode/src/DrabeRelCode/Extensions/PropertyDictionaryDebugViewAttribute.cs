/*
 * Declares a marker attribute that carries no data and is applied only to properties or fields.
 */
namespace DrabeRelCode.Extensions;

/// <summary>
/// AllowMultiple is false, so applying it twice to one member fails to compile.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = false)]
sealed class PropertyDictionaryDebugViewAttribute : System.Attribute
{
    public PropertyDictionaryDebugViewAttribute()
    {
    }
}
