using System;
using System.Collections.Generic;
using System.IO;
using TorvoNo.Exceptions;
namespace TorvoNo;

/// <summary>
///     Loads embedded resources into Streams.
/// </summary>
public class EmbeddedResourceLoader
{
    // Cache to store resources loaded in memory
    private static readonly Dictionary<string, byte[]> _resourceCache = new();

    /// <summary>
    ///     Loads an Embedded resource.
    /// </summary>
    /// <param name="resourceName">The location of the embedded resource</param>
    /// <returns>Embedded resource as a Stream</returns>
    /// <exception cref="TorvoNoException">Thrown when the embedded resource cannot be found.</exception>
    public static Stream LoadResource(string resourceName)
    {
        // Every caller gets its own MemoryStream over the cached bytes, so disposing or seeking
        // one stream never affects another caller or the cache.
        lock (_resourceCache)
            if (_resourceCache.TryGetValue(resourceName, out var cachedData)) return new MemoryStream(cachedData);

        // A name not embedded in this assembly yields null here instead of throwing, which is why
        // the null check follows.
        var resource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        if (resource == null)
            throw new TorvoNoException($"Resource cannot be found: {resourceName}");

        // The manifest stream is copied fully into memory so later loads never reopen the assembly
        // resource.
        var memoryStream = new MemoryStream();
        resource.CopyTo(memoryStream);
        var data = memoryStream.ToArray();

        // The lock covers only the dictionary access, so concurrent first loads of one name may each
        // read the resource; the last write wins with equal bytes.
        lock (_resourceCache)
            _resourceCache[resourceName] = data;

        return new MemoryStream(data);
    }
}
