/*
 * Loads a native library on Linux by trying the caller's paths, or the default resolver when none
 * are given; if that load throws, it retries once over a list built from system directories and
 * loader environment variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NativeLibraryLoader
{
    internal class LinuxNativeLibraryResolver : NativeLibraryResolver
    {
        public override NativeLibrary GetLibrary(string libraryName, IEnumerable<string> LibraryNames, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null)
        {
            // Paths is copied into a new list, so the later AddRange calls never change the
            // caller's sequence; a null Paths gives an empty list.
            var paths = Paths?.ToList() ?? Enumerable.Empty<string>().ToList();

            // For libraryName "foo" this adds "foo" and "foo.so"; a null name adds "" and ".so",
            // and Distinct drops repeats.
            var libraryNamesToLookFor = LibraryNames.Where(l => l.ToLower().Contains(".dll"))
                .Concat(new[] { libraryName ?? "", libraryName + ".so" }).Distinct().ToArray();
            // e.g libsqlite3.so

            List<string> searchPaths = paths;
            PathResolver resolver = new DefaultPathResolver();
            if (searchPaths.Any())
                resolver = new SpecificPathResolver(searchPaths);
            List<string> environmentPaths;
            try
            {
                return new NativeLibrary(libraryNamesToLookFor, resolver);
            }
            catch
            {
                environmentPaths = GetEnvironmentPaths("LD_LIBRARY_PATH", "LD_PRELOAD"); //Linux specific paths
            }
            var defaultPaths = new[]
            {
                "", "/usr/lib", "/lib",
                "./runtimes", "/lib64",
                "/usr/lib64"
            };
            searchPaths.AddRange(defaultPaths);
            searchPaths.AddRange(environmentPaths);
            // Each exception from the load above was swallowed, but a failure in this second load
            // reaches the caller.
            var lookupPaths = SearchPaths(searchPaths, libraryNamesToLookFor).ToList();
            lookupPaths.Add("./runtimes");
            resolver = new SpecificPathResolver(lookupPaths);
            return new NativeLibrary(libraryNamesToLookFor, resolver);
        }
    }
}
