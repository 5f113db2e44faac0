/*
 * Background or Foreground, the mode AddLayersFromAnotherPdf takes.
 */
namespace Iron.BarCode.Extensions
{
    internal enum LayerMode : int
    {
        Background = 0,
        Foreground = 1,
    }
}
