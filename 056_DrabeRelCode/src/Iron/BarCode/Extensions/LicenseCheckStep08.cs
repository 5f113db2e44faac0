/*
 * Eighth step: it reduces the seed, may XOR it, and ends early or continues to LicenseCheckStep09.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep08
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      // After this line the seed is below the divisor, so the threshold test sees only a bounded
      // remainder.
      seed %= (ulong) lkfscc.gvpath(565);
      if ((decimal) seed < new decimal(lkfscc.gvpath(566)))
      {
        if (seed % (ulong) lkfscc.gvpath(121) < (ulong) lkfscc.gvpath(567))
          seed ^= (ulong) lkfscc.gvpath(568);
        if (((seed % (ulong) lkfscc.gvpath(569)).ToString(lkfscb.gvpate(6899)) + lkfscb.gvpate(7431)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep09.Check(seed, licenseKey, product);
    }
  }
}
