/*
 * Maps a type to a dictionary of its properties, keyed by string.
 */
using System.Reflection;

namespace Obbenix.Fa.EVat.XML;

public interface IPropertiesProvider
{
    Dictionary<string, PropertyInfo> GetTypeProperties(Type type);
}
