/*
 * Resolves a native library file for the current OS and loads it. GetNativeAssembly builds the
 * file name from the library name plus the extension from GetLibraryExtension, optionally inside a
 * given folder that must contain the file. It then returns the cached entry for that name or calls
 * Activate to load the file. Both helpers are virtual, so a subclass can change extension choice
 * or loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware.Deployment;
using static IronSoftware.Logger;

namespace Iron.BarCode.Extensions;

internal class DrabeRelcodeNativeProvider
{
    /// <summary>
    /// Static, so shared by all instances and keyed by library name alone, not by path.
    /// </summary>
    private static readonly Dictionary<string, NativeLibrary> _cache = new()
    {

    };

    public NativeLibrary GetNativeAssembly(string libraryName, string? path = null)
    {
        if (string.IsNullOrWhiteSpace(libraryName)) throw new ArgumentException("Cannot be null or empty", nameof(libraryName));

        string filePath;

        if (string.IsNullOrWhiteSpace(path))
        {
            // With no folder only the file name is used, e.g. "DrabeRelcode.dll" on Windows.
            filePath = libraryName + GetLibraryExtension();
        }
        else
        {
            filePath = Path.Combine(path, libraryName + GetLibraryExtension());

            // This check runs before the cache lookup, so a missing file throws even for a cached
            // name.
            if (!File.Exists(filePath))
                throw new BarcodeException("No binary found at " + filePath);
        }

        if (!_cache.TryGetValue(libraryName, out var nativeLibrary))
            nativeLibrary = Activate(filePath);
        return nativeLibrary;
    }

    protected virtual string GetLibraryExtension()
    {
        switch (DeploymentContext.GetOperatingSystemType())
        {
            case DeploymentContext.OsType.Windows: return ".dll";
            case DeploymentContext.OsType.MacOS:
            case DeploymentContext.OsType.MacM1: return ".dylib";
            case DeploymentContext.OsType.Linux:
            case DeploymentContext.OsType.LinuxArm: return ".so";
            // FreeBSD falls through to the default and is rejected like any unknown OS.
            case DeploymentContext.OsType.FreeBSD:
            default: throw new NotSupportedException("This operating system is not supported.");
        }
    }

    protected virtual NativeLibrary Activate(string filePath)
    {
        var loadedLib = new NativeLibrary(filePath);
        var handle = loadedLib.Handle; // forcefully loads the lib, called for side effect
        Log($"{nameof(DrabeRelcodeNativeProvider)}: Loaded Native Library: {filePath}", ConsoleColor.DarkYellow);

        return loadedLib;
    }
}
