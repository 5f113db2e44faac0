/*
 * Auto, Enabled or Disabled; every OpenDocument overload defaults to Auto.
 */
namespace Iron.BarCode.Extensions
{
    internal enum ChangeTrackingMode : int
    {
        Auto = 0,
        Enabled = 1,
        Disabled = 2,
    }
}
