/*
 * Picks the resolver for the running operating system by testing Windows, then Linux, then macOS,
 * and returns a new instance for the first match; any other system gets a NotSupportedException.
 */
namespace NativeLibraryLoader
{
    using System;

    internal static class NativeLibraryResolverFactory
    {
        public static NativeLibraryResolver GetResolver()
        {
            if (OSInfo.IsWindows)
            {
                return new WindowsNativeLibraryResolver();
            }
            if (OSInfo.IsLinux)
            {
                return new LinuxNativeLibraryResolver();
            }
            if (OSInfo.IsMac)
            {
                return new MacNativeLibraryResolver();
            }
            throw new NotSupportedException("This operating system is not supported.");
        }
    }
}
