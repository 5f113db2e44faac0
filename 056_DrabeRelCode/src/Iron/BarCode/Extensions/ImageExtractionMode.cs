/*
 * Raw or Rendered, the mode passed to the page-image extraction methods.
 */
namespace Iron.BarCode.Extensions
{
    internal enum ImageExtractionMode : int
    {
        Raw = 0,
        Rendered = 1
    }
}
