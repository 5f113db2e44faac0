/*
 * Holds one shared compile-time byte constant for extension code.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being abstract, it cannot be instantiated.
    /// </summary>
    internal abstract class ExtensionConstants
    {
        public const byte ByteValue = 64;

    }
}
