/*
 * Fourteenth step: it reduces the seed, applies an optional XOR and a length test, and otherwise
 * hands off to LicenseCheckStep15.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep14
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      // Each step reduces the seed that the previous step already changed, so the steps depend on
      // their order.
      seed %= (ulong) lkfscc.gvpath(592);
      if ((decimal) seed < new decimal(lkfscc.gvpath(35)))
      {
        if (seed % (ulong) lkfscc.gvpath(593) < (ulong) lkfscc.gvpath(594))
          seed ^= (ulong) lkfscc.gvpath(595);
        if (((seed % (ulong) lkfscc.gvpath(596)).ToString(lkfscb.gvpate(6625)) + lkfscb.gvpate(6638)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep15.Check(seed, licenseKey, product);
    }
  }
}
