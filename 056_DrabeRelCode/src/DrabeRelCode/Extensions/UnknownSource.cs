/*
 * An empty wcrjgz subtype that ResolveSource returns for any unrecognised source tag.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class UnknownSource:wcrjgz
    {
        public UnknownSource()
        {
        }
    }
}
