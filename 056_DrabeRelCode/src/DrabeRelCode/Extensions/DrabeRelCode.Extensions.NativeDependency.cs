/*
 * Builds a native library's file path by adding the current platform's shared-library extension to
 * a folder path. It checks that the file exists and wraps it in a
 * NativeLibraryLoader.NativeLibrary. Both inputs are rejected when null, empty or whitespace,
 * before any file-system access.
 */
using System;
using System.IO;
using IronSoftware.Deployment;

namespace DrabeRelCode.Extensions
{
    internal sealed class NativeDependency
    {
        public NativeLibraryLoader.NativeLibrary LoadLibrary (string libraryName, string dependencyPath)
        {
            if (string.IsNullOrWhiteSpace(libraryName))
            {
                throw new ArgumentException("Please define a valid library name to load.", nameof(libraryName));
            }

            if (string.IsNullOrWhiteSpace(dependencyPath))
            {
                throw new ArgumentException("Please define a valid path to the native binary dependency folder as a non-empty string, use empty string for default behavior.", nameof(dependencyPath));
            }

            // validate
            var testFile = System.IO.Path.Combine(dependencyPath, libraryName + GetCommonDynamicLibraryFileExtension());
            // Example: libraryName "foo" and folder "bin" on Linux give bin/foo.so. A missing file
            // throws NativeDependencyException before the loader is constructed.
            if (File.Exists(testFile) == false)
            {
                throw new NativeDependencyException("Unable to find native library in working directory, " + testFile + " does not exist");
            }
            var library = new NativeLibraryLoader.NativeLibrary(testFile);
            IronSoftware.Logger.Log(
                "Loading native library " + libraryName + " from " + testFile + " does not exist", ConsoleColor.Gray);
            return library;
        }

        /// <summary>
        /// Windows maps to .dll and Linux to .so. Every other platform falls through to .dylib.
        /// </summary>
        public string GetCommonDynamicLibraryFileExtension()
        {
            return RuntimePlatform.IsOSPlatform(PlatformType.Windows) ?
                ".dll" :
                RuntimePlatform.IsOSPlatform(PlatformType.Linux) ?
                    ".so" :
                    ".dylib";
        }
    }
}
