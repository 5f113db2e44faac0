/*
 * Defines a sealed subtype whose constructor hands resource string 80 to its base constructor.
 */
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class ResourceNamedType : ResourceNamedTypeBase
    {
        public ResourceNamedType()
            : base(ResourceStrings.GetString(80))
        {
        }
    }
}
