/*
 * Selects Full (0) or Incremental (1) saving.
 */
namespace Iron.BarCode.Extensions
{
    internal enum SaveMode : int
    {
        Full = 0,
        Incremental = 1
    }
}
