/*
 * Loads a native library on macOS the same way: a first attempt through the caller's paths or the
 * default resolver, then, if that throws, a single retry over the DYLD environment variables and
 * common library folders, with "./runtimes" appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NativeLibraryLoader
{
    internal class MacNativeLibraryResolver : NativeLibraryResolver
    {
        public override NativeLibrary GetLibrary(string libraryName, IEnumerable<string> LibraryNames, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null)
        {
            var paths = Paths?.ToList() ?? Enumerable.Empty<string>().ToList();

            // Supplied names containing ".dylib" are kept; libraryName "foo" adds "foo" and
            // "foo.dylib", and a null name adds "" and ".dylib".
            var libraryNamesToLookFor = LibraryNames.Where(l => l.ToLower().Contains(".dylib"))
                .Concat(new[] { libraryName ?? "", libraryName + ".dylib" }).Distinct().ToArray();

            List<string> searchPaths = paths;
            PathResolver resolver = new DefaultPathResolver();
            if (searchPaths.Any())
                resolver = new SpecificPathResolver(searchPaths);
            List<string> environmentPaths;
            try
            {
                // The catch takes any exception here, and only after such a failure are the DYLD
                // variables read.
                return new NativeLibrary(libraryNamesToLookFor, resolver);
            }
            catch
            {
                environmentPaths = GetEnvironmentPaths("DYLD_LIBRARY_PATH", "DYLD_FALLBACK_LIBRARY_PATH",
                    "DYLD_FRAMEWORK_PATH", "DYLD_FALLBACK_FRAMEWORK_PATH",
                    "DYLD_VERSIONED_LIBRARY_PATH", "DYLD_VERSIONED_FRAMEWORK_PATH"); //Mac specific paths
            }
            var defaultPaths = new[]
            {
                    "", "/usr/local/lib/", "/opt/local/lib",
            };
            // searchPaths is the copied list from Paths, so these additions follow the caller's
            // own entries.
            searchPaths.AddRange(defaultPaths);
            searchPaths.AddRange(environmentPaths);
            var lookupPaths = SearchPaths(searchPaths, libraryNamesToLookFor).ToList();
            lookupPaths.Add("./runtimes");
            resolver = new SpecificPathResolver(lookupPaths);
            // This final attempt is not wrapped, so its exceptions propagate.
            return new NativeLibrary(libraryNamesToLookFor, resolver);
        }
    }
}
