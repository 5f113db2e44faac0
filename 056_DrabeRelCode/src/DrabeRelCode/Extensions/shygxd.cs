/*
 * Abstract base type for the content that shygxa builds lazily and caches.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class shygxd
    {
        protected shygxd()
        {
        }
    }
}
