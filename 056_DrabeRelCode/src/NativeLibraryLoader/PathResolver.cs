/*
 * Base for strategies that list candidate load targets for a library name; Default hands out one
 * shared DefaultPathResolver instance created with the class.
 */
namespace NativeLibraryLoader
{
    using System.Collections.Generic;

    internal abstract class PathResolver
    {
        public static PathResolver Default
        {
            get
            {
                return DefaultPathResolver;
            }
        }
        static readonly PathResolver DefaultPathResolver = new DefaultPathResolver();

        public abstract IEnumerable<string> EnumeratePossibleLibraryLoadTargets(string name);
    }
}
