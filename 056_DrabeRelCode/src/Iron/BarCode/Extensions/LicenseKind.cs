/*
 * License kinds: Other (0), Mit (1) and Apache (2).
 */
namespace Iron.BarCode.Extensions
{
    internal enum LicenseKind : int
    {
        Other = 0,
        Mit = 1,
        Apache = 2,
    }
}
