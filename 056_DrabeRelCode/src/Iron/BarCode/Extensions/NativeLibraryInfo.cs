/*
 * Holds the native library name and version as compile-time string constants.
 */
namespace Iron.BarCode.Extensions
{
    internal static class NativeLibraryInfo
    {
        public const string NativeLibraryName = "IronSoftware.Native.PdfModel";
        public const string NativeLibraryVersion = "2025.1.8";
    }
}
