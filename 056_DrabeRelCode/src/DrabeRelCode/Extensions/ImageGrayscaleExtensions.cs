/*
 * An internal static class in the extensions namespace that declares no members.
 */
namespace DrabeRelCode.Extensions
{
    using ZXing;

    internal static class ImageGrayscaleExtensions
    {

    }
}
