/*
 * Lists, lazily and in a fixed order, existing folders that may hold native libraries for the
 * current OS and architecture. GetPotentialDeployBaseDirectories expands one root into
 * runtimes/<os>-<arch>/native style subfolders and then the root itself. GetPotentialFolders
 * applies it to the base path, its bin folder, the calling assembly's folder, a folder named by an
 * environment variable and the base path's parent, wrapping each existing one in FilePath. Both
 * methods are iterators, so argument checks and logging run only once enumeration starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using IronSoftware.Deployment;
using static IronSoftware.Logger;

namespace Iron.BarCode.Extensions;

internal class AssemblyFinderByType : AssemblyFinder
{
    readonly string _libraryName;

    public AssemblyFinderByType(string libraryName) => _libraryName = libraryName;

    /// <summary>
    /// A blank directory yields nothing; otherwise the root itself always comes last, after the
    /// more specific runtime subfolders.
    /// </summary>
    public static IEnumerable<string> GetPotentialDeployBaseDirectories(string directory)
    {
        if (string.IsNullOrWhiteSpace(directory))
        {
            yield break;
        }

        var architecture = PlatformInfo.GetArchitecture();
        var operatingSystem = PlatformInfo.GetOperatingSystem();
        // With OS "linux" and architecture "x64", a root of "/app" gives
        // "/app/runtimes/linux-x64/native".
        yield return Path.Combine(directory, "runtimes", operatingSystem + "-" + architecture, "native");

        var context = PlatformInfo.GetDeploymentContext();
        // The deployment context's OS name is tried only when it differs, so the same folder is
        // not yielded twice.
        if (context.OperatingSystemName != operatingSystem)
        {
            yield return Path.Combine(directory, "runtimes", context.OperatingSystemName + "-" + architecture, "native");
        }

        // Version-specific folders take the form <os>.<version>-<arch>, using the deployment
        // context's OS name.
        foreach (var version in PlatformInfo.GetOperatingSystemVersions(context))
        {
            yield return Path.Combine(directory, "runtimes", context.OperatingSystemName + "." + version + "-" + architecture, "native");
        }

        yield return directory;
    }

    public IEnumerable<IDeployment> GetPotentialFolders(string basePath, Assembly callingAssembly)
    {
        if (string.IsNullOrWhiteSpace(basePath))
        {
            throw new ArgumentException($"Library name {basePath} is not valid input", nameof(basePath));
        }

        if (callingAssembly == null)
        {
            throw new ArgumentNullException(nameof(callingAssembly), "The calling assembly must be provided.");
        }

        Log($"{nameof(AssemblyFinderByType)}: Looking for native libraries for {PlatformInfo.GetOperatingSystem()} on {PlatformInfo.GetArchitecture()}", ConsoleColor.DarkYellow);
        var baseDirectory = basePath;
        var binDirectory = Path.Combine(baseDirectory, "bin");
        var assemblyDirectory = Path.GetDirectoryName(callingAssembly.Location);

        foreach (var item in GetPotentialDeployBaseDirectories(baseDirectory))
        {
            if (Directory.Exists(item))
            {
                yield return new FilePath(item);
            }
        }

        foreach (var item in GetPotentialDeployBaseDirectories(binDirectory))
        {
            if (Directory.Exists(item))
            {
                yield return new FilePath(item);
            }
        }

        // The comparison is an exact string match, so the same folder written differently, such as
        // with a trailing separator, is probed twice.
        if (baseDirectory != assemblyDirectory && !string.IsNullOrWhiteSpace(assemblyDirectory))
        {
            foreach (var item in GetPotentialDeployBaseDirectories(assemblyDirectory))
            {
                if (Directory.Exists(item))
                {
                    yield return new FilePath(item);
                }
            }
        }

        // For a library name of "DrabeRelcode" this reads DRABERELCODE_NUGET_PATH, and that folder
        // must exist before its subfolders are probed.
        var environmentDirectory = Environment.GetEnvironmentVariable($"{_libraryName}_NUGET_PATH".ToUpper());
        if (!string.IsNullOrWhiteSpace(environmentDirectory) && Directory.Exists(environmentDirectory))
        {
            foreach (var item in GetPotentialDeployBaseDirectories(environmentDirectory))
            {
                if (Directory.Exists(item))
                {
                    yield return new FilePath(item);
                }
            }
        }

        // On Linux, or when the OS description mentions Darwin, a FilePath with a null path is
        // offered; handed to GetNativeAssembly, a blank path means loading by bare file name.
        if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux) ||
            System.Runtime.InteropServices.RuntimeInformation.OSDescription.ToLower().Contains("darwin"))
        {
            yield return new FilePath(null);
        }

        // check one level up
        var parent = Directory.GetParent(basePath)?.FullName;
        // Directory.GetParent returns null for a root path, so nothing is probed above it.
        if (!string.IsNullOrWhiteSpace(parent))
        {
            foreach (var item in GetPotentialDeployBaseDirectories(parent))
            {
                if (Directory.Exists(item))
                {
                    yield return new FilePath(item);
                }
            }
        }
    }
}
