/*
 * Marker attribute with no members, so only its presence carries meaning.
 */
namespace System.Runtime.CompilerServices
{
    internal sealed class IsReadOnlyAttribute : Attribute
    {
        public IsReadOnlyAttribute() {}
    }
}
