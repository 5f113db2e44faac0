/*
 * Flattening for normal display (0) or for print (1), passed to FlattenPages.
 */
namespace Iron.BarCode.Extensions
{
    internal enum FlattenMode : int
    {
        NormalDisplay = 0,
        Print = 1
    }
}
