/*
 * Declares an empty static class with no members, so there is nothing in it to call.
 */
#nullable enable
namespace Iron.BarCode.Extensions;
internal static class ImageStreamExtensions
{
}
