/*
 * An internal static class in the extensions namespace that declares no members.
 */
namespace DrabeRelCode.Extensions
{
    using IronSoftware.Drawing;
    using ZXing;

    internal static class ImageStreamExtensions
    {
        #region Internal use only

        #endregion
    }
}
