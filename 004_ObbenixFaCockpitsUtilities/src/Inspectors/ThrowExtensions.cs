using Obbenix.Fa.Cockpits.Utilities.Exceptions;

namespace Obbenix.Fa.Cockpits.Utilities.Inspectors;

/// <summary>
/// The checks of <see cref="Throw"/>, called on the value itself.
/// </summary>
public static class ThrowExtensions
{
    public static void ThrowIfEntityNull<T>(this T obj) => Throw.IfEntityNull(obj);

    public static void ThrowIfNotNullOrDefault<T>(this T obj, CockpitException exception) => Throw.IfNotNullOrDefault(obj, exception);
}
